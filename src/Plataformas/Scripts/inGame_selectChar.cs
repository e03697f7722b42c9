/*
 * Activates only the character model chosen in the shared score object, hands its Animation to
 * mAnim and its body renderer to the fox collider component, then starts the plano1_1 shot. Start
 * caches the score component and runs the switch once, and later visibility events rerun it unless
 * the menu is in play mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class inGame_selectChar : MonoBehaviour {
	
	public GameObject char01;
	public GameObject char02;
	public GameObject char03;
	public GameObject char04;
	public GameObject char05;
	
	
	public AnimationFoxUnl mAnim;
	
	public GameObject plano1_1;
	
	private scoreGlobalUNL globalScoreUNL;
	
	private int numChar = 1;
	
	private int lastChar = 1;
	
	/// <summary>
	/// Makes OnBecameVisible do nothing until Start has looked up the score object.
	/// </summary>
	private bool isStarted = false;
	
	private FoxChocaCon mFoxChoca;
	
	public virtual void Start () 
	{
		GameObject scoreGlobal= GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(scoreGlobal)
		{
			globalScoreUNL = (scoreGlobalUNL)scoreGlobal.GetComponent(typeof(scoreGlobalUNL));
			numChar = globalScoreUNL.selectedCharacter;
		}
		else
			numChar = 1;
		
		isStarted = true;
		
		// Called by hand so the first setup does not wait for a visibility change.
		OnBecameVisible();
		
	}
	
	public virtual void OnBecameVisible()
	{
		if(!isStarted)
			return;
		
		MenuGUI mMenu = (MenuGUI) GameObject.FindGameObjectWithTag("GUI_menu").GetComponent(typeof(MenuGUI));
		
		if(mMenu.inPlayMode)
			return;
		
		// Re-read each time so a choice made after Start is picked up; with no score object it
		// falls back to 1.
		if(globalScoreUNL)
			numChar = globalScoreUNL.selectedCharacter;
		else
			numChar = 1;
		
		mFoxChoca = (FoxChocaCon) GameObject.FindGameObjectWithTag("FoxCollider").GetComponent(typeof(FoxChocaCon));
		
		// Each branch enables its own root and disables the other four. A value outside 1 to 5
		// matches none, leaving the models and malla02 as they were.
		if(numChar == 1)
		{
			mAnim.nicoAnim = (Animation) char01.GetComponent(typeof(Animation));
			char01.SetActiveRecursively(true);
			char02.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			
			lastChar = 1;
			
			// The child holding the renderer is named per model: NICO here, RUFUS001 for char02,
			// and CATRigHub001 for characters 3 to 5.
			mFoxChoca.malla02 = ((Component)char01.transform.Find("NICO")).GetComponent(typeof(Renderer)) as Renderer;
		}
		if(numChar == 2)
		{
			mAnim.nicoAnim = (Animation) char02.GetComponent(typeof(Animation));
			char02.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			
			lastChar = 2;
			
			mFoxChoca.malla02 = ((Component)char02.transform.Find("RUFUS001")).GetComponent(typeof(Renderer)) as Renderer;
		}
		if(numChar == 3)
		{
			mAnim.nicoAnim = (Animation) char03.GetComponent(typeof(Animation));
			char03.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char02.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			
			lastChar = 3;
			
			mFoxChoca.malla02 = ((Component)char03.transform.Find("CATRigHub001")).GetComponent(typeof(Renderer)) as Renderer;
		}
		
		if(numChar == 4)
		{
			mAnim.nicoAnim = (Animation) char04.GetComponent(typeof(Animation));
			char04.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char02.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			
			lastChar = 4;
			
			mFoxChoca.malla02 = ((Component)char04.transform.Find("CATRigHub001")).GetComponent(typeof(Renderer)) as Renderer;
		}
		
		if(numChar == 5)
		{
			mAnim.nicoAnim = (Animation) char05.GetComponent(typeof(Animation));
			char05.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char02.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			
			lastChar = 5;
			
			mFoxChoca.malla02 = ((Component)char05.transform.Find("CATRigHub001")).GetComponent(typeof(Renderer)) as Renderer;
		}
		
		// Comes after the branches, so any malla02 set above is already in place when it runs.
		mFoxChoca.setCharacter();
		
		StartCoroutine( mAnim.stopMainLoopAnims() );
		// Both coroutines start together, so plano1_1 plays 0.2 seconds later whether or not
		// stopMainLoopAnims has finished.
		StartCoroutine( waitAndPlayPlano1_1() );
	}
	
	public virtual IEnumerator waitAndPlayPlano1_1()
	{
		yield return new WaitForSeconds(0.2f);
		((Animation) plano1_1.GetComponent(typeof(Animation))).Play();
	}
}
