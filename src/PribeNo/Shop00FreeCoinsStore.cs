/*
 * Shows a free-coins tile: Start finds the ScoreGlobalUNL object and starts updateState, which
 * sets the translated title after two frames and then only waits on guiscroll.shouldActive.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Shop00FreeCoinsStore : GenericTier {
		
	scoreGlobalUNL globalScoreUNL ;
	bool isGlobalMode;

	public TextMesh mTitle;

	public Window guiscroll;
    

    public override void Start () {
		
		isGlobalMode = false;
		
		if(GameObject.FindGameObjectWithTag("ScoreGlobalUNL")){
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)GameObject.FindGameObjectWithTag("ScoreGlobalUNL").GetComponent(typeof(scoreGlobalUNL));
			StartCoroutine(updateState());
		}		
		
	}
    public override void customInit()
    {
        Start();
    }

    /// <summary>
    /// Only plays the click sound and logs; no coins are granted and no menu is opened here.
    /// </summary>
    public override IEnumerator doClick () {
		
		((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play();
		Debug.Log("Free Coins");
		
		return new object[0].GetEnumerator();
	}

    public override IEnumerator updateState () {
		yield return null;
        yield return null;
		mTitle.text =  GameGlobal.GetInstance().translate.traducir("FREE COINS");
		
		while(guiscroll.shouldActive == 0 ){
			 yield return null;
		}
    }

}
