/*
 * Keeps the fox runner's invalidateRight flag true while a layer-8 collider is inside this trigger
 * and clears it on exit. The Stay handler sets it again every physics step, even if it was cleared
 * meanwhile.
 */
using UnityEngine;

[System.Serializable]
public class rightSlopeSecurity : MonoBehaviour
{
	private FoxfRunner foxRunner;
	
	// Use this for initialization
	public void Start ()
	{
		foxRunner =  GameObject.FindWithTag("FoxTag").GetComponent<FoxfRunner>();

	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer ==  8)
		{
			foxRunner.invalidateRight = true;
		}
	}
	
	public void OnTriggerStay(Collider other)
	{
		if(other.gameObject.layer ==  8)
		{
			foxRunner.invalidateRight = true;
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.layer ==  8)
		{
			foxRunner.invalidateRight = false;
		}
	}
}
