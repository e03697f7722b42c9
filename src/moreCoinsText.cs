/*
 * Sets text1 to the translated not-enough-coins message at start. When an object tagged
 * ScoreGlobalUNL exists, it also records global mode and that object's scoreGlobalUNL component.
 */
using UnityEngine;

[System.Serializable]
public class moreCoinsText : MonoBehaviour {
	public TextMesh text1;
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	
	public void Start () {		
		GameObject globalScore = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalScore){
			isGlobalMode = true;
			globalScoreUNL = globalScore.GetComponent<scoreGlobalUNL>();
		}	
		
		text1.text = GameGlobal.GetInstance().translate.traducir("You don't have enough coins");
	}
}
