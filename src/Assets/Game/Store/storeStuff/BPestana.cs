/*
 * Handles a tab button: pressing darkens it, and releasing makes it the active tab. The tab that
 * activeP recorded as active is pushed back 2 units on z, and its list moves 200 units right. This
 * tab then comes 2 units forward, its list moves 200 units left, and the scroll list rebuilds its
 * layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BPestana : ButtonGUI {

	public Transform mLista ;
	private activeP mActive ;
	private guiScrollList scrollTouch ;
	
	private Vector3 oldPos ;
	
	protected override void  Start ()
	{
		mActive = (activeP)GameObject.Find("activeP").GetComponent(typeof(activeP));
		scrollTouch = (guiScrollList)GameObject.Find("scrollTouch").GetComponent(typeof(guiScrollList));
			
		oldPos = transform.localPosition ;
		
	}
	
	protected override void OnEnable ()
	{
		CustomStart ();
		StartCoroutine(setInitPos());
	}
	
	public override IEnumerator setInitPos ()
	{
		yield return null;
		// OnEnable runs before Start on the first enable, so the restore waits one frame for Start
		// to save oldPos.
		transform.localPosition = oldPos ;
	}
	
	public override void clickMeBegin ()
	{
		Color setColor = new Color(0.25f,0.25f,0.25f,1);
		transform.renderer.material.color = setColor ;
	}
	
	public override void clickMeEnd ()
	{
		clickReset ();
		
		// Clicking the tab that is already active moves it +2 then −2 on z and its list +200 then
		// −200 on x, a net change of zero.
		float buttonOff = mActive.activePest.position.z + 2 ;
		
		Vector3 oldPosM = mActive.activePest.position;
		oldPosM.z = buttonOff ;
		mActive.activePest.position = oldPosM;
		 
		float buttonOff2 = ((BPestana)mActive.activePest.GetComponent(typeof(BPestana))).mLista.position.x + 200 ;
		
		Vector3 oldPos1 = ((BPestana)mActive.activePest.GetComponent(typeof(BPestana))).mLista.position;
		oldPos1.x = buttonOff2 ;
		((BPestana)mActive.activePest.GetComponent(typeof(BPestana))).mLista.position = oldPos1;
		
	
		
		mActive.activePest = transform ;
		
		float buttonOff3 = transform.position.z - 2 ;
		
		Vector3 oldPos2 = transform.position;
		oldPos2.z = buttonOff3 ;
		transform.position = oldPos2;
		
		float buttonOff4 = mLista.position.x - 200 ; 
		
		Vector3 oldPos3 = mLista.position;
		oldPos3.x = buttonOff4 ;
		mLista.position = oldPos3;
		StartCoroutine(scrollTouch.setUpLista());
		
	}
	
	
	public override void clickReset ()
	{
		Color setColor2 = new Color(0.5f,0.5f,0.5f,1);
		transform.renderer.material.color = setColor2 ;
	}
	
	
}
