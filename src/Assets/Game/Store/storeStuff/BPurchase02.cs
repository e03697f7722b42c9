/*
 * Runs the same purchase click flow as the other purchase buttons, with one extra state for
 * doubleCoin equal to 2. In that state the price text and button renderers are hidden and okeyR is
 * shown instead. Start applies the state once, and Update reapplies it every frame, so the button
 * follows later changes to doubleCoin.
 */
using System;
using UnityEngine;

[Serializable]
public class BPurchase02 : ButtonPU {

	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	private guiScrollList guiscroll ;
	public GetProduct storeListener ;
	public GameObject loading ;
	public AudioSource coinSound ;
	public GameObject failMenu ;
	public Renderer textPrice ;
	public Renderer buttonR ;
	public Renderer okeyR ;
	
	protected override void Start ()
	{
		guiscroll = (guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
		isGlobalMode = false;
		
		var scoresGlobalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(scoresGlobalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)scoresGlobalUNL.GetComponent(typeof(scoreGlobalUNL));
			
			if( globalScoreUNL.doubleCoin == 2 )
			{
				textPrice.enabled = false ;
				buttonR.enabled = false ;
				okeyR.enabled = true ;
			}
			else
			{
				textPrice.enabled = true ;
				buttonR.enabled = true ;
				okeyR.enabled = false ;
			}
			
		}
	}
	
	public override void Update ()
	{
		if( globalScoreUNL.doubleCoin == 2 )
		{
			textPrice.enabled = false ;
			buttonR.enabled = false ;
			okeyR.enabled = true ;
		}
		else
		{
			textPrice.enabled = true ;
			buttonR.enabled = true ;
			okeyR.enabled = false ;
		}
	}
	
	
	public override void clickMePU ()
	{
		var wait = true ;
	
        // doubleCoin is checked before storeListener.waiting. Once it is 2, a click only resets
        // the scroll focus, whatever the listener's state, and no purchase or fail menu is
        // reached.
        if (globalScoreUNL.doubleCoin == 2)
        {
            guiscroll.focus = 0;
        }
        else if (storeListener.waiting == wait)
        {
            guiscroll.focus = 0;
        }
        else
        {
            if (globalScoreUNL.androidINAP) //If Native In App
            {
                purchase();
            }
            else
            {
                failMenu.SetActiveRecursively(true);
            }
        }
	}
	
	public override void purchase ()
	{
	}
	
	
} 
