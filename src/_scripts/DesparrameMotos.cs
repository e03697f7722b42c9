/*
 * Spawns vehicles by cloning one of three hidden child templates, A, B or C. Start deactivates the
 * templates. Each LanzarCoche call picks a template at random, instantiates it at that template's
 * position and rotation, activates the clone and waits 1.5 seconds. It repeats until numCoches
 * equals maxCoches.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DesparrameMotos : MonoBehaviour {
	
	public int maxCoches = 7 ;
	private Transform cocheA;
	private GameObject cloneCoche;
	private Transform cocheB;
	private Transform cocheC;
	private bool nextCoche;
	private int numCoches;
	
	// Use this for initialization
	public virtual void Start (){
		
		cocheA = transform.Find("A");
		cocheA.gameObject.SetActiveRecursively(false);
		
		cocheB = transform.Find("B");
		cocheB.gameObject.SetActiveRecursively(false);
		
		cocheC = transform.Find("C");
		cocheC.gameObject.SetActiveRecursively(false);
		
		
		
	}
	
	public virtual void StartLanzar (){
		nextCoche = true;
	}

	public virtual IEnumerator LanzarCoche (){
		nextCoche = true;
		while (nextCoche)
		{
			nextCoche = false;
            float ran = Random.value;
            // Roughly one third each: values below 0.33 give A, from 0.33 to below 0.66 give B,
            // and the rest give C.
            if (ran < 0.33f)
                cloneCoche = (GameObject)Object.Instantiate(cocheA.gameObject, cocheA.position, cocheA.rotation);
            else if (ran < 0.66f)
                cloneCoche = (GameObject)Object.Instantiate(cocheB.gameObject, cocheB.position, cocheB.rotation);
            else
                cloneCoche = (GameObject)Object.Instantiate(cocheC.gameObject, cocheC.position, cocheC.rotation);

										
			// The clone copies the template's inactive state, so it must be switched on here.
			cloneCoche.SetActiveRecursively(true);
			nextCoche = true;
			numCoches = numCoches + 1;
			// numCoches is a field, so this count includes clones made by earlier calls.
			if (numCoches == maxCoches) nextCoche = false;
			
			yield return new WaitForSeconds (1.5f);
		}
	}
}
