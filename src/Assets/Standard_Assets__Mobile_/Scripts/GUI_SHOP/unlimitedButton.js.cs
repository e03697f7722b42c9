/*
 * An empty behaviour: its only method, Main, does nothing.
 */
using System;

[Serializable]
public class unlimitedButton : UnityEngine.MonoBehaviour
{
	public virtual void  Main()
	{ }
}
