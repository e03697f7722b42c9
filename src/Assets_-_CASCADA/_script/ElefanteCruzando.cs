/*
 * Releases a fixed set of child MoveElefante scripts one after another at timed intervals. Start
 * finds children named by a two-digit index and caches their MoveElefante components in order,
 * then resets the counter and sets the release flag. LanzarElefante starts each cached mUpdate
 * coroutine in turn, waiting seconds between them, and ends after numObjects.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ElefanteCruzando : MonoBehaviour {
	
	private Transform elefante;
	private Transform cloneElefante;
	private bool nextElefante;
	private int numElefantes;
	public float seconds = 0;
	private bool cruzando;
	
	private AudioSource gritoSound;
	public bool isGritando;
	private MoveElefante[] scripts;
	public int numObjects = 4;
	
	// Use this for initialization
	public virtual void Start (){
		
		int i = 0;
		scripts =  new MoveElefante[numObjects]; 
		for (i = 0;i < numObjects; i++) {
			// i + 1 is padded to two digits, so i = 0 looks up Elefante01 and i = 9 looks up
			// Elefante10.
			elefante = transform.Find("Elefante" + number_zeros(i + 1,2));
			scripts[i] = ( MoveElefante ) elefante.GetComponent(typeof(MoveElefante));
		}
		
		numElefantes = 0;
		StartLanzar();
	}
	
	public virtual void StartLanzar (){
		nextElefante = true;
	}
	public virtual IEnumerator LanzarElefante (){
		// cruzando is set but never cleared here, so only the first call runs the loop.
		if (cruzando == true)
			yield break;
		cruzando = true;
		while (nextElefante)
		{
			nextElefante = false;
			StartCoroutine(scripts[numElefantes].mUpdate());
			nextElefante = true;
			numElefantes = numElefantes + 1;
			if (numElefantes == numObjects) nextElefante = false;
			yield return new WaitForSeconds (seconds);
		}
	}
	
	/// <summary>
	/// Adds zeros to the left of the text form of number until it is at least length characters: 3
	/// with length 2 gives 03, while 123 stays 123.
	/// </summary>
	public virtual string number_zeros ( object number , int  length  ){
		string result = string.Empty + number;
		while (result.Length < length) result = "0" + result;
		return result;
	}
	
}
