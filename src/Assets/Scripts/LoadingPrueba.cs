/*
 * Shows a loading screen. It picks music from scoreGlobal.sceneToLoad, waits 2 seconds, then loads
 * the scene named by getStringScene asynchronously.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class LoadingPrueba: MonoBehaviour {
	private ScoreManagerGlobal scoreGlobal;
	private int scene;
	public AudioSource bosqueAudio;
	public AudioSource ciudadAudio;
	public AudioSource rutaAudio;
	
     public virtual  IEnumerator Start() {
          float relation=1.5f;
		  float width = Screen.width;
		  float height = Screen.height;
          relation=height/width;
		  // Screens taller than 2:3, such as 1136x640 with a ratio of 1.775, get a field of view
		  // of 68.
		  if( relation>1.501f)Camera.main.fieldOfView=68;
          scoreGlobal=( GameObject.FindWithTag("ScoreManager").transform.GetComponent(typeof(ScoreManagerGlobal)) as ScoreManagerGlobal);
		  scene=scoreGlobal.sceneToLoad;
		  
		  // Scenes up to 10 use bosqueAudio, 11 to 20 use ciudadAudio and 21 to 30 use rutaAudio;
		  // higher numbers play no music.
		  if( scene<=10){
			  bosqueAudio.Play();
		  }else if( scene>10 && scene<=20){
			  ciudadAudio.Play();
		  }else if( scene>20 && scene<=30){
			  rutaAudio.Play();
		  }
          yield return new WaitForSeconds(2);
          AsyncOperation _async =  null ;
          _async = Application.LoadLevelAsync(scoreGlobal.getStringScene());
          yield return _async;
     }
}
