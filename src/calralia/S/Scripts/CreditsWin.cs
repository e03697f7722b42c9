/*
 * Drives the credits window. Each time it is enabled, it moves off to the left, slides back to x =
 * 0, fills the scroll view with the credit tiers and shows only the text that matches the system
 * language. Sliding and filling run as two separate coroutines started in the same frame. Each
 * description is a pair of English and French TextMesh fields that localizeCredits switches
 * between.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CreditsWin : Window
{
	/// <summary>
	/// The scroll view that createTiers fills, in the order of its addChild calls.
	/// </summary>
	public ScrollView mScroll;
	/// <summary>
	/// Tier objects set in the inspector; each must carry a GenericTier component, because
	/// createTiers casts it and calls customInit on it.
	/// </summary>
	public GameObject tier01;
	public GameObject tier02;
	public GameObject tier03;
	public GameObject tier04;
	public GameObject tier05;
	public GameObject tier06;
	public GameObject tier07;
	public GameObject tier08;
	public GameObject tier09;
	public GameObject tier10;
	public GameObject tier11;
	public GameObject tier12;
	public GameObject tier13;
	public GameObject tier14;
	public GameObject tier15;
	public GameObject tier16;
	public GameObject tier17;
	public GameObject tier18;
	public GameObject tier19;
	public GameObject tier20;
	public GameObject tier21;
	public GameObject tier22;
	public Renderer logo_en;
	public Renderer logo_fr;
	/// <summary>
	/// English and French versions of the same description; only one of each pair is left active by
	/// localizeCredits.
	/// </summary>
	public TextMesh descrition01_en;
	public TextMesh descrition01_fr;
	public TextMesh descrition02_en;
	public TextMesh descrition02_fr;
	public TextMesh descrition03_en;
	public TextMesh descrition03_fr;
	public TextMesh descrition05_en;
	public TextMesh descrition05_fr;
	public TextMesh descrition06_en;
	public TextMesh descrition06_fr;
	public TextMesh descrition07_en;
	public TextMesh descrition07_fr;
	public TextMesh descrition09_en;
	public TextMesh descrition09_fr;
	public TextMesh descrition10_en;
	public TextMesh descrition10_fr;
	public TextMesh descrition11_en;
	public TextMesh descrition11_fr;
	public TextMesh descrition12_en;
	public TextMesh descrition12_fr;
	public TextMesh descrition13_en;
	public TextMesh descrition13_fr;
	public TextMesh descrition14_en;
	public TextMesh descrition14_fr;
	public TextMesh descrition15_en;
	public TextMesh descrition15_fr;
	public TextMesh descrition16_en;
	public TextMesh descrition16_fr;
	public TextMesh descrition17_en;
	public TextMesh descrition17_fr;
	public TextMesh descrition18_en;
	public TextMesh descrition18_fr;
	public TextMesh descrition19_en;
	public TextMesh descrition19_fr;
	public TextMesh descrition20_en;
	public TextMesh descrition20_fr;
	public TextMesh descrition21_en;
	public TextMesh descrition21_fr;
	public TextMesh descrition22_en;
	public TextMesh descrition22_fr;

	/// <summary>
	/// Works in two passes: every description of both languages is hidden, then one language set is
	/// shown. Any language other than French gets the English texts.
	/// </summary>
	public override void localizeCredits()
	{
		// Setting active on a component sets the active state of its GameObject.
		descrition01_en.active = false;
		descrition01_fr.active = false;
		descrition02_en.active = false;
		descrition02_fr.active = false;
		descrition02_en.active = false;
		descrition02_fr.active = false;
		descrition03_en.active = false;
		descrition03_fr.active = false;
		descrition05_en.active = false;
		descrition05_fr.active = false;
		descrition06_en.active = false;
		descrition06_fr.active = false;
		descrition07_en.active = false;
		descrition07_fr.active = false;
		descrition09_en.active = false;
		descrition09_fr.active = false;
		descrition10_en.active = false;
		descrition10_fr.active = false;
		descrition11_en.active = false;
		descrition11_fr.active = false;
		descrition12_en.active = false;
		descrition12_fr.active = false;
		descrition13_en.active = false;
		descrition13_fr.active = false;
		descrition14_en.active = false;
		descrition14_fr.active = false;
		descrition15_en.active = false;
		descrition15_fr.active = false;
		descrition16_en.active = false;
		descrition16_fr.active = false;
		descrition17_en.active = false;
		descrition17_fr.active = false;
		descrition18_en.active = false;
		descrition18_fr.active = false;
		descrition19_en.active = false;
		descrition19_fr.active = false;
		descrition20_en.active = false;
		descrition20_fr.active = false;
		descrition21_en.active = false;
		descrition21_fr.active = false;
		descrition22_en.active = false;
		descrition22_fr.active = false;
		// Only the exact French system language picks the French texts; every other value falls to
		// the else branch.
		if (Application.systemLanguage == SystemLanguage.French)
		{
			descrition01_fr.active = true;
			descrition02_fr.active = true;
			descrition02_fr.active = true;
			descrition03_fr.active = true;
			descrition05_fr.active = true;
			descrition06_fr.active = true;
			descrition07_fr.active = true;
			descrition09_fr.active = true;
			descrition10_fr.active = true;
			descrition11_fr.active = true;
			descrition12_fr.active = true;
			descrition13_fr.active = true;
			descrition14_fr.active = true;
			descrition15_fr.active = true;
			descrition16_fr.active = true;
			descrition17_fr.active = true;
			descrition18_fr.active = true;
			descrition19_fr.active = true;
			descrition20_fr.active = true;
			descrition21_fr.active = true;
			descrition22_fr.active = true;
		}
		else
		{
			descrition01_en.active = true;
			descrition02_en.active = true;
			descrition02_en.active = true;
			descrition03_en.active = true;
			descrition05_en.active = true;
			descrition06_en.active = true;
			descrition07_en.active = true;
			descrition09_en.active = true;
			descrition10_en.active = true;
			descrition11_en.active = true;
			descrition12_en.active = true;
			descrition13_en.active = true;
			descrition14_en.active = true;
			descrition15_en.active = true;
			descrition16_en.active = true;
			descrition17_en.active = true;
			descrition18_en.active = true;
			descrition19_en.active = true;
			descrition20_en.active = true;
			descrition21_en.active = true;
			descrition22_en.active = true;
		}
	}

	/// <summary>
	/// Runs on every enable, so the slide-in, the tier setup and the language choice repeat each
	/// time the window opens.
	/// </summary>
	public virtual void OnEnable()
	{
		var tempV = transform.localPosition;
		// The window is put off screen before the coroutines start, so the first rendered frame
		// does not show it at its final place.
		tempV.x = (-2000);
		transform.localPosition = tempV;
		StartCoroutine(createTiers());
		StartCoroutine(animAppears());
		// shouldActive is inherited from Window and is set to 1 on each enable.
		shouldActive = (1);
		localizeCredits();
	}

	public virtual void OnDisable()
	{
	}

	/// <summary>
	/// Eases the window from x = -2000 toward 0. Each frame it covers the fraction 10 * deltaTime
	/// of the distance still left.
	/// </summary>
	public override IEnumerator animAppears()
	{
		var tempV = transform.localPosition;
		tempV.x = (-2000);
		transform.localPosition = tempV;
		// Example at 60 frames per second: the fraction is about 0.167, so about 55 frames, close
		// to one second, bring x from -2000 above -0.1. If deltaTime reaches 0.1, Lerp clamps its
		// fraction to 1 and x reaches 0 in one step.
		while (transform.localPosition.x < (-0.1f))
		{
			var v = transform.localPosition;
			var v0 = v.x = Mathf.Lerp(transform.localPosition.x,0,10 * Time.deltaTime);
			transform.localPosition = v;
			yield return null;
		}
		// Lerp only nears its target, so x is set to exactly 0 when the loop ends.
		var v1 = transform.localPosition;
		var v2 = v1.x = 0;
		transform.localPosition = v1;
	}

	/// <summary>
	/// Adds each tier to the scroll view and then initialises its GenericTier, one tier at a time,
	/// in the listed order.
	/// </summary>
	public override IEnumerator createTiers()
	{
		// Three frames pass before any tier is added, so the adding starts after OnEnable and the
		// first frames of the slide-in.
		yield return null;
		yield return null;
		yield return null;
		mScroll.addChild(tier01);
		((GenericTier)tier01.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier02);
		((GenericTier)tier02.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier03);
		((GenericTier)tier03.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier04);
		((GenericTier)tier04.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier05);
		((GenericTier)tier05.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier06);
		((GenericTier)tier06.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier07);
		((GenericTier)tier07.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier09);
		((GenericTier)tier09.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier10);
		((GenericTier)tier10.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier11);
		((GenericTier)tier11.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier12);
		((GenericTier)tier12.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier13);
		((GenericTier)tier13.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier14);
		((GenericTier)tier14.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier15);
		((GenericTier)tier15.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier16);
		((GenericTier)tier16.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier17);
		((GenericTier)tier17.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier18);
		((GenericTier)tier18.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier19);
		((GenericTier)tier19.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier20);
		((GenericTier)tier20.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier21);
		((GenericTier)tier21.GetComponent(typeof(GenericTier))).customInit();
		mScroll.addChild(tier22);
		((GenericTier)tier22.GetComponent(typeof(GenericTier))).customInit();
	}

	/// <summary>
	/// Overrides Window.Update with an empty body, so no base per-frame logic runs for this window.
	/// </summary>
	public override void Update()
	{
	}
}
