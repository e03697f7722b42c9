/*
 * Keeps one of six scene character objects at startup, picked by the selectedCharacter value on a
 * scoreGlobalUNL component found through the "ScoreGlobalUNL" tag. Awake hides all six, then the
 * matching branch detaches the chosen character from its parent, reactivates it and destroys the
 * other five. When no tagged object exists, character01 is kept instead.
 */
using System;
using UnityEngine;
[System.Serializable]
public class selectCharacter : MonoBehaviour
{
	public GameObject character01;
	public GameObject character02;
	public GameObject character03;
	public GameObject character04;
	public GameObject character05;
	public GameObject character06;
	/// <summary>
	/// Read only once, in Awake, to get the selection.
	/// </summary>
	private scoreGlobalUNL globalScoreUNL;
	
	public void Awake ()
	{
		// A null result fails the check below and sends control to the else branch.
		GameObject globalScoreGO = (GameObject)GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
	if (globalScoreGO) {
	globalScoreUNL = (scoreGlobalUNL)globalScoreGO.GetComponent(typeof(scoreGlobalUNL));
	// Values 1 to 6 map to character01 through character06. Any other value, such as 0, matches no
	// branch, so all six stay inactive and none are destroyed.
	int playerChosen = globalScoreUNL.selectedCharacter;
	// Hiding every character first means only the matched branch's activation leaves anything
	// visible.
	character01.SetActiveRecursively(false);
	character02.SetActiveRecursively(false);
	character03.SetActiveRecursively(false);
	character04.SetActiveRecursively(false);
	character05.SetActiveRecursively(false);
	character06.SetActiveRecursively(false);
		if(playerChosen == 1) {
			// Clearing the parent makes the kept character a root object in the scene, so it keeps
			// its place after its siblings are destroyed.
			character01.transform.parent = null;
			character01.SetActiveRecursively(true);
			character02.SetActiveRecursively(false);
			character03.SetActiveRecursively(false);
			character04.SetActiveRecursively(false);
			character05.SetActiveRecursively(false);
			character06.SetActiveRecursively(false);
	// Unity's Destroy takes effect at the end of the frame. Afterwards these fields refer to
	// destroyed objects and must not be used.
	Destroy(character02);
	Destroy(character03);
	Destroy(character04);
	Destroy(character05);
	Destroy(character06);
		}
		if(playerChosen == 2) {
			character02.transform.parent = null;
			character02.SetActiveRecursively(true);
			character01.SetActiveRecursively(false);
			character03.SetActiveRecursively(false);
			character04.SetActiveRecursively(false);
			character05.SetActiveRecursively(false);
			character06.SetActiveRecursively(false);
Destroy(character01);
	Destroy(character03);
	Destroy(character04);
	Destroy(character05);
	Destroy(character06);
		}
		if(playerChosen == 3) {
			character03.transform.parent = null;
			character03.SetActiveRecursively(true);
			character02.SetActiveRecursively(false);
			character01.SetActiveRecursively(false);
			character04.SetActiveRecursively(false);
			character05.SetActiveRecursively(false);
			character06.SetActiveRecursively(false);
	Destroy(character02);
	Destroy(character01);
	Destroy(character04);
	Destroy(character05);
	Destroy(character06);
		}
		if(playerChosen == 4) {
			character04.transform.parent = null;
			character04.SetActiveRecursively(true);
			character02.SetActiveRecursively(false);
			character03.SetActiveRecursively(false);
			character01.SetActiveRecursively(false);
			character05.SetActiveRecursively(false);
			character06.SetActiveRecursively(false);
	Destroy(character02);
	Destroy(character03);
	Destroy(character01);
	Destroy(character05);
	Destroy(character06);
		}
		if(playerChosen == 5) {
			character05.transform.parent = null;
			// This branch hides the others before activating character05, but the end state
			// matches the earlier branches.
			character04.SetActiveRecursively(false);
			character02.SetActiveRecursively(false);
			character03.SetActiveRecursively(false);
			character01.SetActiveRecursively(false);
			character05.SetActiveRecursively(true);
			character06.SetActiveRecursively(false);
	Destroy(character02);
	Destroy(character03);
	Destroy(character01);
	Destroy(character04);
	Destroy(character06);
		}
		if(playerChosen == 6) {
			character06.transform.parent = null;
			character04.SetActiveRecursively(false);
			character02.SetActiveRecursively(false);
			character03.SetActiveRecursively(false);
			character01.SetActiveRecursively(false);
			character05.SetActiveRecursively(false);
			character06.SetActiveRecursively(true);
	Destroy(character02);
	Destroy(character03);
	Destroy(character01);
	Destroy(character04);
	Destroy(character05);
		}
	}
else {
	character02.SetActiveRecursively(false);
	character03.SetActiveRecursively(false);
	character04.SetActiveRecursively(false);
	character05.SetActiveRecursively(false);
	character06.SetActiveRecursively(false);
	// With no global score object, character01 is kept and treated the same as selection 1.
	character01.transform.parent = null;
	character01.SetActiveRecursively(true);
	Destroy(character02);
	Destroy(character03);
	Destroy(character04);
	Destroy(character05);
	Destroy(character06);
}
	}
}
