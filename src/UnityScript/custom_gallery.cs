/*
 * Drives a costume gallery screen. Left and right hit areas step the shared want_selectedCustom
 * index, and a buy area either selects an owned costume or starts a purchase. All state lives in
 * the scoreGlobalUNL component that Start finds by tag; the gallery reads and writes its
 * want_selectedCustom, selectedCustom, ownership flags, costs and totalCoins. _Update redraws the
 * name and price labels and the Select/Selected markers from that state, and it runs after every
 * arrow click, after each buy click and when a purchase finishes. Purchases are handed to the
 * menuSure component, which buyCustome loads with the slot flag and cost and then polls until its
 * transaction ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class custom_gallery : Window
{
	/// <summary>
	/// Camera used to turn the mouse position into a ray that is hit-tested against the three
	/// colliders in Update.
	/// </summary>
	public Camera guiCam;

	public Collider leftCollider;

	public Collider rightCollider;

	/// <summary>
	/// One of five other gallery entries whose _Update is called after each arrow click, before
	/// this gallery's own _Update.
	/// </summary>
	public selectCustom updateCustom01;

	public selectCustom updateCustom02;

	public selectCustom updateCustom03;

	public selectCustom updateCustom04;

	public selectCustom updateCustom05;

	public Collider buyCollider;

	public TextMesh pjNameText;

	public TextMesh pjPriceText;

	/// <summary>
	/// Confirmation menu that carries out a purchase. It is hidden and scaled to zero on enable,
	/// and buyCustome shows it when the player has enough coins.
	/// </summary>
	public menuSure sureMenu;

	/// <summary>
	/// Shown instead of sureMenu when totalCoins is below the slot's cost.
	/// </summary>
	public GameObject coinsMenu;

	/// <summary>
	/// Assigned in Start from the object tagged ScoreGlobalUNL, and stays unassigned if no such
	/// object exists.
	/// </summary>
	private scoreGlobalUNL globalScoreUNL;

	public GameObject toBuy;

	/// <summary>
	/// Markers switched off at the start of each _Update. toSelect shows when the current costume
	/// is owned, and both show when it is already the selected one.
	/// </summary>
	public GameObject toSelect;

	public GameObject toSelected;

	public custom_gallery()
	{
	}

	public virtual void Start()
	{
		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalUNL)
		{
			globalScoreUNL = (scoreGlobalUNL)globalUNL.GetComponent(typeof(scoreGlobalUNL));
		}
	}

	/// <summary>
	/// Unity calls OnEnable before Start on first activation, so _Update is deferred by 0.1 s
	/// through waitAndUpdate; by then Start has assigned globalScoreUNL. Both popup menus are
	/// hidden and shrunk to zero scale so the gallery opens with neither visible.
	/// </summary>
	public virtual void OnEnable()
	{
		shouldActive = 1;
		sureMenu.gameObject.SetActiveRecursively(false);
		sureMenu.transform.localScale = new Vector3(0f, 0f, 0f);
		coinsMenu.SetActiveRecursively(false);
		coinsMenu.transform.localScale = new Vector3(0f, 0f, 0f);
		StartCoroutine(waitAndUpdate());
	}

	public virtual IEnumerator waitAndUpdate()
	{
		yield return new WaitForSeconds(0.1f);
		_Update();
	}

	public virtual void _Update()
	{
		// Both markers are cleared first, so only the branch that matches the current state turns
		// one back on.
		toSelect.SetActiveRecursively(false);
		toSelected.SetActiveRecursively(false);
		// Name labels exist for slots 1 to 5. Each label is the translation of a fixed key through
		// GameGlobal's translate.
		if (globalScoreUNL.want_selectedCustom == 1)
		{
			pjNameText.text = GameGlobal.GetInstance().translate.traducir("Helmet");
		}
		if (globalScoreUNL.want_selectedCustom == 2)
		{
			pjNameText.text = GameGlobal.GetInstance().translate.traducir("Indian");
		}
		if (globalScoreUNL.want_selectedCustom == 3)
		{
			pjNameText.text = GameGlobal.GetInstance().translate.traducir("Cop");
		}
		if (globalScoreUNL.want_selectedCustom == 4)
		{
			pjNameText.text = GameGlobal.GetInstance().translate.traducir("Cat");
		}
		if (globalScoreUNL.want_selectedCustom == 5)
		{
			pjNameText.text = GameGlobal.GetInstance().translate.traducir("School");
		}
		// The already selected slot shows Selected. Slot 1 needs no purchase and shows Select.
		// Slots 2 to 6 show Select when their custom0N flag is 1 and a fixed price string when it
		// is 0; for example, an unowned slot 3 shows 3000. The amount actually charged comes from
		// custom03Cost and its siblings in buyCustome.
		if (globalScoreUNL.want_selectedCustom == globalScoreUNL.selectedCustom)
		{
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Selected");
			toSelected.SetActiveRecursively(true);
			toSelect.SetActiveRecursively(true);
		}
		else if (globalScoreUNL.want_selectedCustom == 1)
		{
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		}
		else if (globalScoreUNL.want_selectedCustom == 2 && globalScoreUNL.custom02 == 0)
		{
			pjPriceText.text = "2000";
		}
		else if (globalScoreUNL.want_selectedCustom == 2 && globalScoreUNL.custom02 == 1)
		{
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		}
		else if (globalScoreUNL.want_selectedCustom == 3 && globalScoreUNL.custom03 == 0)
		{
			pjPriceText.text = "3000";
		}
		else if (globalScoreUNL.want_selectedCustom == 3 && globalScoreUNL.custom03 == 1)
		{
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		}
		else if (globalScoreUNL.want_selectedCustom == 4 && globalScoreUNL.custom04 == 0)
		{
			pjPriceText.text = "4000";
		}
		else if (globalScoreUNL.want_selectedCustom == 4 && globalScoreUNL.custom04 == 1)
		{
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		}
		else if (globalScoreUNL.want_selectedCustom == 5 && globalScoreUNL.custom05 == 0)
		{
			pjPriceText.text = "5000";
		}
		else if (globalScoreUNL.want_selectedCustom == 5 && globalScoreUNL.custom05 == 1)
		{
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		}
		else if (globalScoreUNL.want_selectedCustom == 6 && globalScoreUNL.custom06 == 0)
		{
			pjPriceText.text = "6000";
		}
		else if (globalScoreUNL.want_selectedCustom == 6 && globalScoreUNL.custom06 == 1)
		{
			pjPriceText.text = GameGlobal.GetInstance().translate.traducir("Select");
			toSelect.SetActiveRecursively(true);
		}
		// For Chinese, Japanese or Korean, chosen either by system language or by the saved
		// language preference zh-Hans, the TextMeshChanger at child 0 of child 0 under each label
		// is told to force an update. Those children must exist.
		string language = Convert.ToString(Application.systemLanguage);
		if ((PlayerPrefs.GetString("language")==("zh-Hans")))
		{
			language = "Chinese";
		}
		if ((language==("Chinese")) || (language==("Japanese")) || (language==("Korean")))
		{
			StartCoroutine(((TextMeshChanger)pjNameText.transform.GetChild(0).GetChild(0).GetComponent(typeof(TextMeshChanger))).forceUpdate());
			StartCoroutine(((TextMeshChanger)pjPriceText.transform.GetChild(0).GetChild(0).GetComponent(typeof(TextMeshChanger))).forceUpdate());
		}
	}

	/// <summary>
	/// Slot 1, and any slot whose custom0N flag is 1, is selected at once without charge. Otherwise
	/// the slot's custom0NCost is compared with totalCoins. With enough coins, sureMenu opens with
	/// that slot's flag and cost set and runs its purchase coroutine; with too few, coinsMenu
	/// opens.
	/// </summary>
	public virtual IEnumerator buyCustome()
	{
		if (globalScoreUNL.want_selectedCustom == 1)
		{
			globalScoreUNL.selectedCustom = 1;
		}
		else
		{
			if (globalScoreUNL.want_selectedCustom == 2 && globalScoreUNL.custom02 == 1)
			{
				globalScoreUNL.selectedCustom = 2;
			}
			else
			{
				if (globalScoreUNL.want_selectedCustom == 3 && globalScoreUNL.custom03 == 1)
				{
					globalScoreUNL.selectedCustom = 3;
				}
				else
				{
					if (globalScoreUNL.want_selectedCustom == 4 && globalScoreUNL.custom04 == 1)
					{
						globalScoreUNL.selectedCustom = 4;
					}
					else
					{
						if (globalScoreUNL.want_selectedCustom == 5 && globalScoreUNL.custom05 == 1)
						{
							globalScoreUNL.selectedCustom = 5;
						}
						else
						{
							if (globalScoreUNL.want_selectedCustom == 6 && globalScoreUNL.custom06 == 1)
							{
								globalScoreUNL.selectedCustom = 6;
							}
							else
							{
								int cost = 0;
								if (globalScoreUNL.want_selectedCustom == 2)
								{
									cost = globalScoreUNL.custom02Cost;
								}
								if (globalScoreUNL.want_selectedCustom == 3)
								{
									cost = globalScoreUNL.custom03Cost;
								}
								if (globalScoreUNL.want_selectedCustom == 4)
								{
									cost = globalScoreUNL.custom04Cost;
								}
								if (globalScoreUNL.want_selectedCustom == 5)
								{
									cost = globalScoreUNL.custom05Cost;
								}
								if (globalScoreUNL.want_selectedCustom == 6)
								{
									cost = globalScoreUNL.custom06Cost;
								}
								if (globalScoreUNL.totalCoins >= cost)
								{
									// shouldActive is cleared while the confirmation menu is open;
									// OnEnable sets it to 1.
									shouldActive = 0;
									sureMenu.gameObject.SetActiveRecursively(true);
									if (globalScoreUNL.want_selectedCustom == 2)
									{
										sureMenu.custom02 = true;
									}
									if (globalScoreUNL.want_selectedCustom == 3)
									{
										sureMenu.custom03 = true;
									}
									if (globalScoreUNL.want_selectedCustom == 4)
									{
										sureMenu.custom04 = true;
									}
									if (globalScoreUNL.want_selectedCustom == 5)
									{
										sureMenu.custom05 = true;
									}
									if (globalScoreUNL.want_selectedCustom == 6)
									{
										sureMenu.custom06 = true;
									}
									if (globalScoreUNL.want_selectedCustom == 2)
									{
										sureMenu.cost = globalScoreUNL.custom02Cost;
									}
									if (globalScoreUNL.want_selectedCustom == 3)
									{
										sureMenu.cost = globalScoreUNL.custom03Cost;
									}
									if (globalScoreUNL.want_selectedCustom == 4)
									{
										sureMenu.cost = globalScoreUNL.custom04Cost;
									}
									if (globalScoreUNL.want_selectedCustom == 5)
									{
										sureMenu.cost = globalScoreUNL.custom05Cost;
									}
									if (globalScoreUNL.want_selectedCustom == 6)
									{
										sureMenu.cost = globalScoreUNL.custom06Cost;
									}
									StartCoroutine(sureMenu.purchase());
									// Waits 0.1 s, then yields one frame at a time while
									// sureMenu.isTransction is true, and refreshes the labels once
									// it reads false.
									yield return new WaitForSeconds(0.1f);
									while (sureMenu.isTransction)
									{
										yield return null;
									}
									Debug.Log("Finish Compra");
									_Update();
								}
								else
								{
									coinsMenu.SetActiveRecursively(true);
									// moreCoins is called only if coinsMenu carries a menuCoins
									// component.
									menuCoins menu = (menuCoins)coinsMenu.GetComponent(typeof(menuCoins));
									if (menu)
									{
										menu.moreCoins();
									}
								}
							}
						}
					}
				}
			}
		}
	}

	public virtual void Update()
	{
		// Input is handled on left mouse button release. The mouse position becomes a ray from
		// guiCam, which is tested against each collider up to 1000 units, and every hit plays the
		// AudioSource on the object tagged clickSound.
		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = guiCam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = default(RaycastHit);
			if ((leftCollider.Raycast(ray, out hit, 1000f)))
			{
				((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play();
				// Stepping left wraps below 1 to 4: from 1 the value becomes 0 and is reset to 4.
				globalScoreUNL.want_selectedCustom -= 1;
				if (globalScoreUNL.want_selectedCustom <= 0)
				{
					globalScoreUNL.want_selectedCustom = 4;
				}
				updateCustom01._Update();
				updateCustom02._Update();
				updateCustom03._Update();
				updateCustom04._Update();
				updateCustom05._Update();
				_Update();
			}
			if ((rightCollider.Raycast(ray, out hit, 1000f)))
			{
				((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play();
				globalScoreUNL.want_selectedCustom += 1;
				// Stepping right wraps at 5 to 1: from 4 the value becomes 5 and is reset to 1, so
				// the arrows cycle through 1 to 4.
				if (globalScoreUNL.want_selectedCustom >= 5)
				{
					globalScoreUNL.want_selectedCustom = 1;
				}
				updateCustom01._Update();
				updateCustom02._Update();
				updateCustom03._Update();
				updateCustom04._Update();
				updateCustom05._Update();
				_Update();
			}
			if ((buyCollider.Raycast(ray, out hit, 1000f)))
			{
				((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play();
				// StartCoroutine runs buyCustome up to its first yield before returning. For an
				// owned slot, selectedCustom is therefore already updated when _Update runs on the
				// next line.
				StartCoroutine(buyCustome());
				_Update();
			}
		}
	}

	public virtual void Main()
	{
	}
}
