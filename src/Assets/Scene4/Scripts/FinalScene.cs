/*
 * On start, enlarges the main camera's orthographic size when the screen is over 1.5 times taller
 * than wide, plays the jingle-tagged sound, then loads Creditos3 after 15 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FinalScene : MonoBehaviour
{
	private AudioSource jingleSound;
	public virtual IEnumerator Start ()
	{
		float relation = 1.5f;
		float width = Screen.width;
		float height = Screen.height;
		
		relation = height/width;
		
		if(!(relation <= (1.501f)))
			Camera.main.orthographicSize = 19;
		
		
		jingleSound=(AudioSource)GameObject.FindWithTag("jingle").GetComponent(typeof(AudioSource));	
		jingleSound.Play();
		yield return new WaitForSeconds(15);
		Application.LoadLevel("Creditos3");
	}
	
	public virtual void Main ()
	{
	}
}
