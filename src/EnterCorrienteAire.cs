/*
 * Gives corriente to the FoxfRunner that Start finds by the FoxTag tag whenever an object on layer
 * 8 enters this trigger. It also plays three assigned audio sources for five seconds.
 */
using UnityEngine;
using System.Collections;

public class EnterCorrienteAire : MonoBehaviour {
    
    public float    corriente = 1;
    private FoxfRunner     foxRunner;
    public AudioSource audio1;
	public AudioSource audio2;
	public AudioSource audio3;
    
    // Use this for initialization
	public void Start () {
		foxRunner       = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;	
	}
    
	/// <summary>
	/// Unity runs a trigger message that returns IEnumerator as a coroutine, which is what lets it
	/// wait.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider other){
		if (other.gameObject.layer == 8  ){
			foxRunner.enterCorriente(corriente);
			

			audio1.Play();
			audio2.Play();
			audio3.Play();
			// The wait is in scaled game time. All three sources are stopped after five seconds,
			// whatever their clip lengths.
			yield return new WaitForSeconds(5);
			audio1.Stop();
			audio2.Stop();
			audio3.Stop();
		}
	}
    
}
