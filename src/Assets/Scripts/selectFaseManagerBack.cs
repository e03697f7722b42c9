/*
 * Handles a back button: Start enlarges the camera view and backgrounds on screens taller than
 * 3:2, starts the global music if it is off, deactivates the object tagged Zapatilla a frame
 * later, then picks a touch loop or a mouse loop by platform. Either loop raycasts each new press
 * against the back button's collider and, on a hit, plays the back animation and sound and loads
 * the Sel_FaseMundo_zenbetra scene.
 */
using UnityEngine;
using System.Collections;

public class selectFaseManagerBack : MonoBehaviour
{
	
	//buttons
	public Transform backButton;
	
	//sounds
	public AudioSource clickSound;
	public AudioSource backSound;
	
	//animaciones
	public Animation backAnimation;
	public Transform fondo1;
	public Transform fondo2;
	
	
	// Use this for initialization
	IEnumerator Start () {
		
		
		//CONTROL DE PROPORCION
		float relation = 1.5f;
		float width = Screen.width;
		float height = Screen.height;
		// Height over width: 640x960 gives exactly 1.5 and keeps the defaults, while 640x1136
		// gives about 1.78, so the camera gets orthographic size 18 and both backgrounds scale by
		// about 1.11.
		relation = height / width;
		
		if (relation > 1.501f)
		{
			Camera.main.orthographicSize = 18;
			fondo1.localScale = new Vector3 (1.114142f,1.114142f,1.114142f);
			fondo2.localScale = new Vector3 (1.114142f,1.114142f,1.114142f);
		}
		
		
		
		ScoreManagerGlobal scoreGlobal = (ScoreManagerGlobal) GameObject.FindWithTag("ScoreManager").GetComponent(typeof(ScoreManagerGlobal));		
		if (!scoreGlobal.isSoundMusic)
			scoreGlobal.playMusic();
		
		yield return null;
		GameObject.FindWithTag("Zapatilla").SetActiveRecursively(false);
		
		
		bool isMobile = false;		
		if ( Application.platform == RuntimePlatform.Android )
			isMobile = true;
		if ( Application.platform == RuntimePlatform.IPhonePlayer )
			isMobile = true;



		
		// Android and iPhone read touches; every other platform, the editor included, reads the
		// left mouse button.
		if (isMobile)		
			StartCoroutine(_Update());
		else
			StartCoroutine(mouseUpdate());
		
	
	}
	
	
		
	IEnumerator mouseUpdate () {	
		
		while (true)
		{
			Ray ray;
			RaycastHit hit;
						
			int count = Input.touchCount;
			
			if (Input.GetMouseButtonDown(0))
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);				
				
				if (backButton.collider.Raycast (ray, out hit, 100.0f)) 
				{
					backAnimation.Play();
					backSound.Play();
					while(clickSound.isPlaying)
						yield return null;					
					// yield break ends the loop, so the scene load is requested only once.
					Application.LoadLevel("Sel_FaseMundo_zenbetra");
					yield break;
				}
			}	
			yield return null;
		}	
		
		
	}	
	

		
	
	IEnumerator _Update () {		
		
		
		
		while (true)
		{
			Ray ray;
			RaycastHit hit;
			
			int count = Input.touchCount;
			for (int i = 0; i < Input.touchCount; i++) 
			{
				Touch touch = Input.GetTouch(i);				
				// Only touches in their Began phase are tested, so a finger held on the button
				// does not trigger it again.
				if (touch.phase == TouchPhase.Began)
				{
					ray = Camera.main.ScreenPointToRay(touch.position);				
					
					if (backButton.collider.Raycast (ray, out hit, 100.0f)) 
					{
						backAnimation.Play();
						backSound.Play();
						while(clickSound.isPlaying)
							yield return null;
						Application.LoadLevel("Sel_FaseMundo_zenbetra");
						yield break;
					}
				}
			}	
			yield return null;
		}	
		
		
	}
	
	
	
	
	
}
