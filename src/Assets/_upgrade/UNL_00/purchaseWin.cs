/*
 * Slides the purchase window into place each time it is enabled and fills its scroll view with
 * tiers. OnEnable places the window at x = -2000, hides both pop-ups and starts two coroutines.
 * animAppears moves the window toward x = 0, and createTiers adds the tier objects and initializes
 * each one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class purchaseWin : Window
{
	public ScrollView mScroll;
	
	public GameObject tier00_1;
	public GameObject tier00_2;
	public GameObject tier00;
	public GameObject tier00_r;
	
	public GameObject tier01;
	public GameObject tier02;
	public GameObject tier03;
	public GameObject tier04;
	
	public GameObject tier05;
	public GameObject tier06;
	public GameObject tier07;
	public GameObject tier08;
	public GameObject tier09;
	
	public GameObject sureMenu;	
	public GameObject coinsMenu;
	
	
	public override void OnEnable () 

	{
		int x = -2000;
		Vector3 aux = transform.localPosition;
		aux.x = x;
		transform.localPosition =  aux;
		
		StartCoroutine(createTiers());
		
		disablePopUps();
		StartCoroutine(animAppears());
		
		shouldActive = 1;
	}
	
	
	public override void OnDisable ()
	{
	
	}
	
	public override void disablePopUps()
	{
		sureMenu.SetActiveRecursively(false);	
		coinsMenu.SetActiveRecursively(false);
	}
	
	
	public override IEnumerator animAppears()
	{
		int x = -2000;
		Vector3 aux = transform.localPosition;
		aux.x = x;
		transform.localPosition =  aux;
		
		// Each frame moves the window a fraction 10*deltaTime of the remaining distance. At 60 fps
		// that is about 1/6, so -2000 becomes about -1667 on the first frame. The loop ends once x
		// passes -0.1, and x is then snapped to exactly 0.
		while(transform.localPosition.x <  -0.1f) 
		{
			float l =  Mathf.Lerp(transform.localPosition.x ,0, 10 * Time.deltaTime);
			Vector3 tranformLolacPosition = transform.localPosition;
			tranformLolacPosition.x = l;
			transform.localPosition =  tranformLolacPosition;
			
			yield return null;
		
		}
		
		int a = 0;
		Vector3 aux2 = transform.localPosition;
		aux2.x = a;
		transform.localPosition =  aux2;
		
		
	}
	
	public override IEnumerator createTiers()
	{
		// Tiers are added only after three frames have passed, and tier05 goes in first, ahead of
		// tier01 to tier04.
		yield return null;
		yield return null;
		yield return null;
		
		
		mScroll.addChild(tier05);
		tier05.GetComponent<GenericTier>().customInit();	
	

		mScroll.addChild(tier01);
		tier01.GetComponent<GenericTier>().customInit();	
		
		mScroll.addChild(tier02);
		tier02.GetComponent<GenericTier>().customInit();	
		
		mScroll.addChild(tier03);	
		tier03.GetComponent<GenericTier>().customInit();
		
		mScroll.addChild(tier04);
		tier04.GetComponent<GenericTier>().customInit();	
		
		mScroll.addChild(tier06);
		tier06.GetComponent<GenericTier>().customInit();	
		
		mScroll.addChild(tier07);
		tier07.GetComponent<GenericTier>().customInit();	
		
		mScroll.addChild(tier08);
		tier08.GetComponent<GenericTier>().customInit();	
		
		mScroll.addChild(tier09);
		tier09.GetComponent<GenericTier>().customInit();
		
	}
		
		
	
	public override void Update (){
	}
	

	
}
