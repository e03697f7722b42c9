/*
 * Runs the power-up window. On enable it slides in from the left, fills a ScrollView with tier
 * objects a few frames later, and closes the confirm and coins popups. Clicks are enabled by
 * setting shouldActive to 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class powerUpsWin : Window{
	
	public ScrollView mScroll;
	
	public GameObject tier00_1;
	public GameObject tier00_2;
	public GameObject tier01;
	public GameObject tier02;
	public GameObject tier03;
	public GameObject tier04;
	public GameObject tier05;
	public GameObject tier06;
	public GameObject tier07;
	public GameObject tier08;
	
	public GameObject sureMenu;
	public GameObject coinsMenu;
	
	
	
	
	public override void OnEnable () {
		
		// The window starts 2000 units to the left so animAppears can slide it in from there.
		int camPosV = -2000;
		Vector3 pos = transform.localPosition;
		pos.x = camPosV;
		transform.localPosition = pos;
		StartCoroutine(createTiers());
		disablePopUps();
		StartCoroutine(animAppears());
		shouldActive = 1;
	}
	
	public override void OnDisable () {
		
	}
	
	
	/// <summary>
	/// Popups are deactivated now and again 0.1 s later through waitAndDisable.
	/// </summary>
	public override void disablePopUps(){
		Debug.Log("disablePopUps");
		sureMenu.SetActiveRecursively(false);
		coinsMenu.SetActiveRecursively(false);
		StartCoroutine(waitAndDisable());
	}
	
	public override IEnumerator waitAndDisable(){
		yield return new WaitForSeconds(0.1f);
		Debug.Log("disablePopUps2");
		sureMenu.SetActiveRecursively(false);
		coinsMenu.SetActiveRecursively(false);

	}
	
	public override IEnumerator animAppears (){
		
		int camPosV = -2000;
		
		Vector3 pos = transform.localPosition;
		pos.x = camPosV;
		transform.localPosition = pos;
		
		// Each frame moves x a fraction 10*deltaTime of the way to 0. At 60 fps that is about
		// 0.167, so -2000 becomes about -1667. Once x reaches -0.1 or more, the loop stops and x
		// snaps to 0.
		while(transform.localPosition.x < -0.1f){
			pos = transform.localPosition;
			pos.x = Mathf.Lerp(transform.localPosition.x, 0, 10*Time.deltaTime);
			transform.localPosition = pos;
			yield return null;
		}
		
		camPosV = 0;
		pos = transform.localPosition;
		pos.x = camPosV;
		transform.localPosition = pos;
	}
	
	
	/// <summary>
	/// Waits three frames before filling the scroll. Tiers go to addChild in the listed order and
	/// each one gets customInit right after being added.
	/// </summary>
	public override IEnumerator createTiers(){
		
		yield return null;
		yield return null;
		yield return null;
		
		mScroll.addChild(tier00_1);
		((GenericTier)tier00_1.GetComponent(typeof(GenericTier))).customInit();
		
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

		mScroll.addChild(tier00_2);
		((GenericTier)tier00_2.GetComponent(typeof(GenericTier))).customInit();
		
		mScroll.addChild(tier07);
		((GenericTier)tier07.GetComponent(typeof(GenericTier))).customInit();
		
		mScroll.addChild(tier08);
		((GenericTier)tier08.GetComponent(typeof(GenericTier))).customInit();
	}
	
	
	public override void Update () {
		
	}
}
