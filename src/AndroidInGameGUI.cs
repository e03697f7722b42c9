/*
 * Places four assigned GUI transforms for the current screen shape when the object starts. It
 * divides screen height by width. Above 1.501, gui1 to gui4 get fixed local positions and scales.
 * Otherwise their scene layout is left unchanged.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AndroidInGameGUI : MonoBehaviour
{
	public Transform gui1;

	public Transform gui2;

	public Transform gui3;

	public Transform gui4;

	public Transform gui5;

	public Transform gui6;

	public Transform gui7;

	public virtual void Start()
	{
		float aspect = 1.5f;
		float width = Screen.width;
		float height = Screen.height;
		// Example: a 1080 wide, 1920 high screen gives 1.78 and takes the override; 640 wide and
		// 960 high gives 1.5 and keeps the scene layout.
		aspect = height / width;
		if (!(aspect <= 1.501f))
		{
			gui1.localPosition = new Vector3(-0.5057775f, 5.772217f, 1.435135f);
			gui1.localScale = new Vector3(0.1731716f, 0.2441719f, 0.1731716f);
			gui2.localPosition = new Vector3(0.1546613f, 5.91333f, 1.538181f);
			gui2.localScale = new Vector3(0.186f, 0.186f, 0.186f);
			gui3.localPosition = new Vector3(-0.4966244f, 5.844482f, 1.919199f);
			gui3.localScale = new Vector3(0.1321092f, 0.1321092f, 0.1321092f);
			gui4.localPosition = new Vector3(0.457985f, 5.909424f, 1.546318f);
			gui4.localScale = new Vector3(0.09719383f, 0.09719383f, 0.09719383f);
		}
	}
}
