/*
 * Turns on one of four hat objects and the matching material on mRender, following selectedCustom
 * from the shared score object, and passes that hat's renderer to the fox collider component as
 * malla03. Every Start or visibility event starts setUpHat, which waits 0.1 seconds and two more
 * frames before touching anything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class inGame_selectHat : MonoBehaviour {
	public GameObject parentPJ;
	
	public GameObject custom01;
	public GameObject custom02;
	public GameObject custom03;
	public GameObject custom04;
	public Renderer mRender;
	
	public Material mMaterial01;
	public Material mMaterial02;
	public Material mMaterial03;
	public Material mMaterial04;
	
	private scoreGlobalUNL globalScoreUNL;
	private int numCustom = 1;
	/// <summary>
	/// Set in Start; setUpHat stops while it is still false, so a visibility event before Start
	/// changes nothing.
	/// </summary>
	private bool isStarted = false;
	private FoxChocaCon mFoxChoca;
	
	public virtual void Start () 
	{
		GameObject scoreGlobal= GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(scoreGlobal)
		{
			globalScoreUNL = (scoreGlobalUNL)scoreGlobal.GetComponent(typeof(scoreGlobalUNL));
			numCustom = globalScoreUNL.selectedCustom;
		}
		else
			numCustom = 1;
		
		isStarted = true;
		
		OnBecameVisible();
	}
	
	public virtual void OnBecameVisible()
	{
		StartCoroutine( setUpHat() );
	}
	
	/// <summary>
	/// The checks come after the waits, so the menu state and parentPJ's activity are read when the
	/// coroutine resumes, not when it was started.
	/// </summary>
	public virtual IEnumerator setUpHat()
	{
		yield return new WaitForSeconds(0.1f);
		
		if(!isStarted)
			yield break;
		
		MenuGUI mMenu = (MenuGUI) GameObject.FindGameObjectWithTag("GUI_menu").GetComponent(typeof(MenuGUI));
		
		if(mMenu.inPlayMode)
			yield break;
		yield return null;
		yield return null;
		
		
		
		
		// Si el personaje ya fue desactivado lo aborto inmediatamente		
		if(!parentPJ.active)
			yield break;
		
		
		mFoxChoca = (FoxChocaCon) GameObject.FindGameObjectWithTag("FoxCollider").GetComponent(typeof(FoxChocaCon));
		
		
		
		// Re-read after the waits so the latest selection is used; without the score object it
		// stays at hat 1.
		if(globalScoreUNL)
			numCustom = globalScoreUNL.selectedCustom;
		else
			numCustom = 1;
		
		// A value outside 1 to 4 matches no branch, leaving hats and material unchanged, but
		// setCharacter still runs.
		if(numCustom == 1)
		{
			custom01.SetActiveRecursively(true);
			custom02.SetActiveRecursively(false);
			custom03.SetActiveRecursively(false);
			custom04.SetActiveRecursively(false);
			
			// Assigning sharedMaterial sets the asset directly instead of creating a per-renderer
			// copy as material would.
			mRender.sharedMaterial = mMaterial01;
			
			mFoxChoca.malla03 = custom01.GetComponent(typeof(Renderer)) as Renderer;
		} 
		if(numCustom == 2)
		{
			custom02.SetActiveRecursively(true);
			custom01.SetActiveRecursively(false);
			custom03.SetActiveRecursively(false);
			custom04.SetActiveRecursively(false);
			
			mRender.sharedMaterial = mMaterial02;
			
			mFoxChoca.malla03 = custom02.GetComponent(typeof(Renderer)) as Renderer;
		} 
		if(numCustom == 3)
		{
			custom03.SetActiveRecursively(true);
			custom01.SetActiveRecursively(false);
			custom02.SetActiveRecursively(false);
			custom04.SetActiveRecursively(false);
			
			mRender.sharedMaterial = mMaterial03;
			
			mFoxChoca.malla03 = custom03.GetComponent(typeof(Renderer)) as Renderer;
		} 
		
		if(numCustom == 4)
		{
			custom04.SetActiveRecursively(true);
			custom01.SetActiveRecursively(false);
			custom02.SetActiveRecursively(false);
			custom03.SetActiveRecursively(false);
			
			mRender.sharedMaterial = mMaterial04;
			
			mFoxChoca.malla03 = custom04.GetComponent(typeof(Renderer)) as Renderer;
		} 
		
		mFoxChoca.setCharacter();
	
	}
	
	public virtual void Main () 
	{
	}
}
