/*
 * Sets numIman on the object tagged ScoreManager, then waits five seconds. It then sets
 * sceneToLoad to 21 and loads ScoresFinalStage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class NewPowerUpmanagerIman : MonoBehaviour
{
	private ScoreManagerGlobal scoreGlobal;

	public NewPowerUpmanagerIman() {}
	public virtual IEnumerator Start()
	{
		float relation = 1.5f;
		var width = Screen.width;
		var height = Screen.height;
		relation = (float) height / (float) width;
		// With a ratio of 1.5 or below, the camera keeps the size it was given in the scene.
		if (!(relation <= 1.501f)) Camera.main.orthographicSize = (float) 19;
		scoreGlobal = (ScoreManagerGlobal) GameObject.FindWithTag("ScoreManager").transform.GetComponent(typeof(ScoreManagerGlobal));
		scoreGlobal.numIman = true;
		yield return new WaitForSeconds((float) 5);
		scoreGlobal.sceneToLoad = 21;
		Application.LoadLevel("ScoresFinalStage");
		yield break;
	}
	public virtual void Main() {}
}
