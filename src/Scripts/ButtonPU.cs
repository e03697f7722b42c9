/*
 * Base class for store power-up buttons with empty virtual hooks. The default updateState ends at
 * once, and subclasses override clickMePU and the rest as they need.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class ButtonPU : MonoBehaviour
{
	protected virtual void Start()
	{
		
	}
	
	protected virtual void CustomStart ()
	{
	
	}
	
	public virtual void clickMePU()
	{
	
	}
	
	public virtual void OnEnable() { }
	public virtual void Update() { }
	public virtual IEnumerator updateState() { yield break; }
	public virtual void purchase() { }
	
	public virtual void Main ()
	{
	}
}
