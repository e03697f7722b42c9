/*
 * Calls active() on the parent's HalfPipeManager whenever an object on layer 8 enters this
 * trigger.
 */
using UnityEngine;

public class triggerHalfPipe : MonoBehaviour {
	
	private GameObject			pendulo;
	private HalfPipeManager	lanzaScript;
	
	// Use this for initialization
	void Start () {
		pendulo = transform.parent.gameObject;
		lanzaScript = (HalfPipeManager) pendulo.GetComponent(typeof(HalfPipeManager));
	}
	
	void OnTriggerEnter(Collider other) 
	{		

		if (other.gameObject.layer == 8)
		{
		lanzaScript.active();		
		}
		
	}		
	
	/// <summary>
	/// Also called on every physics step the object stays inside.
	/// </summary>
	void OnTriggerStay(Collider other) 
	{
		
		if (other.gameObject.layer == 8)
		{
			lanzaScript.active();		
		}
		
	}
}
