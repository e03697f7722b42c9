/*
 * Runs one store entry for the character stored in slot 4 of the shared scoreGlobalUNL object.
 * Start finds the scroll list and score object, localizes the caption, swaps fonts for some
 * languages, then reads ownership from character04 to show either the five-digit price or the
 * owned visuals. clickMePU routes to the confirm menu, the more-coins menu, or, when owned,
 * selects the character and saves. updateState completes a purchase once the scroll focus returns
 * to 0. Update moves this entry to inactive whenever selectedCharacter changes to another value.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BChar04 : ButtonPU
{
    public GameObject buyButton;

    public GameObject cText;

    public GameObject activeGO;

    public GameObject inactiveGO;

    private bool isActive;

    public TextMesh mText;

    public TextMesh mTextMoney;

    /// <summary>
    /// Located by the ScoreGlobalUNL tag in Start. It holds ownership, cost, total coins and the
    /// selected character, and writeToDisk persists it.
    /// </summary>
    private scoreGlobalUNL globalScoreUNL;

    private bool isGlobalMode;

    public GameObject sureMenu;

    public GameObject coinsMenu;

    /// <summary>
    /// Taken from the scrollT-tagged object. Its focus is set to 0 after a selection and is polled
    /// by updateState.
    /// </summary>
    private guiScrollList guiscroll;

    /// <summary>
    /// Nonzero once owned. It starts as character04 from the score object and becomes 1 when the
    /// confirm menu answers yes.
    /// </summary>
    private int comprado;

    public BChar04()
    {
    }

    /// <summary>
    /// On first activation this runs before Start, while comprado is still 0, so both state visuals
    /// are hidden. Later enables with the entry owned show activeGO, and Update corrects that on
    /// the next frame if another character is selected.
    /// </summary>
    public override void OnEnable()
    {
        if (this.comprado != 0)
        {
            this.buyButton.SetActiveRecursively(false);
            this.mTextMoney.gameObject.SetActiveRecursively(false);
            this.cText.SetActiveRecursively(false);
            this.inactiveGO.SetActiveRecursively(false);
            this.activeGO.SetActiveRecursively(true);
        }
        else
        {
            this.inactiveGO.SetActiveRecursively(false);
            this.activeGO.SetActiveRecursively(false);
        }
    }

    protected override void Start()
    {
        var obj = GameObject.FindWithTag("scrollT");
        this.guiscroll = (guiScrollList)obj.GetComponent(typeof(guiScrollList));
        this.isGlobalMode = false;
        GameObject gameObject =
            GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
        // Unity's bool cast is false when no object has the tag. In that case the Chinese,
        // Japanese and Korean-block font work below this check is skipped, and Russian is not
        // affected.
        if ((bool) gameObject)
        {
            this.isGlobalMode = true;
            var component = gameObject.GetComponent(typeof(scoreGlobalUNL));
            this.globalScoreUNL = (scoreGlobalUNL)component;
            // The Chinese branch also scales characterSize to 0.8, as the Japanese branch does.
            // The CJK font comes from the storeUnlimited component on the storeCam-tagged object.
            if (PlayerPrefs.GetString("language") == "zh-Hant" ||
                PlayerPrefs.GetString("language") == "zh-Hans" ||
                Application.systemLanguage == SystemLanguage.Chinese)
            {
                Shader shader =
                    Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
                var obj2 = GameObject.FindWithTag("storeCam");
                Component component2 =
                    obj2.GetComponent(typeof(storeUnlimited));
                Font CKJFont2 = ((storeUnlimited)component2).CKJFont;
                this.mText.font = CKJFont2;
                this.mText.characterSize = 0.8f;
                // The renderer gets the font's own material so that TextMesh samples the new glyph
                // texture. The shader and a white _Color are then applied to it.
                this.mText.transform.renderer.material =
                    CKJFont2.material;
                this.mText.transform.renderer.material.shader = shader;
                this.mText.transform.renderer.material.SetColor("_Color",
                    Color.white);
            }

            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                Shader shader3 =
                    Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
                var obj3 = GameObject.FindWithTag("storeCam");
                Component component3 =
                    obj3.GetComponent(typeof(storeUnlimited));
                Font CKJFont3 = ((storeUnlimited)component3).CKJFont;
                this.mText.font = CKJFont3;
                this.mText.characterSize = 0.8f;
                this.mText.transform.renderer.material =
                    CKJFont3.material;
                this.mText.transform.renderer.material.shader = shader3;
                this.mText.transform.renderer.material.SetColor("_Color",
                    Color.white);
            }

            // Korean and Russian keep the default character size but still take the CJK font and
            // material.
            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                Shader shader4 =
                    Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
                var obj4 = GameObject.FindWithTag("storeCam");
                Component component4 =
                    obj4.GetComponent(typeof(storeUnlimited));
                Font CKJFont4 = ((storeUnlimited)component4).CKJFont;
                this.mText.font = CKJFont4;
                this.mText.transform.renderer.material =
                    CKJFont4.material;
                this.mText.transform.renderer.material.shader = shader4;
                this.mText.transform.renderer.material.SetColor("_Color",
                    Color.white);
            }

            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                Shader shader5 =
                    Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
                var obj5 = GameObject.FindWithTag("storeCam");
                Component component5 =
                    obj5.GetComponent(typeof(storeUnlimited));
                Font CKJFont5 = ((storeUnlimited)component5).CKJFont;
                this.mText.font = CKJFont5;
                this.mText.transform.renderer.material =
                    CKJFont5.material;
                this.mText.transform.renderer.material.shader = shader5;
                this.mText.transform.renderer.material.SetColor("_Color",
                    Color.white);
            }
        }

        // This default matches the English text. Each later check overwrites the caption, and the
        // last match wins. For example, saved language zh-Hant on a Chinese system passes three
        // Chinese checks, and all three write the same text.
        this.mText.text = "YCELL\nLemon ice-cream seal";
        if (Application.systemLanguage == SystemLanguage.English)
        {
            this.mText.text = "YCELL\nLemon ice-cream seal";
        }

        if (Application.systemLanguage == SystemLanguage.French)
        {
            this.mText.text = "YCELL\nPhoque glace au citron";
        }

        if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            this.mText.text = "YCELL\nFoca helado de limón";
        }

        if (Application.systemLanguage == SystemLanguage.German)
        {
            this.mText.text = "YCELL\nZitroneneis-Seehund";
        }

        if (Application.systemLanguage == SystemLanguage.Italian)
        {
            this.mText.text = "YCELL\nFoca gelato al limone";
        }

        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            this.mText.text = "이셀\n레몬 아이스크림 바다표범";
        }

        if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            this.mText.text = RuntimeServices.op_Addition(
                RuntimeServices.op_Addition("YCELL", "\n"), "柠檬冰淇淋海豹");
        }

        if (PlayerPrefs.GetString("language") == "zh-Hant")
        {
            this.mText.text = RuntimeServices.op_Addition(
                RuntimeServices.op_Addition("YCELL", "\n"), "柠檬冰淇淋海豹");
        }

        if (PlayerPrefs.GetString("language") == "zh-Hans")
        {
            this.mText.text = RuntimeServices.op_Addition(
                RuntimeServices.op_Addition("YCELL", "\n"), "柠檬冰淇淋海豹");
        }

        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            this.mText.text = "ИЦЕЛ \nтюлень лимонного цвета";
        }

        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            this.mText.text = "YCELL\nFoca sorvete de limão";
        }

        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            this.mText.text = "YCELL\nレモンアイスクリームのアザラシ";
        }

        // The ownership flag can only be read after the score object was found above, which is why
        // OnEnable cannot decide this on first enable.
        this.comprado = this.globalScoreUNL.character04;
        if (this.comprado != 0)
        {
            this.buyButton.SetActiveRecursively(false);
            this.mTextMoney.gameObject.SetActiveRecursively(false);
            this.cText.SetActiveRecursively(false);
            if (this.globalScoreUNL.selectedCharacter == 4)
            {
                this.inactiveGO.SetActiveRecursively(false);
                this.activeGO.SetActiveRecursively(true);
                this.isActive = true;
            }
            else
            {
                this.inactiveGO.SetActiveRecursively(true);
                this.activeGO.SetActiveRecursively(false);
                this.isActive = false;
            }
        }
        else
        {
            this.inactiveGO.SetActiveRecursively(false);
            this.activeGO.SetActiveRecursively(false);
            // The price is padded to five digits by the checks below. For example, a cost of 75
            // gives "75", which has length 2, and becomes "00075". Once a check matches the length
            // becomes 5, so none of the later checks apply.
            string text = this.globalScoreUNL.character04Cost.ToString();
            if (text.Length == 1)
            {
                text = "0000" + text;
            }

            if (text.Length == 2)
            {
                text = "000" + text;
            }

            if (text.Length == 3)
            {
                text = "00" + text;
            }

            if (text.Length == 4)
            {
                text = "0" + text;
            }

            this.mTextMoney.text = text;
        }
    }

    public override void clickMePU()
    {
        // Not owned: the cost is compared with totalCoins, and equal amounts pass.
        if (this.comprado == 0)
        {
            int cost;
            cost = default(int);
            cost = this.globalScoreUNL.character04Cost;
            if (this.globalScoreUNL.totalCoins >= cost)
            {
                this.sureMenu.SetActiveRecursively(true);
                var menuSure = (menuSure)this.sureMenu.GetComponent(typeof(menuSure));
                if ((bool) menuSure)
                {
                    // The menuSure component receives the character flag and the cost before its
                    // purchase coroutine starts.
                    menuSure.character04 = true;
                    menuSure.cost = cost;
                    base.StartCoroutine(menuSure.purchase());
                    // updateState polls focus and then reads the menu's yesNo, so the result is
                    // applied only after the menu sequence ends.
                    base.StartCoroutine(this.updateState());
                }
            }
            else
            {
                this.coinsMenu.SetActiveRecursively(true);
                var menuCoins = (menuCoins)this.coinsMenu.GetComponent(typeof(menuCoins));
                if ((bool) menuCoins)
                {
                    menuCoins.moreCoins();
                }
            }
        }
        else
        {
            // Owned but not selected: this becomes the selected character and is saved. Other
            // entries react in their own Update.
            if (this.globalScoreUNL.selectedCharacter != 4)
            {
                this.buyButton.SetActiveRecursively(false);
                this.mTextMoney.gameObject.SetActiveRecursively(false);
                this.cText.SetActiveRecursively(false);
                this.globalScoreUNL.selectedCharacter = 4;
                this.activeGO.SetActiveRecursively(true);
                this.isActive = true;
                this.inactiveGO.SetActiveRecursively(false);
                this.globalScoreUNL.writeToDisk();
                this.guiscroll.focus = 0;
            }

            this.guiscroll.focus = 0;
        }
    }

    /// <summary>
    /// Two frames are skipped, then the loop waits while guiscroll.focus is nonzero. If the menu's
    /// yesNo is false, comprado stays 0 and nothing changes. Otherwise the entry is marked owned,
    /// selected and saved.
    /// </summary>
    public override IEnumerator updateState()
    {
        yield return null;
        yield return null;
        while (this.guiscroll.focus != 0)
        {
            yield return null;
        }

        var menu = (menuSure)this.sureMenu.GetComponent(typeof(menuSure));
        if (menu.yesNo)
        {
            this.comprado = 1;
        }

        if (this.comprado != 0)
        {
            this.buyButton.SetActiveRecursively(false);
            this.mTextMoney.gameObject.SetActiveRecursively(false);
            this.cText.SetActiveRecursively(false);
            this.inactiveGO.SetActiveRecursively(false);
            this.globalScoreUNL.selectedCharacter = 4;
            this.activeGO.SetActiveRecursively(true);
            this.isActive = true;
            this.globalScoreUNL.writeToDisk();
        }
    }

    /// <summary>
    /// Runs every frame but only switches an owned entry to inactive. Owned entries that are still
    /// selected are left alone.
    /// </summary>
    public override void Update()
    {
        if (this.comprado != 0)
        {
            if (this.globalScoreUNL.selectedCharacter != 4)
            {
                this.inactiveGO.SetActiveRecursively(true);
                this.activeGO.SetActiveRecursively(false);
                this.isActive = false;
            }
        }
    }
}
