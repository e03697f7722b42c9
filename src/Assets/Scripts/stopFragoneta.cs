/*
 * When an object on layer 8 enters this trigger, starts the StopFurgo coroutine of the
 * FurgonetaTrigger taken from the parent in Start.
 */
using UnityEngine;

public class stopFragoneta : MonoBehaviour {
	
	public FurgonetaTrigger	script;	
	
	// Use this for initialization
	void Start () 
	{
		script = (FurgonetaTrigger) transform.parent.GetComponent(typeof(FurgonetaTrigger));		
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.layer == 8 )
			StartCoroutine(script.StopFurgo());
	}		
	
}
