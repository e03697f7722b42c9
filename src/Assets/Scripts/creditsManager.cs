/*
 * Waits three seconds, plays anim1, anim2 and anim3 one after another, then loads
 * "Principal-android" one second after the last one ends.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic; 
[System.Serializable] 
public  class creditsManager  : MonoBehaviour
{
	public	Animation  anim1;
	public	Animation  anim2;
	public	Animation  anim3;

	public IEnumerator Start ()
	{
		// WrapMode.Once makes isPlaying turn false when a clip ends, which the wait loops below
		// depend on.
		anim1.wrapMode = WrapMode.Once;
		anim2.wrapMode = WrapMode.Once;
		anim3.wrapMode = WrapMode.Once;
		yield return new WaitForSeconds(3);
		anim1.Play();
		while (anim1.isPlaying)
		{
			yield return null;
		}
		anim2.Play();
		while (anim2.isPlaying)
		{
			yield return null;
		}
		anim3.Play();
		while (anim3.isPlaying)
		{
			yield return null;
		}
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Principal-android");
	}

	public virtual  void Main (  )
	{
	}

}
