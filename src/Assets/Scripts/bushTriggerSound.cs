/*
 * Plays the attached AudioSource when a layer-8 collider enters, but does not restart it while it
 * is already playing.
 */
using UnityEngine; 
[System.Serializable] 
public  class bushTriggerSound  : MonoBehaviour
{
	private	AudioSource  audio1;

	public virtual  void Start ()
	{
		audio1 = (AudioSource)transform.GetComponent(typeof(AudioSource));
	}

	public virtual  void OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.layer == 8 && !audio1.isPlaying)
		{
			audio1.Play();
		}
	}

	public virtual  void Main (  )
	{
	}

}
