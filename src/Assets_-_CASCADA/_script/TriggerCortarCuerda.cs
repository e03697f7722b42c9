/*
 * Opens the rope-cutting window while a layer 8 object is inside this trigger. Entry shows
 * explica, slows time to 0.01 and calls Start_touch. Exit undoes all three.
 */
using UnityEngine;

[System.Serializable]
public class TriggerCortarCuerda : MonoBehaviour {
	public RayCastToCuerda lanzaScript;
	public GameObject explica;
	
	// Use this for initialization
	public virtual void  Start (){
		explica.renderer.enabled = false;
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.gameObject.layer == 8)
		{
			explica.renderer.enabled = true;
			Time.timeScale = 0.01f;
			lanzaScript.Start_touch();
		}
	}
	
	public virtual void  OnTriggerExit ( Collider other  ){
		if (other.gameObject.layer == 8)
		{
			lanzaScript.Stop_touch();
			Time.timeScale = 1;
			explica.renderer.enabled = false;
		}
	}
}
