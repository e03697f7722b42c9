/*
 * Serializable pair of text lines, so it can be edited in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class localizeMissions{
	public string line1;
	public string line2;
}
