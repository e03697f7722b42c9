/*
 * Button whose click only resets the shared scroll list's focus to 0. That lets coroutines waiting
 * on the focus, such as the store buttons' updateState, continue.
 */
using UnityEngine;
using System;

[System.Serializable]
public class BVideoColony : ButtonPU
{
	public GameObject failMenu;
	
	private scoreGlobalUNL	globalScoreUNL;
	private bool			isGlobalMode;
	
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
			
			
		}
	}
	
	public override void clickMePU ()
	{
		guiscroll.focus = 0;
	}
}
