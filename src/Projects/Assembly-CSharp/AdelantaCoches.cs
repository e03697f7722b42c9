/*
 * Spawns active copies of two hidden child templates, CocheA and CocheB, in pairs. The LanzarCoche
 * coroutine adds a pair every three seconds until maxCoches pairs have been made.
 */
using System;

[System.Serializable]
public class AdelantaCoches : UnityEngine.MonoBehaviour
{
	private UnityEngine.Transform coche;
	
	private UnityEngine.GameObject cloneCoche;
	
	private UnityEngine.Transform cocheB;
	
	private UnityEngine.GameObject cloneCocheB;
	
	private bool nextCoche;
	
	private int numCoches;
	
	public int maxCoches;
	
	public AdelantaCoches()
	{
		maxCoches = 7;
	}

	public virtual void Start()
	{
		// The templates are deactivated so that only the clones appear. Instantiate copies their
		// inactive state, which is why each clone is reactivated right after it is created.
		coche = ((UnityEngine.Component)this).transform.Find("CocheA");
		((UnityEngine.Component)coche).gameObject.SetActiveRecursively(false);
		cocheB = ((UnityEngine.Component)this).transform.Find("CocheB");
		((UnityEngine.Component)cocheB).gameObject.SetActiveRecursively(false);
		StartLanzar();
	}

	public virtual void StartLanzar()
	{
		nextCoche = true;
	}

	public virtual System.Collections.IEnumerator LanzarCoche()
	{
		// The loop runs only while nextCoche is true, which StartLanzar sets. With maxCoches 7,
		// the seventh pair sets it false and the loop ends after the final three-second wait. A
		// maxCoches of zero or below is never matched.
		while (nextCoche)
		{
			nextCoche = false;
			cloneCoche = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(((UnityEngine.Component)coche).gameObject, coche.position, coche.rotation));
			cloneCoche.SetActiveRecursively(true);
			cloneCocheB = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(((UnityEngine.Component)cocheB).gameObject, cocheB.position, cocheB.rotation));
			cloneCocheB.SetActiveRecursively(true);
			nextCoche = true;
			numCoches++;
			if (numCoches == maxCoches)
			{
				nextCoche = false;
			}
			yield return new UnityEngine.WaitForSeconds(3);
		}
	}
}
