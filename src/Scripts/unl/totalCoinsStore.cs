/*
 * Shows the persistent total coin count on this object's UILabel, zero-padded to six digits and
 * refreshed every frame.
 */
using UnityEngine;
 
public class totalCoinsStore : MonoBehaviour
{
	scoreGlobalUNL globalScoreUNL;
	bool isGlobalMode;
	UILabel coinsTotal;
	
	void  Start () {
		GameObject globalScore = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalScore){
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)globalScore.GetComponent(typeof(scoreGlobalUNL));
		}
		coinsTotal = (UILabel)GetComponent(typeof(UILabel));
	}

    void Update() {
        // Without the ScoreGlobalUNL object the label is never written.
        if (isGlobalMode) {
            string value = globalScoreUNL.totalCoins.ToString();
            // Padding goes by string length: 42 becomes "000042", and values of six or more digits
            // are shown unchanged.
            if (value.Length == 1) value = "00000" + value;
            if (value.Length == 2) value = "0000" + value;
            if (value.Length == 3) value = "000" + value;
            if (value.Length == 4) value = "00" + value;
            if (value.Length == 5) value = "0" + value;
            coinsTotal.text = value;
        }
    }

	void  Main () {}
}
