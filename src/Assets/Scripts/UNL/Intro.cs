/*
 * When a layer-8 collider enters, nearly freezes game time and shows the message until any key is
 * pressed, then restores normal speed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Intro : MonoBehaviour
{
	public GameObject message;
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		if(other.gameObject.layer == 8)
		{
			Time.timeScale = 0.0001f;
			message.SetActiveRecursively(true);
			while(!Input.anyKeyDown)
				yield return null;			
			
			Time.timeScale = 1;
			message.SetActiveRecursively(false);
		}
	}
	
	public Intro ()
	{
	}
}
