/*
 * Shop entry that buys store item 2 when tapped and shows a translated title. updateState is
 * launched by Start only when an object tagged ScoreGlobalUNL is found, so without that object the
 * title is never set. doClick sets guiscroll.shouldActive to 0 for the length of
 * storeM.purchase(2) and restores it to 1, so repeated taps during a purchase do nothing.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Shop02Coins : GenericTier
{
    private scoreGlobalUNL globalScoreUNL;

    private bool isGlobalMode;

    public Window guiscroll;

    public StoreManager storeM;

    public TextMesh mTitle;

    public override void Start()
    {
        isGlobalMode = false;
        GameObject gameObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
        if ((bool)gameObject)
        {
            isGlobalMode = true;
            globalScoreUNL = (scoreGlobalUNL)gameObject.GetComponent(typeof(scoreGlobalUNL));
            StartCoroutine(updateState());
        }
    }

    public override void customInit()
    {
        Start();
    }

    public override IEnumerator doClick()
    {
        ((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play();
        Debug.Log("Free Coins");
        if (guiscroll.shouldActive != 0)
        {
            guiscroll.shouldActive = 0;
            // With no StoreManager assigned, the flag is cleared and restored in the same step,
            // and nothing is bought.
            if ((bool)storeM)
            {
                yield return StartCoroutine(storeM.purchase(2));
            }
            guiscroll.shouldActive = 1;
        }
    }

    public override IEnumerator updateState()
    {
        yield return null;
        yield return null;
        // This is set two frames after Start, and the literal label is passed to traducir as its
        // key.
        mTitle.text = GameGlobal.GetInstance().translate.traducir("20000 COINS");
        while (guiscroll.shouldActive == 0)
        {
            yield return null;
        }
    }
}
