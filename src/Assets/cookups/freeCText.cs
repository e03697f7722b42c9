/*
 * Sets up four TextMesh captions for a free-coins offer when the component starts. The font setup
 * only runs when an object tagged ScoreGlobalUNL is present. For Chinese, Japanese, Korean and
 * Russian it switches every caption to a font taken from the storeUnlimited component on the
 * storeCam-tagged object, applies a replacement shader and sizes and tints each mesh. For
 * Portuguese it only shrinks two captions. The caption text is then written in every case: English
 * first, then overwritten by whichever language block matches, with later blocks winning when more
 * than one matches.
 */
using System;
using UnityEngine;


    [Serializable]
    public class freeCText : MonoBehaviour {

        public TextMesh text1;
        public TextMesh text2;
        public TextMesh text3;
        public TextMesh text4;
        /// <summary>
        /// Cached from the ScoreGlobalUNL-tagged object in Start and stays null when that object is
        /// absent.
        /// </summary>
        private scoreGlobalUNL globalScoreUNL;
        private bool isGlobalMode;

        public void  Start (){
		
		// The font, shader and size changes below run only when this tagged object exists, but the
		// captions further down are written either way.
		GameObject Global = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(Global)
		{ 
			isGlobalMode = true; 
			globalScoreUNL = Global.GetComponent<scoreGlobalUNL>(); 
			Shader shader;
			Font cf;
			// Chinese is chosen either by the stored "language" preference ("zh-Hant" or
			// "zh-Hans") or by the device's system language, so the preference can force Chinese
			// on a non-Chinese device.
			if(PlayerPrefs.GetString("language")=="zh-Hant" || PlayerPrefs.GetString("language")=="zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
			{
				shader = Shader.Find ("ZallaNia/Mobile/GUIFont-NonOverlay");
				// This needs an object tagged storeCam that carries storeUnlimited; its CKJFont is
				// shared by every language block that swaps fonts.
				cf = GameObject.FindWithTag("storeCam").GetComponent<storeUnlimited>().CKJFont;
				
				
				text1.font = cf;
				text1.characterSize = 1.5f;
				// The renderer takes the font's own material first so glyphs sample the swapped
				// font's texture, then gets its shader replaced and a colour set.
				text1.transform.renderer.material=cf.material;
				text1.transform.renderer.material.shader=shader;
				// text1 and text3 get the same fixed tint and text2 and text4 get white, and every
				// font block below keeps this pairing.
				text1.transform.renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f,1));
				
				text2.font = cf;
				text2.characterSize = 1.3f;
				text2.transform.renderer.material=cf.material;
				text2.transform.renderer.material.shader=shader;
				text2.transform.renderer.material.SetColor("_Color",Color.white);
				
				text3.font = cf;
				text3.characterSize = 1.5f;
				text3.transform.renderer.material=cf.material;
				text3.transform.renderer.material.shader=shader;
				text3.transform.renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f,1));
				
				text4.font =cf;
				text4.characterSize = 1.3f;
				text4.transform.renderer.material=cf.material;
				text4.transform.renderer.material.shader=shader;
				text4.transform.renderer.material.SetColor("_Color", Color.white);
			}
			
			// The Japanese and Korean blocks repeat the Chinese settings exactly, so if the
			// Chinese preference and a Japanese system language both match, both blocks run and
			// leave the same result.
			if(Application.systemLanguage == SystemLanguage.Japanese)
			{   
				shader= Shader.Find ("ZallaNia/Mobile/GUIFont-NonOverlay");
				cf= GameObject.FindWithTag("storeCam").GetComponent<storeUnlimited>().CKJFont;
				
				
				text1.font = cf;
				text1.characterSize = 1.5f;
				text1.transform.renderer.material=cf.material;
				text1.transform.renderer.material.shader=shader;
				text1.transform.renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f,1));
				
				text2.font = cf;
				text2.characterSize = 1.3f;
				text2.transform.renderer.material=cf.material;
				text2.transform.renderer.material.shader=shader;
				text2.transform.renderer.material.SetColor("_Color",Color.white);
				
				text3.font = cf;
				text3.characterSize = 1.5f;
				text3.transform.renderer.material=cf.material;
				text3.transform.renderer.material.shader=shader;
				text3.transform.renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f,1));
				
				text4.font = cf;
				text4.characterSize = 1.3f;
				text4.transform.renderer.material=cf.material;
				text4.transform.renderer.material.shader=shader;
				text4.transform.renderer.material.SetColor("_Color", Color.white);
			}
			
			if(Application.systemLanguage == SystemLanguage.Korean)
			{   
				shader= Shader.Find ("ZallaNia/Mobile/GUIFont-NonOverlay");
				cf= GameObject.FindWithTag("storeCam").GetComponent<storeUnlimited>().CKJFont;
				
				
				text1.font = cf;
				text1.characterSize = 1.5f;
				text1.transform.renderer.material=cf.material;
				text1.transform.renderer.material.shader=shader;
				text1.transform.renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f,1));
				
				text2.font = cf;
				text2.characterSize = 1.3f;
				text2.transform.renderer.material=cf.material;
				text2.transform.renderer.material.shader=shader;
				text2.transform.renderer.material.SetColor("_Color",Color.white);
				
				text3.font = cf;
				text3.characterSize = 1.5f;
				text3.transform.renderer.material=cf.material;
				text3.transform.renderer.material.shader=shader;
				text3.transform.renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f,1));
				
				text4.font = cf;
				text4.characterSize = 1.3f;
				text4.transform.renderer.material=cf.material;
				text4.transform.renderer.material.shader=shader;
				text4.transform.renderer.material.SetColor("_Color", Color.white);
			}
			
			// Russian uses the same font and shader but smaller sizes: 1.3 for text1 and 1.2 for
			// text3 and text4, against 1.5 and 1.3 in the other font blocks.
			if(Application.systemLanguage == SystemLanguage.Russian)
			{   
				shader = Shader.Find ("ZallaNia/Mobile/GUIFont-NonOverlay");
				cf = GameObject.FindWithTag("storeCam").GetComponent<storeUnlimited>().CKJFont;
				
				
				text1.font = cf;
				text1.characterSize = 1.3f;
				text1.transform.renderer.material=cf.material;
				text1.transform.renderer.material.shader=shader;
				text1.transform.renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f,1));
				
				text2.font = cf;
				text2.characterSize = 1.3f;
				text2.transform.renderer.material=cf.material;
				text2.transform.renderer.material.shader=shader;
				text2.transform.renderer.material.SetColor("_Color",Color.white);
				
				text3.font = cf;
				text3.characterSize = 1.2f;
				text3.transform.renderer.material=cf.material;
				text3.transform.renderer.material.shader=shader;
				text3.transform.renderer.material.SetColor("_Color", new Color(0.9333f, 0.925f, 0.411f,1));
				
				text4.font = cf;
				text4.characterSize = 1.2f;
				text4.transform.renderer.material=cf.material;
				text4.transform.renderer.material.shader=shader;
				text4.transform.renderer.material.SetColor("_Color", Color.white);
			}
			
			// Portuguese keeps the existing font and only shrinks text3 and text4 to 0.9, and only
			// in global mode.
			if(Application.systemLanguage == SystemLanguage.Portuguese)
			{   
				text3.characterSize = 0.9f;
				text4.characterSize = 0.9f;
			}
		}
		
		
		
          // text2 starts empty here and is never given language text; it ends as a single space
          // below.
          text2.text = String.Empty;
		
        // The English captions act as the fallback for any system language without its own block,
        // because each block below overwrites all three fields.
        text1.text  = "FREE COINS";
		text3.text  = "Double value coins";
		text4.text  = "every coin you collect\nin-game is worth double";
		
		
		
	// On an English system this rewrites the same strings already set above, so the result does
	// not change.
	if(Application.systemLanguage == SystemLanguage.English)
		{
        text1.text  = "FREE COINS";
		text3.text  = "Double value coins";
		text4.text  =  "every coin you collect\nin-game is worth double";
		}
		
		if(Application.systemLanguage == SystemLanguage.French)
		{
		text1.text  = "PIÈCES GRATUITES";
		text3.text  = "Pièces double valeur";
		text4.text  =  "Chaque pièce récupérée\npendant le jeu vaut \nle double";
		}
		if(Application.systemLanguage == SystemLanguage.Spanish)
		{
		text1.text  = "MONEDAS GRATIS";
		text3.text  = "Monedas de valor doble";
		text4.text  =  "Cada moneda que recojas\njugando, vale el doble";
		}
		if(Application.systemLanguage == SystemLanguage.German)
		{
		text1.text  = "KOSTENLOSE MÜNZEN";
		text3.text  = "Doppelwert-Münzen";
		text4.text  =  "Jede im Spiel gesammelte \nMünzeist doppelt so viel \nwert.";
		}
		if(Application.systemLanguage == SystemLanguage.Italian)
		{
		text1.text  = "MONETE GRATIS";
		text3.text  = "Monete dal valore doppio";
		text4.text  = " Ogni moneta che raccogli\nnel gioco vale il doppio";
		}
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
		text1.text  = "무료 동전";
		text3.text  = "2배 가치의 동전";
		// The Korean strings rely on the CKJ font that global mode assigned earlier; without
		// global mode the meshes keep their inspector font.
		text4.text  =  "게임을 하면서 모은 동전은 \n2배의 가치가 있습니다";
		}
		
		
		
     // Because the Portuguese, Japanese and Russian blocks come after this one, they win on a
     // conflict. For example, with the preference "zh-Hans" on a Japanese system, this block runs
     // and the Japanese block then replaces its text.
     if(PlayerPrefs.GetString("language")=="zh-Hant" || PlayerPrefs.GetString("language")=="zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
		{
		text1.text  = "免费获取硬币";
		text3.text  = "硬币翻倍";
		text4.text  =  "在游戏中收集到的所有硬币\n均可加倍给付";
		}
		
		if(Application.systemLanguage == SystemLanguage.Portuguese)
		{
		text1.text  = "MOEDAS GRÁTIS";
		text3.text  = "Moedas que valem o dobro";
		text4.text  =  "Cada moeda que você coleta\nno jogo vale o dobro";
		}
		if(Application.systemLanguage == SystemLanguage.Japanese)
		{
		text1.text  = "無料コイン";
		text3.text  = "ダブルバリューコイン";
		text4.text  =  "ゲームで収集したコインの\nバリューが2倍に";
		}
		if(Application.systemLanguage == SystemLanguage.Russian)
		{
		text1.text  = "БЕСПЛАТНЫЕ МОНЕТЫ";
		text3.text  = "Монеты двойной стоимости";
		text4.text  =  "стоимость каждой собранной \nмонеты увеличена вдвое";
		}
		
		
		
        // text2 is left holding a single space rather than the empty string set earlier.
        text2.text  = " "; 
		
		text2.text  = " ";
    
    }
}
