/*
 * Button that plays a full-screen video on a black background. It holds the scroll list's focus at
 * 10 during the call and sets it back to 0 afterwards. On the first viewing the controls are
 * hidden; once the score store records watchedTrailer, input can cancel the video.
 */
using UnityEngine;
using System;

[System.Serializable]
public class BWatchVideo : ButtonPU
{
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
		
		guiscroll.focus = 10;
		
		
		// Without a score store the video always plays with hidden controls, because
		// watchedTrailer can be neither read nor set.
		if(!isGlobalMode || !globalScoreUNL.watchedTrailer)	iPhoneUtils.PlayMovie("abyStoryAndroidmp4.mp4", Color.black, iPhoneMovieControlMode.Hidden,iPhoneMovieScalingMode.AspectFill);
		else						iPhoneUtils.PlayMovie("abyStoryAndroidmp4.mp4", Color.black, iPhoneMovieControlMode.CancelOnInput,iPhoneMovieScalingMode.AspectFill);
		if(isGlobalMode)
		{
		globalScoreUNL.watchedTrailer = true;
		
		}
		guiscroll.focus = 0;
	}
}
