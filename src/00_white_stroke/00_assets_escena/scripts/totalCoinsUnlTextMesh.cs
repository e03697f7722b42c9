/*
 * Copies the totalCoins field of a scoreGlobalUNL component, found once on enable on the object
 * tagged "ScoreGlobalUNL", into this object's TextMesh every frame.
 */
using UnityEngine;
/// <summary>
/// This class is used to Total Coins Unlocked in the End Stages
/// </summary>
[System.Serializable]
public class totalCoinsUnlTextMesh : MonoBehaviour {
    private scoreGlobalUNL globalScoreUNL;
    private bool isGlobalMode;
    private TextMesh coinsTotal;
    public virtual void OnEnable(){
        GameObject scoreManagerUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
        // If no tagged object is found, isGlobalMode keeps its false default and Update leaves the
        // text unchanged.
        if (scoreManagerUNL) {
            isGlobalMode = true;
            globalScoreUNL = (scoreGlobalUNL)scoreManagerUNL.GetComponent(typeof(scoreGlobalUNL));
        }
        coinsTotal = (TextMesh)GetComponent(typeof(TextMesh));
    }
    public virtual void Update(){
        if (isGlobalMode) {
            string allCoins = globalScoreUNL.totalCoins.ToString();
            coinsTotal.text = allCoins;
        }
    }
}
