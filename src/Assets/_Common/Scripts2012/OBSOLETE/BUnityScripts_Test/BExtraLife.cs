/*
 * Runs the shop button for the extra-life item, in the same way as the shield button but with
 * single01Cost, numextraLifePU and the extraLifeSU flag. Start looks up the scroll list and the
 * shared score object by tag and sets a shared font for Chinese, Japanese, Korean or Russian. It
 * then writes the localized description, the padded price and the padded owned count. clickMePU
 * either opens the confirmation menu with the cost and starts its purchase, or opens the coins
 * menu when the coins fall short. updateState refreshes the owned count once the scroll focus is
 * back at 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BExtraLife : ButtonPU 
{
   /// <summary>
   /// mText shows the description, mTextMoney the price padded to five digits and haveText the
   /// owned count padded to two.
   /// </summary>
   public TextMesh mText;
   public TextMesh mTextMoney;
   public TextMesh haveText;   
   private scoreGlobalUNL    globalScoreUNL;
   private bool              isGlobalMode;

   /// <summary>
   /// sureMenu is shown when the coins cover the price; coinsMenu is shown otherwise.
   /// </summary>
   public GameObject sureMenu;
   public GameObject coinsMenu;
   
   /// <summary>
   /// Its focus value gates updateState, which refreshes only when focus is 0.
   /// </summary>
   private guiScrollList guiscroll;

   public override void OnEnable()
   {
       // OnEnable fires before Start, and the yields in updateState give Start time to fill
       // guiscroll and globalScoreUNL. Re-enabling the button refreshes the count each time.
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
          
         // Either a saved PlayerPrefs "language" of "zh-Hant" or "zh-Hans", or a Chinese system
         // language, triggers the font swap.
         if( PlayerPrefs.GetString("language") == "zh-Hant"
              ||    PlayerPrefs.GetString("language") == "zh-Hans"
              ||    Application.systemLanguage == SystemLanguage.Chinese 
              )
          {
             var shader      = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
             // Every language branch here loads the same CKJFont from storeUnlimited on the
             // "storeCam" object, replaces the material's shader and sets its color to white.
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
          
          // Unlike the shield button, the Korean and Russian font swaps here run only when the
          // score object was found.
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
             // Only Russian gets the smaller character size of 0.8.
             mText.characterSize = 0.8f;
             mText.transform.renderer.material =  Font5.material;
             mText.transform.renderer.material.shader = shader3;
             mText.transform.renderer.material.SetColor("_Color", Color.white);
          }           
      }  
      //======================================================
      mText.text = "EXTRA LIFE\nCome back to life friend!";
      // The English default is overwritten by each later matching line, and the last match wins. A
      // Portuguese system with a saved "zh-Hant" ends on the Portuguese text, because that line
      // comes after the Chinese ones.
      if( Application.systemLanguage == SystemLanguage.English )mText.text = "EXTRA LIFE\nCome back to life friend!";
      if( Application.systemLanguage == SystemLanguage.French ) mText.text = "VIE SUPPLÉMENTAIRE\nReviens à la vie, mon ami !";
      if( Application.systemLanguage == SystemLanguage.Spanish )mText.text = "VIDA EXTRA\n¡Vuelve a la vida amigo!";
      if( Application.systemLanguage == SystemLanguage.German ) mText.text = "EXTRA-LEBEN\nZurück ins Leben, mein Freund!";
      if( Application.systemLanguage == SystemLanguage.Italian )mText.text = "VITA EXTRA\nRitorna in vita, amico!";
      if( Application.systemLanguage == SystemLanguage.Korean ) mText.text = "여분의 삶\n소생하라, 친구야!";
      if( Application.systemLanguage == SystemLanguage.Chinese ) mText.text = "加命" + "\n" + "重新复活了，我的朋友！";

      if( PlayerPrefs.GetString("language") == "zh-Hant" ) mText.text = "加命" + "\n" + "重新复活了，我的朋友！";
      if( PlayerPrefs.GetString("language") == "zh-Hans" ) mText.text = "加命" + "\n" + "重新复活了，我的朋友！";
      
      if( Application.systemLanguage == SystemLanguage.Russian ) mText.text = "ДОПОЛНИТЕЛЬНАЯ ЖИЗНЬ\nВернись к жизни, дружок!";     
      if( Application.systemLanguage == SystemLanguage.Portuguese ) mText.text = "VIDA EXTRA\nVolte a viver, amigo!";
      if( Application.systemLanguage == SystemLanguage.Japanese )  mText.text = "追加ライフ\n友よ、生き返ろ !";
      //-----------------------------
      var costFont = globalScoreUNL.single01Cost.ToString();
      // Zero-pads the price to five characters. A price of 1200 has length 4 and becomes "01200".
      // A price of 5 passes through the length-1 check only, because the result already has length
      // 5.
      if( costFont.Length == 1 ) costFont = "0000" + costFont;
      if( costFont.Length == 2 ) costFont = "000" + costFont;
      if( costFont.Length == 3 ) costFont = "00" + costFont;
      if( costFont.Length == 4 ) costFont = "0" + costFont;
      mTextMoney.text = costFont;
      //-----------------------------
      var numLife = globalScoreUNL.numextraLifePU;
      var mText3  = numLife.ToString();
      // Two-digit padding of the life count: 3 shows as "03", and 10 or more is shown unpadded.
      if( mText3.Length == 1 ) mText3 = "0" + mText3;
      haveText.text = mText3;
   }
   //==========================================   
   public override void clickMePU()
   {
      var cost = new int();
      // single01Cost is the price Start displays. The comparison allows spending the exact coin
      // total.
      cost = globalScoreUNL.single01Cost;
      if( globalScoreUNL.totalCoins >= cost )
      {
         sureMenu.SetActiveRecursively(true);
         var menuSure         = sureMenu.GetComponent( typeof(menuSure) ) as menuSure;
         
         if( menuSure)
         {
             // extraLifeSU and cost are set on menuSure before purchase() starts. The coroutine is
             // owned by this button through its own StartCoroutine.
             menuSure.extraLifeSU = true;
             menuSure.cost = cost;
             // The updateState started next reads numextraLifePU no sooner than two frames later,
             // after purchase has run for those frames.
             StartCoroutine(menuSure.purchase());
             // update menu  
            StartCoroutine(updateState());
         }
      }
      else
      {
         // When coins are short, the coins menu opens, and moreCoins is called only if a menuCoins
         // component is present.
         coinsMenu.SetActiveRecursively(true);
         var menuCoins         = coinsMenu.GetComponent( typeof(menuCoins) )      as menuCoins;    
         
         if( menuCoins ) menuCoins.moreCoins();
      }
   }

    //UPDATE MONEY BUY  
   public override IEnumerator updateState()   
   {
      // Two frames pass first, then the loop keeps waiting while the scroll list's focus is not 0.
      yield return null;
      yield return null;
      while(guiscroll.focus != 0)yield return null;
      
      var numLife = globalScoreUNL.numextraLifePU;
      var mText3    = numLife.ToString();
      if( mText3.Length == 1 ) mText3 = "0" + mText3;
      haveText.text = mText3;   
   }
   
		/// <summary>
		/// Main is overridden with an empty body.
		/// </summary>
		public override void Main () {}   
}
