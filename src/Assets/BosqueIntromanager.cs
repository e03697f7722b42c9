/*
 * Plays the forest intro: it waits briefly, plays the forest audio, waits 10 s, plays the jingle
 * until it ends, then loads scene 1 through the Loading scene. Skipping by touch is enabled only
 * when the global scene02Final is above -1.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class BosqueIntromanager : MonoBehaviour {
	private ScoreManagerGlobal scoreGlobal;
	private bool skip;
	private bool touch_;
	private AudioSource bosqueS; 
	private AudioSource jingle; 
	
	IEnumerator Start () {
		float relation = 1.5f;
		float width = Screen.width;
		float height = Screen.height;
			relation = height/width;
		
		// Tall screens get a larger orthographic view, e.g. 1080x1920 gives 1920/1080 ≈ 1.78 >
		// 1.501, so the size becomes 19.
		if (relation > 1.501f) Camera.main.orthographicSize = 19;
		
		bosqueS = transform.GetComponent<AudioSource>();
		jingle = GameObject.FindWithTag("jingle").GetComponent<AudioSource>();
		
		scoreGlobal = GameObject.FindWithTag("ScoreManager").transform.GetComponent<ScoreManagerGlobal>();
		if (scoreGlobal.scene02Final > -1) {
			skip = true;
		} else {
			skip = false;
		}
		
		
		yield return new WaitForSeconds(0.08f);
		bosqueS.Play();
		yield return new WaitForSeconds(10);
		
		jingle.Play();
		while (jingle.isPlaying) yield return null;
		
		scoreGlobal.sceneToLoad = 1;
		Application.LoadLevel("Loading");
	}
	
	void Update () {
		if (!skip) return;
		for (int k = 0; k < Input.touchCount; k++) {
            	Touch t2 = Input.GetTouch(k);
            	if(t2.phase == TouchPhase.Began) touch_ = true;
				// touch_ stays true across frames once any touch begins, so any later touch that
				// ends triggers the skip.
				if(t2.phase == TouchPhase.Ended && touch_ == true) {
					scoreGlobal.sceneToLoad = 1;
					Application.LoadLevel("Loading");
					break;
				}
		}
	}
}
