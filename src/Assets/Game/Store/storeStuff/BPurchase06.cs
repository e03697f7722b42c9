/*
 * Handles a purchase button that reads shared state from the score object found by tag in Start. A
 * click resets the scroll focus while storeListener reports waiting. Otherwise androidINAP decides
 * between calling purchase and showing failMenu.
 */
using System;
using UnityEngine;

[Serializable]
public class BPurchase06 : ButtonPU {

	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	private guiScrollList guiscroll ;
	public GetProduct storeListener ;
	public GameObject loading ;
	public AudioSource coinSound ;
	public GameObject failMenu ;
	
	protected override void Start ()
	{
		guiscroll = (guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
		isGlobalMode = false;
		
		var scoresGlobalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(scoresGlobalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)scoresGlobalUNL.GetComponent(typeof(scoreGlobalUNL));
		}
	}
	
	
	public override void clickMePU ()
	{
		var wait = true ;
		
		if( storeListener.waiting == wait )
		{
			guiscroll.focus = 0 ;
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
