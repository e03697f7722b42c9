/*
 * Each frame, the first touch that begins sets sceneToLoad to 11 and loads the Loading scene
 * synchronously.
 */
using UnityEngine;

[System.Serializable]
public class CiudadIntro : MonoBehaviour{
	
		private ScoreManagerGlobal scoreGlobal;
	
		public virtual void Start() {
			scoreGlobal=(ScoreManagerGlobal) GameObject.FindWithTag("ScoreManager").transform.GetComponent(typeof(ScoreManagerGlobal));
		}
	
		public virtual void Update() {
			//Hacemos la deteccion de tactiles
			int cuentaTouches= Input.touchCount;
			for ( int i = 0; i < cuentaTouches; i++ ) 
			{ 
				Touch touch1 = Input.GetTouch(i);
				
				//Seleccion de touches
				if ( touch1.phase == TouchPhase.Began )	
				{
					// 11 is the slot number that CasillaSelectLevel routes to Intro_City.
					scoreGlobal.sceneToLoad=11;
					Application.LoadLevel("Loading");
					break;
				}
			}
		}
		
}
