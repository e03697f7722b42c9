/*
 * Sets a TextMesh to a localized "error occurred, try again later" message when the component
 * starts, and for Chinese, Japanese, Korean and Russian first swaps in a matching font and
 * material. Chinese is picked either by a saved "language" preference or by the system language,
 * and every other language uses only the system language. Start also looks for an object tagged
 * "ScoreGlobalUNL" and stores its score component and a flag, but nothing else in this file reads
 * them.
 */
using System;
using UnityEngine;

[Serializable]
public class menuFailPrinText1 : MonoBehaviour
{
	public TextMesh text1;

	private scoreGlobalUNL globalScoreUNL;

	private bool isGlobalMode;

	public virtual void Start()
	{
		GameObject gameObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// When no object has the tag, FindGameObjectWithTag returns null, the cast gives false,
		// and both fields keep their defaults.
		if ((bool)gameObject)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)gameObject.GetComponent(typeof(scoreGlobalUNL));
		}
		// Each language check is a separate if, not an else-if, so a later matching block
		// overwrites an earlier block's font and size. Chinese uses size 1 and the other three use
		// 0.8.
		if (PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
		{
			Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
			Font font = (Font)Resources.Load("CustomChino", typeof(Font));
			text1.font = font;
			text1.characterSize = 1f;
			// The font's own material is assigned first so that the shader and black colour set
			// next go onto that material.
			text1.transform.renderer.material = font.material;
			text1.transform.renderer.material.shader = shader;
			text1.transform.renderer.material.SetColor("_Color", Color.black);
		}
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			Shader shader2 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
			Font font2 = (Font)Resources.Load("CustomJapo", typeof(Font));
			text1.font = font2;
			text1.characterSize = 0.8f;
			text1.transform.renderer.material = font2.material;
			text1.transform.renderer.material.shader = shader2;
			text1.transform.renderer.material.SetColor("_Color", Color.black);
		}
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			Shader shader3 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
			Font font3 = (Font)Resources.Load("CustomKorean", typeof(Font));
			text1.font = font3;
			text1.characterSize = 0.8f;
			text1.transform.renderer.material = font3.material;
			text1.transform.renderer.material.shader = shader3;
			text1.transform.renderer.material.SetColor("_Color", Color.black);
		}
		if (Application.systemLanguage == SystemLanguage.Russian)
		{
			Shader shader4 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
			Font font4 = (Font)Resources.Load("CustomRuso", typeof(Font));
			text1.font = font4;
			text1.characterSize = 0.8f;
			text1.transform.renderer.material = font4.material;
			text1.transform.renderer.material.shader = shader4;
			text1.transform.renderer.material.SetColor("_Color", Color.black);
		}
		// The English text is set first so that a language with no branch below, such as Dutch,
		// still shows English.
		text1.text = "An error has occurred; please try\nagain later.";
		if (Application.systemLanguage == SystemLanguage.English)
		{
			text1.text = "An error has occurred; please try\nagain later.";
		}
		if (Application.systemLanguage == SystemLanguage.French)
		{
			text1.text = "Une erreur s'est produite. Réessaye\nplus tard.";
		}
		if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			text1.text = "Ha ocurrido un error; por favor, \ninténtalo de nuevo más tarde.";
		}
		if (Application.systemLanguage == SystemLanguage.German)
		{
			text1.text = "Es ist ein Fehler aufgetreten.\nVersuche es bitte später noch einmal.";
		}
		if (Application.systemLanguage == SystemLanguage.Italian)
		{
			text1.text = "Si è verificato un errore.\nRiprova più tardi.";
		}
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			text1.text = "오류가 발생했습니다. 나중에 다시 \n시도하여 주십시오.";
		}
		// This check comes after the Korean one, so a saved "zh-Hans" on a Korean device ends with
		// the Chinese string, even though the Korean block above set the font.
		if (PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
		{
			text1.text = "发生错误；请稍后再试。";
		}
		if (Application.systemLanguage == SystemLanguage.Russian)
		{
			text1.text = "Возникла ошибка.\nПовторите попытку позже.";
		}
		if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			text1.text = "Houve um erro, \nfavor tentar mais tarde.";
		}
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			text1.text = "エラーが発生しました。\n後ほど再試行してください。";
		}
	}

	/// <summary>
	/// Empty; Start does all of the work.
	/// </summary>
	public virtual void Main()
	{
	}
}
