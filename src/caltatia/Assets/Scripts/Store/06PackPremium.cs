/*
 * Shows the premium pack's store tile and starts its purchase. Start looks up the shared score
 * object by tag. Without that object, no state coroutine runs and Update returns at once.
 * updateState sets the translated title once the window is active. Update then keeps the buy and
 * owned objects matched to packPremium on every frame. doClick plays a click sound and runs
 * StoreManager.purchase(6), holding the window's shouldActive at 0 until the purchase finishes.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Shop06PackPremium : GenericTier
{
	private scoreGlobalUNL globalScoreUNL;

	private bool isGlobalMode;

	public Window guiscroll;

	public StoreManager storeM;

	public GameObject buyObject;

	public GameObject haveObject;

	public TextMesh price;

	public TextMesh mTitle;

	public override void Start()
	{
		isGlobalMode = false;
		GameObject go = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if ((bool)go)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)go.GetComponent(typeof(scoreGlobalUNL));
			StartCoroutine(updateState());
		}
	}

	public override void customInit()
	{
		Start();
	}

	public override IEnumerator doClick()
	{
		// A packPremium of 2 means the pack is owned, and ShopRecv sets it for product 1006, so
		// clicks on an owned pack do nothing.
		if (globalScoreUNL.packPremium != 2)
		{
			((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play();
			Debug.Log("Free Coins");
			// shouldActive acts as a busy flag, so a second click while a purchase is pending sees
			// 0 and is ignored.
			if (guiscroll.shouldActive != 0)
			{
				guiscroll.shouldActive = 0;
				if ((bool)storeM)
				{
					yield return StartCoroutine(storeM.purchase(6));
				}
				guiscroll.shouldActive = 1;
			}
		}
	}

	public override IEnumerator updateState()
	{
		yield return null;
		yield return null;
		mTitle.text = GameGlobal.GetInstance().translate.traducir("PREMIUM PACK\nThe ultimate pack! Unlock\nall characters and bikes");
		// Waits until the window is active, which includes waiting out any purchase that doClick
		// started.
		while (guiscroll.shouldActive == 0)
		{
			yield return null;
		}
		if (globalScoreUNL.packPremium == 2)
		{
			buyObject.SetActiveRecursively(false);
			haveObject.SetActiveRecursively(true);
			price.text = string.Empty;
		}
		else
		{
			// Unlike the other pack tiles, this one hides the owned object even when product 6 is
			// not available.
			if (storeM.avalible06)
			{
				buyObject.SetActiveRecursively(true);
			}
			haveObject.SetActiveRecursively(false);
		}
	}

	public override void Update()
	{
		if (globalScoreUNL == null)
		{
			return;
		}
		// Update repeats this check every frame, so the tile switches to owned as soon as the
		// billing handler writes packPremium.
		if (globalScoreUNL.packPremium == 2)
		{
			buyObject.SetActiveRecursively(false);
			haveObject.SetActiveRecursively(true);
			price.text = string.Empty;
			return;
		}
		if (storeM.avalible06)
		{
			buyObject.SetActiveRecursively(true);
		}
		haveObject.SetActiveRecursively(false);
	}
}
