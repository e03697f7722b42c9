/*
 * Store button that buys the item flagged as history for a fixed 4000 coins, and hides itself once
 * the shared score store's history value is at least 1. It checks that value at start, on each
 * enable, and after a purchase has gone through the confirmation menu. After a purchase it also
 * asks the story-mode button, found by tag, to refresh.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class BUnlockHistory : ButtonPU
{
	
	
	private scoreGlobalUNL globalScoreUNL;
	private bool			isGlobalMode;
	
	public GameObject sureMenu;
	public GameObject coinsMenu;
	
	
	private guiScrollList guiscroll;
	
	protected override void Start ()
	{
	
	guiscroll = (guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
	
	
	
	
	isGlobalMode = false;

	GameObject	globalUnlApp	= GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalUnlApp)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)globalUnlApp.GetComponent(typeof(scoreGlobalUNL));
			
			// When the item is already owned, the button deactivates itself along with all its
			// children.
			if(globalScoreUNL.history>=1)
			{
			gameObject.SetActiveRecursively(false);

			
			}
			
		}
	
}
	public virtual void OnEnable ()
	{
	
	// isGlobalMode guards this read, because the score store is only assigned when its tagged
	// object exists.
	if(isGlobalMode)
			{
			
				
				if(globalScoreUNL.history>=1)
				{
				gameObject.SetActiveRecursively(false);
					
				
				}
			
			}
	
	}
	
	public override void clickMePU ()
	{
	
	int denierosPagar;
			denierosPagar =0;
		
			denierosPagar=4000;
			if(globalScoreUNL.totalCoins >= denierosPagar)
			{
				sureMenu.SetActiveRecursively(true);
				menuSure ms = (menuSure)sureMenu.GetComponent(typeof(menuSure));
			
				if(ms)
				{
					ms.history	=	true;
					ms.cost			= denierosPagar;
					StartCoroutine(ms.purchase());
					StartCoroutine(updateState());
				}
			}
			else
			{
				coinsMenu.SetActiveRecursively(true);
			
				menuCoins mc = (menuCoins)coinsMenu.GetComponent(typeof(menuCoins));
				if(mc) mc.moreCoins();
				
				
			}
	
	
	}
	
	public virtual IEnumerator  updateState ()
	{
	
yield return null;
yield return null;


		while(guiscroll.focus != 0)	yield return null;
		
		
// The story-mode button is refreshed only after the scroll focus returns to 0, so it sees the
// result of the purchase.
GameObject	sButton	= GameObject.FindGameObjectWithTag("storybutton");
if(sButton)		((storyModeButton)sButton.GetComponent(typeof(storyModeButton))).mUpdate();


			if(globalScoreUNL.history>=1)
			{
				gameObject.SetActiveRecursively(false);
				
			}
		
		
		}	
		
		
}
