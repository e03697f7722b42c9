/*
 * Records the object's world position in Start and restores it whenever the object is disabled,
 * undoing any moves made while it was active.
 */
using UnityEngine;
using System;
[System.Serializable]
public class resetListaPos : MonoBehaviour
{
	Vector3		firstPosition;

	public virtual void Start ()
	{
	
		firstPosition=transform.position;
	}
	
	public virtual void OnDisable ()
	{
		transform.position=firstPosition;
		
	}
	
	public virtual void Main ()
	{
	
	}
}
