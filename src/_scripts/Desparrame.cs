/*
 * Pools maxTroncos inactive copies of the child Tronco and activates them one by one. Start hides
 * the template, instantiates the copies at its position and rotation, and sets the release flag.
 * LanzarTronco activates the next copy every three seconds and stops once numTroncos reaches
 * maxTroncos.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Desparrame : MonoBehaviour {
	
	public int maxTroncos = 7 ;
	private Transform tronco;
	private GameObject cloneTronco;
	private GameObject[] troncos;
	private bool nextTronco;
	private int numTroncos;
	
	// Use this for initialization
	public virtual void Start (){
		
		tronco = transform.Find("Tronco");
		// Deactivated first so every copy made below starts inactive too.
		tronco.gameObject.SetActiveRecursively(false);
		
		troncos = new GameObject[maxTroncos];
		for (int i = 0; i < maxTroncos; i++) {
			troncos[i] = (GameObject) Object.Instantiate(tronco.gameObject,tronco.position,tronco.rotation);
			troncos[i].SetActiveRecursively(false);
		}
		
		StartLanzar();
	}
	
	public virtual void StartLanzar (){
		nextTronco = true;
	}

	public virtual IEnumerator LanzarTronco (){
		
		while (nextTronco)
		{
			nextTronco = false;
			cloneTronco = troncos[numTroncos];
			cloneTronco.SetActiveRecursively(true);
			
			nextTronco = true;
			numTroncos = numTroncos + 1;
			if (numTroncos == maxTroncos) nextTronco = false;
			
			yield return new WaitForSeconds (3);
		}
	}
}
