/*
 * On each trigger entry it looks the runner up by FoxTag; for a layer-8 collider it clears
 * invalidateBoost, reversing what TurboOFF sets.
 */
using UnityEngine;

[System.Serializable]
public class TurboOFF_terminate : MonoBehaviour
{
	private FoxfRunner foxRunner;
	public TurboOFF_terminate()
	{
	
	}
	
	public void OnTriggerEnter (Collider other)
	{
		foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
		
		if(other.gameObject.layer ==  8)
		{
			foxRunner.invalidateBoost = false;
		}
	}
}
