/*
 * On start, plays music through the ScoreManager object when one exists, then loads the
 * selectMundoUNL scene asynchronously.
 */
using UnityEngine;

public class toSelectMudnoUNL : MonoBehaviour
{
	GameObject scoreGO;
	ScoreManagerGlobal scoreGlobal;
	
	void  Start () {
		scoreGlobalUNL globalScoreUNL = null;
		GameObject globalScore = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalScore)
			globalScoreUNL = (scoreGlobalUNL)globalScore.GetComponent(typeof(scoreGlobalUNL));

		scoreGO = GameObject.FindWithTag("ScoreManager");
		if(scoreGO){
			scoreGlobal =(ScoreManagerGlobal)scoreGO.GetComponent(typeof(ScoreManagerGlobal));
			scoreGlobal.playMusic();
		}
		
		// The load starts whether or not either tagged object was found.
		Application.LoadLevelAsync ("selectMundoUNL");
	}

  void  Main () {}
}
