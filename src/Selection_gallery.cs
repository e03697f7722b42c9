/*
 * Shows exactly one of five character models: the committed character on enable, or the previewed
 * one when _Update is called by the gallery.
 */
using UnityEngine;

[System.Serializable]
public class pjSelection_gallery : MonoBehaviour{
	
	public GameObject char01_nico;
	public GameObject char02_rufus;
	public GameObject char03_eudes;
	public GameObject char04_alceste;
	public GameObject char05_luisete;
	/// <summary>
	/// Character number 1 to 5. Any other value leaves every model hidden.
	/// </summary>
	private int numChar = 1;
	
	scoreGlobalUNL globalScoreUNL;
	
	public virtual void  OnEnable (){
		
		// Without the ScoreGlobalUNL object it falls back to character 1, but globalScoreUNL stays
		// null.
		GameObject go = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(go){
			globalScoreUNL = go.GetComponent(typeof(scoreGlobalUNL)) as scoreGlobalUNL;
			numChar = globalScoreUNL.selectedCharacter;
		} else
			numChar = 1;
		
		
		char01_nico.SetActiveRecursively(false);
		char02_rufus.SetActiveRecursively(false);
		char03_eudes.SetActiveRecursively(false);
		char04_alceste.SetActiveRecursively(false);
		char05_luisete.SetActiveRecursively(false);
		
		if(numChar == 1)
			char01_nico.SetActiveRecursively(true);
		
		if(numChar == 2)
			char02_rufus.SetActiveRecursively(true);

		if(numChar == 3)
			char03_eudes.SetActiveRecursively(true);
		
		if(numChar == 4)
			char04_alceste.SetActiveRecursively(true);
		
		if(numChar == 5)
			char05_luisete.SetActiveRecursively(true);
		
		
	}
	
	/// <summary>
	/// Reads the previewed value, so OnEnable must have found globalScoreUNL first.
	/// </summary>
	public virtual void  _Update (){
		
		numChar = globalScoreUNL.want_selectedCharacter;
		
		// Hides every model before showing the chosen one.
		char01_nico.SetActiveRecursively(false);
		char02_rufus.SetActiveRecursively(false);
		char03_eudes.SetActiveRecursively(false);
		char04_alceste.SetActiveRecursively(false);
		char05_luisete.SetActiveRecursively(false);
		
		if(numChar == 1)
			char01_nico.SetActiveRecursively(true);
		
		if(numChar == 2)
			char02_rufus.SetActiveRecursively(true);

		if(numChar == 3)
			char03_eudes.SetActiveRecursively(true);
		
		if(numChar == 4)
			char04_alceste.SetActiveRecursively(true);
		
		if(numChar == 5)
			char05_luisete.SetActiveRecursively(true);
		
		
	}
}
