using UnityEngine;
using System;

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
	
	public virtual void Main ()
	{
	}
}
