/*
 * Keeps four rock objects hidden from Start until active is called, which shows all four.
 */
using System;

[Serializable]
public class HalfPipeManager : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform  roca1;

	public UnityEngine.Transform  roca2;

	public UnityEngine.Transform  roca3;

	public UnityEngine.Transform  roca4;

	public virtual void  Start()
	{
		((UnityEngine.Component) roca1).gameObject.active = false;
		((UnityEngine.Component) roca2).gameObject.active = false;
		((UnityEngine.Component) roca3).gameObject.active = false;
		((UnityEngine.Component) roca4).gameObject.active = false;
	}

	/// <summary>
	/// If this is called before this component's Start has run, Start hides the rocks again
	/// afterwards.
	/// </summary>
	public virtual void  active()
	{
		((UnityEngine.Component) roca1).gameObject.active = true;
		((UnityEngine.Component) roca2).gameObject.active = true;
		((UnityEngine.Component) roca3).gameObject.active = true;
		((UnityEngine.Component) roca4).gameObject.active = true;
	}

	public virtual void  Main()
	{
	}
}
