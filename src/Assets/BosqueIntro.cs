/*
 * On start, sets the global scene to load to 1 and switches to the Loading scene.
 */
using UnityEngine;

[System.Serializable]
public class BosqueIntro : MonoBehaviour {
	private ScoreManagerGlobal scoreGlobal;
	
	void Start () {
		scoreGlobal = GameObject.FindWithTag("ScoreManager").transform.GetComponent<ScoreManagerGlobal>();
		scoreGlobal.sceneToLoad = 1;
		Application.LoadLevel("Loading");
	}
	
	void Update () {
		
	}
}
