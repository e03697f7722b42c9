/*
 * Shop entry for store item 5, which switches between a buy display and an owned display based on
 * scoreGlobalUNL.doubleCoin. Start caches that component only when an object tagged ScoreGlobalUNL
 * exists, and then launches updateState. After two frames, updateState sets the title, and once
 * guiscroll.shouldActive is nonzero it applies the display once. Update applies the same display
 * every frame. doClick starts storeM.purchase(5) only while doubleCoin is not 2, holding
 * shouldActive at 0 for the duration.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Shop05GoldenBike : GenericTier
{
    private scoreGlobalUNL globalScoreUNL;

    private bool isGlobalMode;

    public Window guiscroll;

    public StoreManager storeM;

    public GameObject buyObject;

    public GameObject haveObject;

    public TextMesh price;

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
        // A doubleCoin value of 2 marks the item as owned, so a tap then does nothing, not even
        // the click sound.
        if (globalScoreUNL.doubleCoin != 2)
        {
            ((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play();
            Debug.Log("Free Coins");
            if (guiscroll.shouldActive != 0)
            {
                guiscroll.shouldActive = 0;
                if ((bool)storeM)
                {
                    yield return StartCoroutine(storeM.purchase(5));
                }
                guiscroll.shouldActive = 1;
            }
        }
    }

    public override IEnumerator updateState()
    {
        yield return null;
        yield return null;
        mTitle.text = GameGlobal.GetInstance().translate.traducir("GOLDEN BIKE\nUse the Golden Bike and\ndouble your coins!");
        while (guiscroll.shouldActive == 0)
        {
            yield return null;
        }
        // A value of 2 means owned, which shows haveObject, hides buyObject and blanks the price.
        if (globalScoreUNL.doubleCoin == 2)
        {
            buyObject.SetActiveRecursively(false);
            haveObject.SetActiveRecursively(true);
            price.text = string.Empty;
        }
        else
        {
            // When the item is not available, buyObject keeps whatever active state it already
            // had.
            if (storeM.avalible05)
            {
                buyObject.SetActiveRecursively(true);
            }
            haveObject.SetActiveRecursively(false);
        }
    }

    public override void Update()
    {
        // globalScoreUNL stays null when Start found no tagged object, and this early return keeps
        // the per-frame check from reading it.
        if (globalScoreUNL == null)
        {
            return;
        }
        if (globalScoreUNL.doubleCoin == 2)
        {
            buyObject.SetActiveRecursively(false);
            haveObject.SetActiveRecursively(true);
            price.text = string.Empty;
        }
        else
        {
            if (storeM.avalible05)
            {
                buyObject.SetActiveRecursively(true);
            }
            haveObject.SetActiveRecursively(false);
        }
    }
}
