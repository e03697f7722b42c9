/*
 * Looks up the object tagged "excl01" at start and hides it. While this object's renderer is
 * visible to any camera, that object is shown and its animation and sound play; they stop and hide
 * again when it is no longer visible.
 */
using UnityEngine;

[System.Serializable]
public class maloRenderer : MonoBehaviour {
	Renderer exclamation;
	Animation excAnim;
	AudioSource excSound;

	public void Start () {
	
	


		GameObject excliObject = GameObject.FindWithTag("excl01");
		exclamation = (Renderer) excliObject.GetComponent(typeof(Renderer));
		excAnim = (Animation) excliObject.GetComponent(typeof(Animation));
		excSound = (AudioSource) excliObject.GetComponent(typeof(AudioSource));
	
		exclamation.enabled = false;

	}
	

	public void OnBecameVisible()
	{
		exclamation.enabled = true;
		excAnim.Play();
		excSound.Play();
	}

	public void OnBecameInvisible()
	{
		exclamation.enabled = false;
		excAnim.Stop();
		excSound.Stop();
	}
}
