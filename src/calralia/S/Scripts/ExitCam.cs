/*
 * Shows an exit confirmation menu when Escape is released on the menu screen, unless another
 * screen's camera is active. This object's own camera is kept off until the popup opens, and it
 * also serves as the flag that a popup is already showing.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ExitCam : MonoBehaviour
{
	public menuExit menuSure;
	private MenuGUI guiM;
	private Camera storeCam;
	private Camera galeryCam;
	private Camera creditCam;
	public Camera mMissionScreen;

	/// <summary>
	/// Each optional camera is looked up only when its tag exists; if a tag is missing the field
	/// stays null, and Update skips that check.
	/// </summary>
	public virtual void Awake()
	{
		((Camera)GetComponent(typeof(Camera))).enabled = false;
		guiM = (MenuGUI)GameObject.FindGameObjectWithTag("GUI_menu").GetComponent(typeof(MenuGUI));
		var temp = GameObject.FindWithTag("storeCam");
		if (temp) storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
		temp = GameObject.FindWithTag("galeriCam");
		if (temp) galeryCam = (Camera)GameObject.FindWithTag("galeriCam").GetComponent(typeof(Camera));
		temp = GameObject.FindWithTag("creditsWin");
		if (temp) creditCam = (Camera)GameObject.FindWithTag("creditsWin").GetComponent(typeof(Camera));
	}

	public virtual void Update()
	{
		var trueVar = true;
		// While the store, gallery, credits or mission camera is enabled, the Escape key is
		// ignored.
		if (storeCam && storeCam.enabled == trueVar) return;
		if (galeryCam && galeryCam.enabled == trueVar) return;
		if (creditCam && creditCam.enabled == trueVar) return;
		if (mMissionScreen && mMissionScreen.enabled == trueVar) return;
		// Needs this camera disabled, so a second Escape while the popup is open does not start it
		// again.
		if (Input.GetKeyUp(KeyCode.Escape) && (((Camera)GetComponent(typeof(Camera))).enabled == false) && !guiM.inPlayModeExit) StartCoroutine(showPopUp());
	}

	/// <summary>
	/// Turns this camera on first, which blocks Update from reopening the popup. purchase on the
	/// menu runs one frame after the menu object is activated, not in the same frame.
	/// </summary>
	public virtual IEnumerator showPopUp()
	{
		((Camera)GetComponent(typeof(Camera))).enabled = true;
		menuSure.gameObject.SetActiveRecursively(true);
		yield return null;
		this.menuSure.purchase();
	}

	public virtual void Main()
	{
	}
}
