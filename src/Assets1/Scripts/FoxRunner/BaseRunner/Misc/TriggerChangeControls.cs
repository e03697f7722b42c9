/*
 * A trigger volume: when a layer-8 collider enters, it sets the runner's changeControls flag and
 * then calls ActivateChangeControls on the runner found by the FoxTag tag at start.
 */
using UnityEngine;

[System.Serializable]
public class TriggerChangeControls : MonoBehaviour
{
	private FoxfRunner foxRunner;
	public AudioSource audio1;

	public void Start ()
	{
		foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
	}

	public void OnTriggerEnter ( Collider other )
	{
		// si es la capa del fox piedra
		if(other.gameObject.layer == 8)
		{
			foxRunner.changeControls = true;
			foxRunner.ActivateChangeControls();
		}
	}
}
