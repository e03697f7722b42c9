/*
 * Shows a "more coins" confirmation popup and waits for the player's mouse answer. moreCoins
 * enables the 2D camera, sets the popup animation's speed for the current time scale and starts
 * the mUpdate coroutine. That coroutine checks each mouse release against two colliders. Yes plays
 * a click sound, restores the scroll window and hands over to a store or gallery component found
 * two levels above that window. No plays a back sound and restores the window. Either answer
 * deactivates the popup.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menuCoins : MonoBehaviour
{
	public Collider moreCollider;
	public Collider noCollider;
	
	public Camera cam2d;
	
	public Window guiScroll;

	private scoreGlobalUNL globalScoreUNL;
	
	public bool isTransction;
	
	private activeP mActive ;
	
	public Transform coinsTransform ;
	public Transform mLista;

	void Start ()
	{
		if(GameObject.FindGameObjectWithTag("ScoreGlobalUNL"))globalScoreUNL = (scoreGlobalUNL)GameObject.FindGameObjectWithTag("ScoreGlobalUNL").GetComponent(typeof(scoreGlobalUNL));

		// Dividing by the time scale keeps the popup animation at real-time pace, e.g. at
		// Time.timeScale 0.5 the speed becomes 2.
		GetComponent<Animation>()["menuPopUp"].speed = 1 / Time.timeScale;
	}
		
	
	/// <summary>
	/// Re-applies the speed each time the popup opens, because the time scale may have changed
	/// since Start.
	/// </summary>
	public void reSpeed()
	{
		GetComponent<Animation>()["menuPopUp"].speed = 1 / Time.timeScale;
	}
	
	IEnumerator mUpdate ()
	{		
		bool condicion = true;
		bool loop = true;
		bool runButton = false;
		bool menuButton = false;
		
		// The wait is counted in scaled game time, and no release is read during it.
		yield return new WaitForSeconds(0.1f);
		while (loop)
		{
			// Rays are cast through cam2d, so polling pauses whenever that camera is off.
			while(!cam2d.enabled){yield return null;}
			
			// condicion is always true, so this is simply a left-button release test.
			if (Input.GetMouseButtonUp(0) == condicion)
			{
				Ray ray = cam2d.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				if (moreCollider.Raycast(ray, out hit, 1000.0f))
				{
					GameObject.FindGameObjectWithTag("clickSound").GetComponent<AudioSource>().Play();
					
					yield return null;					yield return null;				
					guiScroll.shouldActive = 1 ;
					if(GameObject.FindWithTag("scrollT")) ((guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList))).focus = 0;
					isTransction = false ;
					
					storeUnlimited store = null;
					// GetComponent returns null when the grandparent has no storeUnlimited, and
					// the cast null then skips the call.
					store = (storeUnlimited)guiScroll.transform.parent.parent.GetComponent(typeof(storeUnlimited));
					if(store) store.win02Change();

					galeryUnlimited galery = null;
					galery = (galeryUnlimited)guiScroll.transform.parent.parent.GetComponent(typeof(galeryUnlimited));
					if(galery)
					{
						// The gallery branch hands display over by turning off cam2d before
						// showCoins.
						cam2d.enabled = false;
						galery.showCoins();
					}
					// loop is never set false, so deactivating this object, which stops its
					// coroutines, is what ends polling.
					gameObject.SetActiveRecursively(false);
				}
				
				if (noCollider.Raycast(ray, out hit, 1000.0f))
				{
					GameObject.FindGameObjectWithTag("backSound").GetComponent<AudioSource>().Play();
					
					yield return null;					yield return null;
					guiScroll.shouldActive = 1 ;
					if(GameObject.FindWithTag("scrollT")) ((guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList))).focus = 0;
					isTransction = false ;
					gameObject.SetActiveRecursively(false);
				}
			}
			yield return null;
		}
		
	}
	
	public void moreCoins()
	{
		cam2d.enabled = true;
		reSpeed();
		isTransction = true ;
		StartCoroutine(mUpdate());
	}
	
}
