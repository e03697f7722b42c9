/*
 * Drives a shop button for the shield power-up. Start finds the scroll list and the shared score
 * object by tag, picks a font for some system languages, and fills three text meshes: a localized
 * description, the shield price and the number of shields owned. clickMePU compares the coin total
 * with the price. It then opens either the confirmation menu, handing it the cost and starting its
 * purchase coroutine, or the coins menu. updateState rereads the owned count once the scroll
 * list's focus is back at 0; it runs on every enable and after each confirmation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BEscudo : ButtonPU 
{
   /// <summary>
   /// mText holds the description, mTextMoney the five-digit price and haveText the two-digit owned
   /// count.
   /// </summary>
   public TextMesh mText;
   public TextMesh mTextMoney;
   public TextMesh haveText;   
   private scoreGlobalUNL    globalScoreUNL;
   private bool              isGlobalMode;
   
   /// <summary>
   /// Enabled by clickMePU when the coins cover the price; coinsMenu is enabled otherwise.
   /// </summary>
   public GameObject sureMenu;
   public GameObject coinsMenu;
   
   /// <summary>
   /// Read by updateState, which waits until its focus is 0 before refreshing the count.
   /// </summary>
   private guiScrollList guiscroll;

   public override void OnEnable()
   {
       // Unity calls OnEnable before Start, so the frame yields in updateState let Start assign
       // guiscroll and globalScoreUNL before they are read; each later enable refreshes the owned
       // count again.
       StartCoroutine(updateState());
   }

   protected override void Start () 
   {
      var scrollT = GameObject.FindWithTag( "scrollT" );
      guiscroll = (guiScrollList)scrollT.GetComponent( typeof(guiScrollList) );
      
      isGlobalMode = false;
      var globalScoreUNL_GO = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
      
      if( globalScoreUNL_GO )
      {
         isGlobalMode  = true;
         globalScoreUNL = (scoreGlobalUNL)globalScoreUNL_GO.GetComponent( typeof(scoreGlobalUNL) );
         
          // A Chinese choice saved under the PlayerPrefs key "language" switches the font even
          // when the system language is not Chinese.
          if( PlayerPrefs.GetString("language") == "zh-Hant"
              ||    PlayerPrefs.GetString("language") == "zh-Hans"
              ||    Application.systemLanguage == SystemLanguage.Chinese 
              )
          {
             var shader      = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
             // The Chinese, Japanese, Korean and Russian branches all take the same CKJFont from
             // the storeUnlimited component on the "storeCam" object, then swap the material's
             // shader and tint it white.
             var store    = GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited)) as storeUnlimited;
             var Font2   = store.CKJFont;
             
             mText.font                   = Font2;
             mText.transform.renderer.material = Font2.material;
             mText.transform.renderer.material.shader = shader;
             mText.transform.renderer.material.SetColor("_Color", Color.white);
          }
           
          if( Application.systemLanguage == SystemLanguage.Japanese )
          {
             var shader   = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
             var store = GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited)) as storeUnlimited;
             var Font3   = store.CKJFont;
             
             mText.font = Font3;
             mText.transform.renderer.material =  Font3.material;
             mText.transform.renderer.material.shader = shader;
             mText.transform.renderer.material.SetColor("_Color", Color.white);
          }
      }  
      
      // The Korean and Russian branches sit outside the check for the score object, so they run
      // whether or not that object was found.
      if( Application.systemLanguage == SystemLanguage.Korean )
      {
         var shader2  = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
         var store2   = GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited)) as storeUnlimited;
         var Font4    = store2.CKJFont;
         
         mText.font = Font4;
         mText.transform.renderer.material =  Font4.material;
         mText.transform.renderer.material.shader = shader2;
         mText.transform.renderer.material.SetColor("_Color", Color.white);
      }    
      
      if( Application.systemLanguage == SystemLanguage.Russian )
      {
         var shader3     = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
         var store3      = GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited)) as storeUnlimited;
         var Font5       = store3.CKJFont;
         
         mText.font = Font5;
         // Only the Russian branch also shrinks the glyphs, to a character size of 0.8.
         mText.characterSize = 0.8f;
         mText.transform.renderer.material =  Font5.material;
         mText.transform.renderer.material.shader = shader3;
         mText.transform.renderer.material.SetColor("_Color", Color.white);
      }    
      
      
      //======================================================
      mText.text = "SHIELD\nProtects you from enemies";
      // English is set first as the default, and each later match overwrites it, so the last true
      // line wins. For example, a Japanese system with PlayerPrefs "language" set to "zh-Hans"
      // ends on the Japanese text.
      if( Application.systemLanguage == SystemLanguage.English )mText.text = "SHIELD\nProtects you from enemies";
      if( Application.systemLanguage == SystemLanguage.French ) mText.text = "BOUCLIER\nTe protège de tes ennemis";
      if( Application.systemLanguage == SystemLanguage.Spanish )mText.text = "ESCUDO\nProtégete de los enemigos";
      if( Application.systemLanguage == SystemLanguage.German ) mText.text = "SCHILD\nSchützt dich vor deinen Feinden.";
      if( Application.systemLanguage == SystemLanguage.Italian ) mText.text = "SCUDO\nTi protegge dai nemici";
      if( Application.systemLanguage == SystemLanguage.Korean )  mText.text = "방패\n적으로부터 \n자신을 보호합니다";
      if( Application.systemLanguage == SystemLanguage.Chinese ) mText.text = "防护罩" + "\n" + "帮你抵挡敌人的攻击";
      
      if( PlayerPrefs.GetString("language") == "zh-Hant" ) mText.text = "防护罩" + "\n" + "帮你抵挡敌人的攻击";
      if( PlayerPrefs.GetString("language") == "zh-Hans" ) mText.text = "防护罩" + "\n" + "帮你抵挡敌人的攻击";

      if( Application.systemLanguage == SystemLanguage.Russian ) mText.text = "ЩИТ\nЗащита от врагов";     
      if( Application.systemLanguage == SystemLanguage.Portuguese ) mText.text = "ESCUDO\nProtege você dos inimigos";
      if( Application.systemLanguage == SystemLanguage.Japanese )  mText.text = "シールド\n敵から身を守ります";
      //-----------------------------
      var costFont = globalScoreUNL.single04Cost.ToString();
      // Left-pads the price to five digits. A cost of 250 has length 3 and becomes "00250", so the
      // length-4 check after it no longer matches. Costs of five or more digits are left as they
      // are.
      if( costFont.Length == 1 ) costFont = "0000" + costFont;
      if( costFont.Length == 2 ) costFont = "000" + costFont;
      if( costFont.Length == 3 ) costFont = "00" + costFont;
      if( costFont.Length == 4 ) costFont = "0" + costFont;
      mTextMoney.text = costFont;
      //-----------------------------
      var numEscudo = globalScoreUNL.numEscudoPU;
      var mText3    = numEscudo.ToString();
      // Pads the owned count to two digits: 7 becomes "07", while 12 or 100 stay unchanged.
      if( mText3.Length == 1 ) mText3 = "0" + mText3;
      haveText.text = mText3;
   }
   //==========================================   
   public override void clickMePU()
   {
      // Uses single04Cost, the same price Start shows. Coins equal to the price are enough, so 300
      // coins buy a 300-coin shield.
      var cost = new int();
      cost = globalScoreUNL.single04Cost;
      if( globalScoreUNL.totalCoins >= cost )
      {
         sureMenu.SetActiveRecursively(true);
         var menuSure         = sureMenu.GetComponent( typeof(menuSure) ) as menuSure;
         
         if( menuSure)
         {
             // The item flag and cost are set before purchase() is started. The coroutine runs on
             // this button through its own StartCoroutine. The updateState started right after it
             // waits at least two frames, so purchase has run for those frames before the count is
             // reread.
             menuSure.numEscudoPU = true;
             menuSure.cost = cost;
             StartCoroutine(menuSure.purchase());
             // update menu  
            StartCoroutine(updateState());
         }
      }
      else
      {
         // With too few coins, the coins menu is shown, and moreCoins is called only if the object
         // carries a menuCoins component.
         coinsMenu.SetActiveRecursively(true);
         var menuCoins         = coinsMenu.GetComponent( typeof(menuCoins) )      as menuCoins;    
         
         if( menuCoins ) menuCoins.moreCoins();
      }
   }

    //UPDATE MONEY BUY  power
   public override IEnumerator updateState()   
   {
      // After two frames the loop waits until the scroll list's focus returns to 0, so the count
      // is not rewritten while the focus is elsewhere.
      yield return null;
      yield return null;
      while(guiscroll.focus != 0)yield return null;
      
      var numEscudo = globalScoreUNL.numEscudoPU;
      var mText3    = numEscudo.ToString();
      if( mText3.Length == 1 ) mText3 = "0" + mText3;
      haveText.text = mText3;      
   }
   
		/// <summary>
		/// Empty override of ButtonPU's Main; this button does nothing there.
		/// </summary>
		public override void Main () {}   
}
