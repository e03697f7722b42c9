/*
 * Plays music1 at start. _Start switches to music2 and records it in actualMusic, and resetScene
 * switches back without changing actualMusic.
 */
using UnityEngine;

[System.Serializable]
public class musicUnl : MonoBehaviour {	
	public AudioSource music1;
	public AudioSource music2;
	
	public AudioSource actualMusic;
	
	public void resetScene() {
		music2.Stop();
		music1.Play();
	}
	
	
	public void Start() {
		music1.Play();
	}
	
	public void _Start() {
		music1.Stop();
		music2.Play();
		actualMusic = music2;
	}
}
