/*
 * Empty behaviour: its Start and Main have no body, so attaching it changes nothing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ky : MonoBehaviour
{
	public ky() {}
	public virtual void Start() {}
	public virtual void Main() {}
}
