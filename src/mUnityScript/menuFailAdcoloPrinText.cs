/*
 * Localizes a service-unavailable message on a TextMesh once, in Start. Chinese, Japanese, Korean
 * and Russian get a font loaded from Resources, that font's material, a shader found by name and
 * black color, whether or not an object tagged ScoreGlobalUNL exists. The text starts as the
 * English default and is overwritten by each matching language block in order, so the last match
 * wins. Chinese is chosen by the system language or by a saved language preference of zh-Hant or
 * zh-Hans.
 */
using UnityEngine;

public class menuFailAdcoloPrinText : MonoBehaviour {
	
	public TextMesh text1;
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	
	public void Start () {
		GameObject globalScoreObj=GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// The lookup only sets isGlobalMode and caches the score component; the font and text
		// choices below do not depend on either.
		if(globalScoreObj){
			isGlobalMode=true;
			globalScoreUNL=(scoreGlobalUNL)globalScoreObj.GetComponent(typeof(scoreGlobalUNL));
		}
		
		// Checking PlayerPrefs first means a saved Chinese choice changes the font even on a
		// non-Chinese system.
		if(PlayerPrefs.GetString("language")=="zh-Hant" || PlayerPrefs.GetString("language")=="zh-Hans" || Application.systemLanguage==SystemLanguage.Chinese ){
				Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font fontToUse = (Font)Resources.Load("CustomChino", typeof(Font));
				text1.font=fontToUse;
				// Size 1 for the Chinese font and 0.8 for the three others keeps each font's
				// glyphs in the same space.
				text1.characterSize=1f;
				// The new font's material is assigned before its shader and color are set, so the
				// rendered glyphs come from the loaded font.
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
			// A Korean system with the Chinese preference saved ends up with this Korean font,
			// since this block runs after the Chinese one.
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
		
		// Shown for any language that none of the blocks below matches; the English block repeats
		// it.
		text1.text="This service is unavailable now.\nPlease wait and try again later.";
		
		if(Application.systemLanguage==SystemLanguage.English){
		text1.text="This service is unavailable now.\nPlease wait and try again later.";
		}
		if(Application.systemLanguage==SystemLanguage.French){
		text1.text="Ce service n'est pas disponible \nactuellement.Merci de patienter et de \nréessayer ultérieurement.";
		}
		if(Application.systemLanguage==SystemLanguage.Spanish){
		text1.text="Este servicio no está disponible en este \nmomento.Por favor, espera e \ninténtalo de nuevo más tarde.";
		}
		if(Application.systemLanguage==SystemLanguage.German){
		text1.text="Dieser Dienst ist derzeit nicht verfügbar\nHabe bitte etwas Geduld und versuche \nes später noch einmal.";
		}
		if(Application.systemLanguage==SystemLanguage.Italian){
		text1.text="Al momento il servizio non\nè disponibile. Riprova più tardi.";
		}
		if(Application.systemLanguage==SystemLanguage.Korean){
		text1.text="지금은 이 서비스를 사용할 수 없습니다.\n잠시 후 다시 시도하여 주십시오.";
		}
		// This block follows Korean, so a saved zh preference wins over the Korean text when both
		// match.
		if(PlayerPrefs.GetString("language")=="zh-Hant" || PlayerPrefs.GetString("language")=="zh-Hans" || Application.systemLanguage==SystemLanguage.Chinese ){
		text1.text="此服务当前不可用。\n请稍后再试。";
		}
		if(Application.systemLanguage==SystemLanguage.Russian){
		text1.text="В данный момент эта услуга недоступна.\nПодождите и повторите попытку позже.";
		}
		if(Application.systemLanguage==SystemLanguage.Portuguese){
		// Portuguese changes only the character size, to 0.9, and keeps the existing font.
		text1.characterSize=0.9f;
		text1.text="Esse serviço está indisponível no momento.\nPor favor, espere e tente mais tarde.";
		}
		// Japanese is tested last, so its text stands whenever the system language is Japanese.
		if(Application.systemLanguage==SystemLanguage.Japanese){
		text1.text="このサービスは現在利用できません。\nしばらく待ってから再試行してください。";
		}
		
	}

	public void Main () {}
}
