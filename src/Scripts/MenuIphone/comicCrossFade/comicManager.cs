/*
 * Shows a comic screen that resizes the camera for tall screens. After 15 s it shows loading and a
 * second later loads scene index 1; a click skips there at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class comicManager : MonoBehaviour
{
	public GameObject loading;

	// methods

	public IEnumerator Start ()
	{
		loading.SetActiveRecursively(false);
		
		float relation = 1.5f;
		float width = Screen.width;
		float height = Screen.height;
		relation = height/width;
		// For example, 1920/1080 = 1.78 exceeds 1.501, so the size changes, while 3:2 keeps the
		// default.
		if(relation>1.501f)	camera.orthographicSize = 11.43f;
		
		yield return new WaitForSeconds(15);
		loading.SetActiveRecursively(true);
		yield return new WaitForSeconds(1);
		Application.LoadLevelAsync(1);
	}

	public void Update ()
	{
		if(Input.GetMouseButtonUp(0)){
			loading.SetActiveRecursively(true);
			Application.LoadLevelAsync(1);
		}
	}
}
