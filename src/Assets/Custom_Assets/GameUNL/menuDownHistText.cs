/*
 * Fills a TextMesh with a localized prompt offering a free package download for the full Story
 * Mode. Start first records whether an object tagged ScoreGlobalUNL exists. For Chinese, Japanese,
 * Korean and Russian it then swaps in a font loaded from Resources. It gives the text that font's
 * material, a GUI font shader found by name and a black colour. Next it sets English text and
 * overwrites it in turn for each matching language. Every test is a separate if, so the last
 * matching one decides the font and the text.
 */
using UnityEngine;

[System.Serializable]
public class menuDownHistText : MonoBehaviour
{	
	public TextMesh text1;

	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;

	void Start ()
	{
		// Caches the score component when that tagged object is present and notes the mode in
		// isGlobalMode.
		var mGlobalUNLFile = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(mGlobalUNLFile)
		{								
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL) mGlobalUNLFile.GetComponent(typeof(scoreGlobalUNL));
		}		
		
		#region LocalizeText
		// Chinese is chosen either by the saved "language" preference or by the system language,
		// while the other languages follow the system language only.
		if(PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
		{
		
			var mShader0 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
			var mFont0 = (Font)Resources.Load("CustomChino",typeof(Font));
			text1.font = mFont0;	text1.characterSize = 1;
			// The font's own material is assigned first, then its shader is replaced and its
			// _Color set to black.
			text1.transform.renderer.material = mFont0.material;
			text1.transform.renderer.material.shader = mShader0;
			text1.transform.renderer.material.SetColor("_Color", Color.black);
		}	
		
		if(Application.systemLanguage == SystemLanguage.Japanese)
		{
			var mShader3 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
			var mFont3 = (Font)Resources.Load("CustomJapo",typeof(Font));
			text1.font = mFont3;
			text1.characterSize = 0.8f;
			text1.transform.renderer.material = mFont3.material;
			text1.transform.renderer.material.shader = mShader3;
			text1.transform.renderer.material.SetColor("_Color", Color.black);
		}
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
			var mShader5 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
			var mFont5 = (Font)Resources.Load("CustomKorean",typeof(Font));
			text1.font = mFont5;
			text1.characterSize = 0.8f;
			text1.transform.renderer.material = mFont5.material;
			text1.transform.renderer.material.shader = mShader5;
			text1.transform.renderer.material.SetColor("_Color", Color.black);
		}
		if(Application.systemLanguage == SystemLanguage.Russian)
		{
			var mShader6 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
			var mFont6 = (Font)Resources.Load("CustomRuso",typeof(Font));
			text1.font = mFont6;
			text1.characterSize = 0.8f;
			text1.transform.renderer.material = mFont6.material;
			text1.transform.renderer.material.shader = mShader6;
			text1.transform.renderer.material.SetColor("_Color", Color.black);
		}
		// English is the fallback for any system language with no branch below, e.g. Dutch keeps
		// this text.
		text1.text = "To play the full Story Mode\nyou need to download a package.\nDownload free of charge? (62.6 MB)";
		if(Application.systemLanguage == SystemLanguage.English)
			text1.text = "To play the full Story Mode\nyou need to download a package.\nDownload free of charge? (62.6 MB)";
		if(Application.systemLanguage == SystemLanguage.French)
			text1.text = "Pour profiter du mode Histoire en entier,\ntu dois télécharger un pack.\nTélécharger gratuitement ? (62.6 MB)";
		if(Application.systemLanguage == SystemLanguage.Spanish)
			text1.text = "Para disfrutar del Modo Historia completo\ntienes que descargar un pack.\n¿Descargar sin coste alguno? (62.6 MB)";
		if(Application.systemLanguage == SystemLanguage.German)
			text1.text = "Um den kompletten Story-Modus abspielen\nzu können, musst du ein Paket \nherunterladen.Gebührenfrei herunterladen? \n(62.6 MB)";
		if(Application.systemLanguage == SystemLanguage.Italian)
			text1.text = "Per riprodurre la modalità Storia\ncompleta, devi scaricare un pacchetto.\nVuoi scaricare gratuitamente? (62.6 MB)";		
		if(Application.systemLanguage == SystemLanguage.Korean)
			text1.text = "스토리 모드 전체를 재생하려면 \n패키지를 다운로드해야 합니다.\n무료로 다운로드 하시겠습니까? (61.4 MB)";
			// This is a separate if, not part of the Korean test, because that test governs only
			// the line before. A system language of French with a saved zh-Hans preference
			// therefore ends with the Chinese text.
			if(PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
			text1.text = "您需要下载安装包\n才能开启完整的故事模式。\n想要免费下载吗？(61.4 MB)";
		if(Application.systemLanguage == SystemLanguage.Russian)
			text1.text = "Чтобы играть в полном режиме истории,\nвам нужно загрузить дополнение.\nЗагрузить бесплатно? (61,4 МБ)";
		// Portuguese keeps the default font but shrinks the character size to 0.9.
		if(Application.systemLanguage == SystemLanguage.Portuguese)
		{
			text1.characterSize = 0.9f;
			text1.text = "Para jogar o Modo História completo\nvocê precisa fazer o download de um pacote.\nFazer o download grátis? (61,4 MB)";		
		}
		// Japanese is tested last in both the font and the text sections, so a Japanese system
		// with a saved zh-Hant preference shows the Japanese font and text.
		if(Application.systemLanguage == SystemLanguage.Japanese)
			text1.text = "フルストーリーモードを利用するには\nパッケージのダウンロードが必要です。\n無料でダウンロードしますか？（61.4 MB）";		
		#endregion
	}
	
}
