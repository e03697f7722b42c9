/*
 * Drives three one-use power buttons drawn as GUITextures: button1 calls Fantasma, button2
 * ImanFunction and button3 EscudoFunction. Start gathers the sounds, the FoxChocaCon, Iman and ij
 * components and the StageScore, waits for StageScore to be ready, greys out buttons whose power
 * flag is already false, then starts a touch loop on Android and iPhone or a key loop elsewhere.
 * Using a power clears its StageScore flag and swaps in the disabled texture, so it cannot fire
 * again while that flag stays false.
 */
using UnityEngine;
using System.Collections;

public class tactilButtons : MonoBehaviour {
	
	public GUITexture button1;
	public GUITexture button2;
	public GUITexture button3;
	
	private bool button1_touch;
	private bool button2_touch;
	private bool button3_touch;
	
	
	private ContadorZapatillas contadorZ;
	private bool contadorAvalible;
	
	
	private FoxChocaCon foxChoca;
	private Iman imanScript;
	private ij escudoScript;
	
	
	public Texture fantasmaDisable;
	public Texture escudoDisable;
	public Texture imanDisable;
	
	private StageScore scoreLocal;
	private bool isMobile;
	
	private AudioSource soundClick;
	private AudioSource soundBack;
	
	
	// disable buttons from command
	public void Fantasma () {			
		
		// The power fires only if it is not already active and its flag is still set; the flag is
		// cleared first, so a repeated call finds it false and does nothing.
		if 	(!foxChoca.isFantasma() && scoreLocal.numFantasma)	
		{			
			soundClick.Play();
			scoreLocal.numFantasma = false;	
			button1.texture = fantasmaDisable; 		
			foxChoca.EnterFantasma();
		}		
		
	}
	
	public void ImanFunction () {
		if 	(!imanScript.isIman() && scoreLocal.numIman)	
		{		
			soundClick.Play();
			scoreLocal.numIman = false;			
			button2.texture = imanDisable; 	
			imanScript.imanButton();
		}		
	}	
	
	
	public void EscudoFunction () {
		if 	(!escudoScript.isEscudo() && scoreLocal.numEscudo)	
		{
			
			soundClick.Play();
			scoreLocal.numEscudo = false;		
			button3.texture = escudoDisable; 
			escudoScript.Escudo();
			
		}
	}	
	
		

	IEnumerator Start () 
	{		
			
		soundClick = (AudioSource) GameObject.FindWithTag("clickSound").GetComponent(typeof(AudioSource));
		soundBack = (AudioSource) GameObject.FindWithTag("backSound").GetComponent(typeof(AudioSource));
		
		
		isMobile = false;		
		if ( Application.platform == RuntimePlatform.Android )
			isMobile = true;
		if ( Application.platform == RuntimePlatform.IPhonePlayer )
			isMobile = true;
		
		
		
		button1_touch = false;
		button2_touch = false;
		button3_touch = false;			
		
		
		//los powers se puede usar solo si se tuvo en la fase anterior
		GameObject foxCollision = null;
		foxCollision = GameObject.FindGameObjectWithTag("FoxCollider");
		if (foxCollision)
			foxChoca = (FoxChocaCon) foxCollision.GetComponent(typeof(FoxChocaCon));
		
		// Iman and ij are read from this same object, while FoxChocaCon comes from the object
		// tagged FoxCollider.
		imanScript = (Iman) transform.GetComponent(typeof(Iman));
		escudoScript = (ij) transform.GetComponent(typeof(ij));			
		
		GameObject scoreLocalObject = GameObject.FindWithTag("ScoreLocal");
		if (scoreLocalObject)
			scoreLocal = (StageScore) scoreLocalObject.transform.GetComponent(typeof(StageScore));

		// The power flags are only valid once StageScore reports ready, so textures and input wait
		// for it.
		while(!scoreLocal.isReady)
			yield return null;
		
		if ( !scoreLocal.numFantasma)
			button1.texture = fantasmaDisable;
		if ( !scoreLocal.numEscudo)
			button3.texture = escudoDisable;
		if ( !scoreLocal.numIman )
			button2.texture = imanDisable;
		
		
		if (isMobile)		
			StartCoroutine(Update_tactil());
		else
			StartCoroutine(Update_editor());
		
	}
	
	
	IEnumerator Update_tactil () {
		
		bool loop = true;
		
		while (loop)
		{
			int count = Input.touchCount;
			for (int i = 0; i < count; i++) 
			{
				Touch touch = Input.GetTouch(i);
				
				// A new touch marks whichever buttons it hits; the flags are shared by all
				// touches, so the latest touch to begin decides them.
				if (touch.phase == TouchPhase.Began) 
				{
					if (button1.HitTest(touch.position))
						button1_touch = true;
					else
						button1_touch = false;
					
					if (button2.HitTest(touch.position))
						button2_touch = true;
					else
						button2_touch = false;
					
					if (button3.HitTest(touch.position))
						button3_touch = true;
					else
						button3_touch = false;
				}
				// A button fires only when a touch ends on the button it began on, for example a
				// touch that starts and ends on button2 runs ImanFunction. All flags reset
				// afterwards, so at most one power fires per ended touch.
				if (touch.phase == TouchPhase.Ended) 
				{
					
					if (button1.HitTest(touch.position) && button1_touch)
					{ 
						Fantasma();
						button1_touch = false;
					}
					else
					if (button2.HitTest(touch.position) && button2_touch)
					{
						ImanFunction();
						button2_touch = false;
					}
					else
					if (button3.HitTest(touch.position) && button3_touch)
					{
						EscudoFunction();
						button3_touch = false;
					}	
					
					button1_touch = false;
					button2_touch = false;
					button3_touch = false;
				}
			}
			yield return null;
		}
	}
	
	

	
	
	IEnumerator Update_editor () {
		
		bool loop = true;
		
		while (loop)
		{
			// If several power keys go down in one frame, only the first in this order fires.
			if (Input.GetButtonDown ("Power1")) Fantasma();
			else if (Input.GetButtonDown ("Power2")) ImanFunction();
			else if (Input.GetButtonDown ("Power3")) EscudoFunction();
			yield return null;
		}
	}

	
}
