/*
 * Runs OnTriggerEnter as a coroutine, so a layer-8 entry plays audio1 for five seconds and then
 * stops it.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic; 
[System.Serializable] 
public  class chorroAguaSoundTrigger  : MonoBehaviour
{
	private	FoxfRunner  foxRunner;
	public	AudioSource  audio1;

	public virtual  void Start ()
	{
		foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
	}

	public virtual  IEnumerator OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.layer == 8)
		{
			audio1.Play();
			// A second entry within those five seconds restarts the clip, and the first entry's
			// Stop still ends it on time.
			yield return new WaitForSeconds(5);
			audio1.Stop();
		}
	}

	public virtual  void Main (  )
	{
	}

}
