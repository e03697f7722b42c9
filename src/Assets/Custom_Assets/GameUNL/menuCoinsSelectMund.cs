/*
 * Shows a touch-driven confirmation popup that offers more coins from the world-select screen.
 * moreCoins calls reSpeed and then starts mUpdate. reSpeed records whether an object tagged
 * storeCam exists, caches its camera and plays the sureSelect animation with a speed that offsets
 * the time scale. mUpdate checks each finished touch against two colliders. Yes opens the coin
 * page of the store, creating the store camera from Resources if none is tagged. No only resets
 * the selector focus. Runs of frame yields space out enabling the camera, calling goToCoins and
 * disabling cam2d.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menuCoinsSelectMund : MonoBehaviour
{
	public Collider moreCollider;
	public Collider noCollider;
	
	public Camera cam2d;
	
	public selectMundoUNL mFocus;

	private scoreGlobalUNL globalScoreUNL;
	
	public bool isTransction;

	private bool isStoreAvalible ;
	private Camera storeCam ;
	
	public GameObject zapa ;
	
	void Start ()
	{
		if(GameObject.FindGameObjectWithTag("ScoreGlobalUNL"))globalScoreUNL = (scoreGlobalUNL)GameObject.FindGameObjectWithTag("ScoreGlobalUNL").GetComponent(typeof(scoreGlobalUNL));
	}
		
	
	public void reSpeed()
	{		
		// The flag is reset on every open, so a store that has since been destroyed is not assumed
		// to exist.
		isStoreAvalible = false;
		if(GameObject.FindWithTag("storeCam")) 
		{
			isStoreAvalible = true;	
			storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
		}
		GetComponent<Animation>()["sureSelect"].speed = 1 / Time.timeScale ;
		GetComponent<Animation>().Play("sureSelect");
	}
	
	IEnumerator mUpdate ()
	{		

		bool loop = true;
		bool runButton = false;
		bool menuButton = false;
		
		while (loop)
		{
			while(!cam2d.enabled){yield return null;}
			// Only touches in the Ended phase count, meaning a finger lifted during this frame.
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Ended)
				{
						Ray ray = cam2d.ScreenPointToRay(Input.GetTouch(i).position);
						RaycastHit hit;
						
						if (moreCollider.Raycast(ray, out hit, 1000.0f))
						{
							mFocus.focus = 0;
							
							// Uses the flag cached by reSpeed. The camera is enabled four frames
							// before goToCoins runs, and cam2d is turned off two frames after it.
							if(isStoreAvalible) 
							{
								yield return null;					yield return null;
								storeCam.enabled = true ;
								yield return null;					yield return null;					yield return null;								yield return null;
								((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).goToCoins();
								yield return null;					yield return null;
								cam2d.enabled = false;							
							}
							
							// Looks the store up again here rather than using the cached flag.
							// When nothing is tagged storeCam, the else branch creates it.
							if(GameObject.FindWithTag("storeCam")) 
							{
								yield return null;					yield return null;
								storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));															
								yield return null;					yield return null;
								storeCam.enabled = true ;
								yield return null;					yield return null;					yield return null;								yield return null;
								((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).goToCoins();
								yield return null;					yield return null;								
								
								cam2d.enabled = false;	
								// Clearing the reference makes the next open find the camera again
								// through reSpeed.
								storeCam = null;						
							}
							
							else 
							{
								// zapa stays active only while the store camera is created and the
								// coin page opens, and it is switched off again afterwards.
								zapa.SetActiveRecursively(true) ;
								// The lookup two frames later needs the instantiated prefab to
								// carry the storeCam tag, a Camera and a storeUnlimited component.
								Instantiate(Resources.Load("Main Camera"));								
								yield return null;					yield return null;								
								storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));								
								yield return null;					yield return null;
								storeCam.enabled = true ;
								yield return null;					yield return null;					yield return null;								yield return null;
								((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).goToCoins();
								yield return null;					yield return null;								
								
								cam2d.enabled = false;	
								storeCam = null;
								zapa.SetActiveRecursively(false) ;								
							}							
							
							yield return null;					yield return null;	
							mFocus.focus = 0;
							// loop never turns false, so deactivating the object is what stops
							// this coroutine.
							gameObject.SetActiveRecursively(false);
						}
						
						if (noCollider.Raycast(ray, out hit, 1000.0f))
						{
							yield return null;					yield return null;
							mFocus.focus = 0;
							isTransction = false ;
							gameObject.SetActiveRecursively(false);
						}
				}
				
			}
			yield return null;
		}
		
	}
	
	/// <summary>
	/// Unlike menuCoins, this does not enable cam2d. Polling waits at the cam2d check until
	/// something else turns it on.
	/// </summary>
	public void moreCoins()
	{
		reSpeed();
		isTransction = true ;
		StartCoroutine(mUpdate());
	}
	
}
