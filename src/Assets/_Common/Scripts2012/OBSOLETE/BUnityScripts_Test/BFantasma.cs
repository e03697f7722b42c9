/*
 * Runs a shop button for the ghost power-up, driven by the shared scoreGlobalUNL object: its ghost
 * level (numFantasma), its five power costs and its coin total. Start finds the scroll list and
 * score object, may switch the description font by language, then lights one marker per owned
 * level and shows the next upgrade's text and five-digit price. clickMePU picks the next level's
 * cost and then does one of three things: resets the scroll focus when maxed, opens the confirm
 * menu and starts its purchase, or opens the coins menu. updateState redraws the same display
 * after waiting for the scroll focus to be 0. It runs on every enable and after each purchase.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BFantasma : ButtonPU 
{
   /// <summary>
   /// mText holds the description and mTextMoney the zero-padded price; only mText gets the
   /// language font swap.
   /// </summary>
   public TextMesh mText;
   public TextMesh mTextMoney;
   /// <summary>
   /// Cumulative level markers: with numFantasma = 3, level1 to level3 are active and level4 and
   /// level5 are off.
   /// </summary>
   public GameObject level1;
   public GameObject level2;
   public GameObject level3;
   public GameObject level4;
   public GameObject level5;

   private scoreGlobalUNL    globalScoreUNL;
   /// <summary>
   /// Set true only when an object tagged ScoreGlobalUNL exists; nothing in this class reads it
   /// afterwards.
   /// </summary>
   private bool              isGlobalMode;
   
   /// <summary>
   /// sureMenu is shown when the player can afford the next level, and coinsMenu when they cannot.
   /// </summary>
   public GameObject sureMenu;
   public GameObject coinsMenu;

   
   /// <summary>
   /// Its focus value gates redraws: updateState waits until focus is 0, and clickMePU sets focus
   /// to 0 when the ghost is maxed.
   /// </summary>
   private guiScrollList guiscroll;

   /// <summary>
   /// Refreshes the display each time the object is re-enabled; the coroutine runs on this object,
   /// so disabling it stops the refresh.
   /// </summary>
   public override void OnEnable()
   {
       StartCoroutine(updateState());
   }

   protected override void Start () 
   {
      // The scene must contain an object tagged scrollT, because the result is dereferenced
      // immediately.
      var scrollT = GameObject.FindWithTag( "scrollT" );
      guiscroll = (guiScrollList)scrollT.GetComponent( typeof(guiScrollList) );
   
      isGlobalMode = false;
      var globalScoreUNL_GO = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
      
      if( globalScoreUNL_GO )
      {
         isGlobalMode  = true;
         globalScoreUNL = (scoreGlobalUNL)globalScoreUNL_GO.GetComponent( typeof(scoreGlobalUNL) );
   
          // Chinese, chosen either by the saved language preference or by the system language,
          // plus Japanese, Korean and Russian, all get the same treatment: mText takes the store's
          // CKJFont and its material, the shader is replaced and the colour is forced to white.
          if( PlayerPrefs.GetString("language") == "zh-Hant"
              ||    PlayerPrefs.GetString("language") == "zh-Hans"
              ||    Application.systemLanguage == SystemLanguage.Chinese 
              )
          {
             var shader      = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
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
             mText.transform.renderer.material =  Font5.material;
             mText.transform.renderer.material.shader = shader3;
             mText.transform.renderer.material.SetColor("_Color", Color.white);
          }        
      }

      // Every marker is switched off first, so the cumulative checks below rebuild the display
      // from level zero rather than adding to an old state.
      level1.SetActiveRecursively(false);
      level2.SetActiveRecursively(false);
      level3.SetActiveRecursively(false);
      level4.SetActiveRecursively(false);
      level5.SetActiveRecursively(false);
                                         
      //======================================================
      mText.text = "PURCHASE THE GHOST\nMake you invisible for 6s";
      var costFont = globalScoreUNL.power1Cost.ToString();
      // The price is left-padded to five digits, so 42 becomes 00042; numbers that already have
      // five or more digits are left unchanged.
      if( costFont.Length == 1 ) costFont = "0000" + costFont;
      if( costFont.Length == 2 ) costFont = "000" + costFont;
      if( costFont.Length == 3 ) costFont = "00" + costFont;
      if( costFont.Length == 4 ) costFont = "0" + costFont;
      mTextMoney.text = costFont;
       //------------
      if( globalScoreUNL.numFantasma > 0 )
      {
         level1.SetActiveRecursively(true);
         mText.text = "UPGRADE THE GHOST\nMake you invisible for 9s";
         var costFont2 = globalScoreUNL.power2Cost.ToString();
         if( costFont2.Length == 1 ) costFont2 = "0000" + costFont2;
         if( costFont2.Length == 2 ) costFont2 = "000" + costFont2;
         if( costFont2.Length == 3 ) costFont2 = "00" + costFont2;
         if( costFont2.Length == 4 ) costFont2 = "0" + costFont2;
         mTextMoney.text = costFont2;
      }
   
      if( globalScoreUNL.numFantasma > 1 )
      {
         level2.SetActiveRecursively(true);
         mText.text = "UPGRADE THE GHOST\nMake you invisible for 12s";
         var costFont3 = globalScoreUNL.power3Cost.ToString();
         if( costFont3.Length == 1 ) costFont3 = "0000" + costFont3;
         if( costFont3.Length == 2 ) costFont3 = "000" + costFont3;
         if( costFont3.Length == 3 ) costFont3 = "00" + costFont3;
         if( costFont3.Length == 4 ) costFont3 = "0" + costFont3;
         mTextMoney.text = costFont3;
      }
   
      if( globalScoreUNL.numFantasma > 2 )
      {
         level3.SetActiveRecursively(true);
         mText.text = "UPGRADE THE GHOST\nMake you invisible for 19s";
         var costFont4 = globalScoreUNL.power4Cost.ToString();
         if( costFont4.Length == 1 ) costFont4 = "0000" + costFont4;
         if( costFont4.Length == 2 ) costFont4 = "000" + costFont4;
         if( costFont4.Length == 3 ) costFont4 = "00" + costFont4;
         if( costFont4.Length == 4 ) costFont4 = "0" + costFont4;
         mTextMoney.text = costFont4;
      }
      
      if( globalScoreUNL.numFantasma > 3 )
      {
         level4.SetActiveRecursively(true);
         mText.text = "UPGRADE THE GHOST\nMake you invisible for 24s";
         var costFont5 = globalScoreUNL.power5Cost.ToString();
         if( costFont5.Length == 1 ) costFont5 = "0000" + costFont5;
         if( costFont5.Length == 2 ) costFont5 = "000" + costFont5;
         if( costFont5.Length == 3 ) costFont5 = "00" + costFont5;
         if( costFont5.Length == 4 ) costFont5 = "0" + costFont5;
         mTextMoney.text = costFont5;
      }
      
      // At five or more levels every marker is on, the text is THE GHOST and the price shows
      // 00000.
      if( globalScoreUNL.numFantasma > 4 )
      {
         level5.SetActiveRecursively(true);
         mText.text = "THE GHOST\n";
         mTextMoney.text = "00000";
      }
   }
   //==========================================   
   public override void clickMePU()
   {
       // cost stays 0 unless numFantasma is 0 to 4; numFantasma acts as the index of the next
       // level to buy, so with numFantasma = 1 the cost is power2Cost.
       var cost = new int();
      if( globalScoreUNL.numFantasma == 0 ) cost = globalScoreUNL.power1Cost;
      if( globalScoreUNL.numFantasma == 1 ) cost = globalScoreUNL.power2Cost;
      if( globalScoreUNL.numFantasma == 2 ) cost = globalScoreUNL.power3Cost;
      if( globalScoreUNL.numFantasma == 3 ) cost = globalScoreUNL.power4Cost;
      if( globalScoreUNL.numFantasma == 4 ) cost = globalScoreUNL.power5Cost;

      // When maxed there is nothing to buy, so the click only resets the scroll focus.
      if( globalScoreUNL.numFantasma >= 5 )
      {
           guiscroll.focus = 0;
      }
         else
      if( globalScoreUNL.totalCoins >= cost )
      {
         sureMenu.SetActiveRecursively(true);
         var menuSure         = sureMenu.GetComponent( typeof(menuSure) ) as menuSure;
         
         if( menuSure)
         {
             // menuSure is told which power is being bought and how much it costs before its
             // purchase coroutine starts on this object.
             menuSure.fantasmaPU = true;
             menuSure.cost = cost;
             StartCoroutine(menuSure.purchase());
             // update menu  
            StartCoroutine(updateState());
         }
      }
      else
      {
         // When the player lacks coins, the coins menu opens and moreCoins is called only if that
         // menu has the component.
         coinsMenu.SetActiveRecursively(true);
         var menuCoins         = coinsMenu.GetComponent( typeof(menuCoins) )      as menuCoins;    
         
         if( menuCoins ) menuCoins.moreCoins();
      }
   }

    //UPDATE MONEY BUY  POWER 02
   public override IEnumerator updateState()   
   {
      // Unity calls OnEnable before Start, so skipping two frames lets Start assign guiscroll and
      // globalScoreUNL before they are read below.
      yield return null;
      yield return null;

      while(guiscroll.focus != 0)yield return null;
      
      // The same rebuild-from-zero sequence as in Start, so both paths produce the same markers
      // and price for a given level.
      level1.SetActiveRecursively(false);
      level2.SetActiveRecursively(false);
      level3.SetActiveRecursively(false);
      level4.SetActiveRecursively(false);
      level5.SetActiveRecursively(false); 
                                          
      mText.text = "PURCHASE THE GHOST\nMake you invisible for 6s";
      var        mText2 = globalScoreUNL.power1Cost.ToString();
      if( mText2.Length == 1 ) mText2 = "0000" + mText2;
      if( mText2.Length == 2 ) mText2 = "000" + mText2;
      if( mText2.Length == 3 ) mText2 = "00" + mText2;
      if( mText2.Length == 4 ) mText2 = "0" + mText2;
      mTextMoney.text = mText2;
       //------------
      if( globalScoreUNL.numFantasma > 0 )
      {
         level1.SetActiveRecursively(true);
         mText.text = "UPGRADE THE GHOST\nMake you invisible for 9s";
         mText2 = globalScoreUNL.power2Cost.ToString();
         if( mText2.Length == 1 ) mText2 = "0000" + mText2;
         if( mText2.Length == 2 ) mText2 = "000" + mText2;
         if( mText2.Length == 3 ) mText2 = "00" + mText2;
         if( mText2.Length == 4 ) mText2 = "0" + mText2;
         mTextMoney.text = mText2;
      }
   
      if( globalScoreUNL.numFantasma > 1 )
      {
         level2.SetActiveRecursively(true);
         mText.text = "UPGRADE THE GHOST\nMake you invisible for 12s";
         mText2 = globalScoreUNL.power3Cost.ToString();
         if( mText2.Length == 1 ) mText2 = "0000" + mText2;
         if( mText2.Length == 2 ) mText2 = "000" + mText2;
         if( mText2.Length == 3 ) mText2 = "00" + mText2;
         if( mText2.Length == 4 ) mText2 = "0" + mText2;
         mTextMoney.text = mText2;
      }
   
      if( globalScoreUNL.numFantasma > 2 )
      {
         level3.SetActiveRecursively(true);
         mText.text = "UPGRADE THE GHOST\nMake you invisible for 19s";
         mText2 = globalScoreUNL.power4Cost.ToString();
         if( mText2.Length == 1 ) mText2 = "0000" + mText2;
         if( mText2.Length == 2 ) mText2 = "000" + mText2;
         if( mText2.Length == 3 ) mText2 = "00" + mText2;
         if( mText2.Length == 4 ) mText2 = "0" + mText2;
         mTextMoney.text = mText2;
      }
      
      if( globalScoreUNL.numFantasma > 3 )
      {
        level4.SetActiveRecursively(true);
        mText.text = "UPGRADE THE GHOST\nMake you invisible for 24s";
        mText2 = globalScoreUNL.power5Cost.ToString();
        if( mText2.Length == 1 ) mText2 = "0000" + mText2;
        if( mText2.Length == 2 ) mText2 = "000" + mText2;
        if( mText2.Length == 3 ) mText2 = "00" + mText2;
        if( mText2.Length == 4 ) mText2 = "0" + mText2;
        mTextMoney.text = mText2;
      }
      
      // Unlike Start, the maxed state here clears the description to empty instead of showing THE
      // GHOST.
      if( globalScoreUNL.numFantasma > 4 )
      {
         level5.SetActiveRecursively(true);
         mText.text = string.Empty;
         mTextMoney.text = "00000";
      }
      
   }
   
		/// <summary>
		/// This override is empty, so the base Main behaviour is replaced with nothing.
		/// </summary>
		public override void Main () {}   
}
