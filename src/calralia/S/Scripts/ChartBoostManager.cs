/*
 * Keeps this object alive across scene loads and starts the Android Chartboost binding once, when
 * the object first awakes.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ChartBoostManager : MonoBehaviour
{
	public virtual void Awake()
	{
		DontDestroyOnLoad(this);
		Debug.Log("start Chartboost");
		androidCBBinding.init();
	}

	public virtual void dismissInterstitial(string mValue)
	{
	}

	public virtual void Main()
	{
	}
}
