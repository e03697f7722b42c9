/*
 * On start, formats today's local date as day/month/year, takes the day part, and logs it both as
 * text and as an integer, for example 07 and 7.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class getDate : MonoBehaviour
{
	public getDate()
	{
	}

	public virtual void Start()
	{
		DateTime now = DateTime.Now;
		string[] date = now.ToString("dd'/'MM'/'yyyy").Split(new char[]{'/'});
		string day = date[0];
		int dayInt = System.Convert.ToInt32(day);
		Debug.Log(day);
		Debug.Log(dayInt);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
