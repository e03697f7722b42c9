/*
 * On each trigger entry it looks the runner up again by FoxTag; for a layer-8 collider it clears
 * forceBoost and sets invalidateBoost.
 */
using UnityEngine;

[System.Serializable]
public class TurboOFF : MonoBehaviour
{
	private FoxfRunner foxRunner;
	public TurboOFF()
	{
	
	}
	
	public void OnTriggerEnter (Collider other)
	{
		foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
		
		if(other.gameObject.layer ==  8)
		{
			foxRunner.forceBoost = false;
			foxRunner.invalidateBoost = true;
		}
	}
}
