/*
 * Localizes a download prompt on a TextMesh once, in Start. When an object tagged ScoreGlobalUNL
 * exists, Chinese, Japanese, Korean and Russian each get a font loaded from Resources, that font's
 * material with a shader found by name, and a black color. The text is then set to the English
 * default and overwritten by each matching language block in turn, so later matches win. Chinese
 * is picked either by the system language or by a saved language preference of zh-Hant or zh-Hans.
 */
using UnityEngine;

public class menuDownUnlText : MonoBehaviour {
	
	public TextMesh text1;
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	
	public void Start () {
		GameObject globalScoreObj=GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// Font swapping happens only inside this check, so without the tagged object the text
		// keeps its current font in every language.
		if(globalScoreObj){
			isGlobalMode=true;
			globalScoreUNL=(scoreGlobalUNL)globalScoreObj.GetComponent(typeof(scoreGlobalUNL));
			// The PlayerPrefs test lets a saved Chinese choice switch the font even when the
			// system language is not Chinese.
			if(PlayerPrefs.GetString("language")=="zh-Hant" || PlayerPrefs.GetString("language")=="zh-Hans" || Application.systemLanguage==SystemLanguage.Chinese ){
				Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font fontToUse = (Font)Resources.Load("CustomChino", typeof(Font));
				text1.font=fontToUse;
				// Chinese keeps size 1, while the Japanese, Korean and Russian fonts use 0.8.
				text1.characterSize=1f;
				// The font's own material is applied first so the glyph texture matches the new
				// font; the shader and black color are then set on the renderer's material.
				text1.transform.renderer.material = fontToUse.material;
				text1.transform.renderer.material.shader = shader;
				text1.transform.renderer.material.SetColor("_Color", Color.black);
			}
			if(Application.systemLanguage==SystemLanguage.Japanese){
				Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font fontToUse = (Font)Resources.Load("CustomJapo", typeof(Font));
				text1.font=fontToUse;
				text1.characterSize=0.8f;
				text1.transform.renderer.material = fontToUse.material;
				text1.transform.renderer.material.shader = shader;
				text1.transform.renderer.material.SetColor("_Color", Color.black);
			}
			// If the Chinese preference is saved and the system language is Korean, this later
			// block replaces the Chinese font and size.
			if(Application.systemLanguage==SystemLanguage.Korean){
				Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font fontToUse = (Font)Resources.Load("CustomKorean", typeof(Font));
				text1.font=fontToUse;
				text1.characterSize=0.8f;
				text1.transform.renderer.material = fontToUse.material;
				text1.transform.renderer.material.shader = shader;
				text1.transform.renderer.material.SetColor("_Color", Color.black);
			}
			if(Application.systemLanguage==SystemLanguage.Russian){
				Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font fontToUse = (Font)Resources.Load("CustomRuso", typeof(Font));
				text1.font=fontToUse;
				text1.characterSize=0.8f;
				text1.transform.renderer.material = fontToUse.material;
				text1.transform.renderer.material.shader = shader;
				text1.transform.renderer.material.SetColor("_Color", Color.black);
			}
		}
		// Default for any language not matched below; the English block sets the same string.
		text1.text="To play Dunderville and Route 66.5\nyou need to download a package.\nDownload free of charge? (28.8 MB)";
		if(Application.systemLanguage==SystemLanguage.English){
			text1.text="To play Dunderville and Route 66.5\nyou need to download a package.\nDownload free of charge? (28.8 MB)";
		}
		if(Application.systemLanguage==SystemLanguage.French){
		text1.text="Pour jouer à Dunderville et à Route 66,5, \ntu dois télécharger un pack.\nTélécharger gratuitement ? (28.8 MB)";
		}
		if(Application.systemLanguage==SystemLanguage.Spanish){
		text1.text="Para jugar a Dunderville y a Route 66.5\ntienes que descargar un pack.\n¿Descargar sin coste alguno? (28.8 MB)";
		}
		if(Application.systemLanguage==SystemLanguage.German){
		text1.text="Um Dunderville und Route 66,5 abspielen \nzu können,musst du ein Paket \nherunterladen.Gebührenfrei \nherunterladen? (28.8 MB)";
		}
		if(Application.systemLanguage==SystemLanguage.Italian){
		text1.text="Per giocare a Dunderville e Route 66.5,\ndevi scaricare un pacchetto.\nVuoi scaricare gratuitamente? (28.8 MB)";
		}
		if(Application.systemLanguage==SystemLanguage.Korean){
		text1.text="던더빌과 66.5번 도로에서 플레이하려면 \n패키지를 다운로드해야 합니다.\n무료로 다운로드 하시겠습니까? (28.5 MB)";
		}
		// Because this block comes after Korean, a saved zh preference replaces the Korean text
		// when both match.
		if(PlayerPrefs.GetString("language")=="zh-Hant" || PlayerPrefs.GetString("language")=="zh-Hans" || Application.systemLanguage==SystemLanguage.Chinese ){
		text1.text="您需要下载安装包\n才能玩 Dunderville 和 Route 66.5 \n想要免费下载吗？(28.5 MB)";
		}
		if(Application.systemLanguage==SystemLanguage.Russian){
		text1.text="Для игры в Dunderville and Route 66.5\nвам нужно загрузить дополнение.\nЗагрузить бесплатно? (28,5 МБ)";
		}
		if(Application.systemLanguage==SystemLanguage.Portuguese){
		// Portuguese keeps the current font and only shrinks the character size to 0.9.
		text1.characterSize=0.9f;
		text1.text="Para jogar Dunderville e Rota 66,5\nvocê precisa fazer o download de um pacote.\nFazer o download grátis? (28,5 MB)";
		}
		if(Application.systemLanguage==SystemLanguage.Japanese){
		text1.text="DundervilleとRoute 66.5でプレイするには\nパッケージのダウンロードが必要です。\n無料でダウンロードしますか？（28.5MB）";
		}
	}

	public void Main () {}
}
