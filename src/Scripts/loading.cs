/*
 * Keeps a loading animation at normal real-time speed by dividing out the time scale each time the
 * object is enabled.
 */
using UnityEngine;
using System;

[System.Serializable]
public class loading : MonoBehaviour
{
	
	
	/// <summary>
	/// Example: at a time scale of 0.5 the clip speed becomes 2, so the clip still plays at its
	/// authored rate in real time.
	/// </summary>
	public virtual void OnEnable ()
		{
		((Animation)GetComponent(typeof(Animation)))["zapatilla_conductor"].speed=1/Time.timeScale;
		}
		
	
	
	public virtual void Main ()
	{
	
	}
}
