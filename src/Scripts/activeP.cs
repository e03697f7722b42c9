/*
 * Highlights a tab when its object is enabled. Two frames later it moves the activePest transform
 * 2 units down the z axis and slides that tab's BPestana list 200 units to the left. On disable it
 * restores the activePest reference captured in Start, but not the positions.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class activeP : MonoBehaviour
{
	public Transform activePest;
	private Transform oldActivePest;

	public virtual void Start ()
	{
	oldActivePest = activePest;
	}

	
	public virtual void OnEnable ()
		{
			StartCoroutine(cStart());
			
		}

	public virtual void OnDisable ()
		{
		activePest = oldActivePest;
		
		}
		
	
	public virtual IEnumerator  cStart ()
	{
		

	yield return null;
	yield return null;
	Vector3 pestPos									=	  activePest.position;
	// Example: a tab at z 5 ends at z 3, and a list at x 300 ends at x 100.
	pestPos.z										=	  activePest.position.z - 2;
	activePest.position								= pestPos;
	Vector3 listaPos								=	  ((BPestana)activePest.GetComponent(typeof(BPestana))).mLista.position;
	listaPos.x										=	  listaPos.x - 200;
	((BPestana)activePest.GetComponent(typeof(BPestana))).mLista.position					=	  listaPos;

	}
	
	public virtual void Main ()
	{
	
	}
}
