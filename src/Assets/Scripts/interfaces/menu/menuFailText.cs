/*
 * Sets a TextMesh to a localized "service unavailable, try later" message on start. Unlike the
 * plain error text, the font is changed only when an object tagged "ScoreGlobalUNL" exists. In
 * that case, Chinese, Japanese, Korean and Russian all take the same CKJFont from a storeUnlimited
 * component on the object tagged "storeCam", and the blocks differ only in character size. The
 * localized text is set whether or not that object exists, so outside that mode the text keeps the
 * mesh's existing font.
 */
using System;
using UnityEngine;

[Serializable]
public class menuFailText : MonoBehaviour
{
	public TextMesh text1;

	private scoreGlobalUNL globalScoreUNL;

	private bool isGlobalMode;

	public virtual void Start()
	{
		GameObject gameObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// All font styling sits inside this check, while the text assignments below run in every
		// case.
		if ((bool)gameObject)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)gameObject.GetComponent(typeof(scoreGlobalUNL));
			if (PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
			{
				Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				// This needs an object tagged "storeCam" that has a storeUnlimited component. If
				// FindWithTag returns null, the GetComponent call throws a NullReferenceException
				// and Start stops before any text is set.
				Font font = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				text1.font = font;
				text1.characterSize = 1f;
				text1.transform.renderer.material = font.material;
				text1.transform.renderer.material.shader = shader;
				text1.transform.renderer.material.SetColor("_Color", Color.black);
			}
			// These are independent ifs like the ones above, so when more than one matches (for
			// example, a saved Chinese preference on a Japanese device), the last match sets the
			// size.
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				Shader shader2 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font font2 = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				text1.font = font2;
				text1.characterSize = 0.8f;
				text1.transform.renderer.material = font2.material;
				text1.transform.renderer.material.shader = shader2;
				text1.transform.renderer.material.SetColor("_Color", Color.black);
			}
			if (Application.systemLanguage == SystemLanguage.Korean)
			{
				Shader shader3 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font font3 = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				text1.font = font3;
				text1.characterSize = 0.8f;
				text1.transform.renderer.material = font3.material;
				text1.transform.renderer.material.shader = shader3;
				text1.transform.renderer.material.SetColor("_Color", Color.black);
			}
			if (Application.systemLanguage == SystemLanguage.Russian)
			{
				Shader shader4 = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				Font font4 = ((storeUnlimited)GameObject.FindWithTag("storeCam").GetComponent(typeof(storeUnlimited))).CKJFont;
				text1.font = font4;
				text1.characterSize = 0.8f;
				text1.transform.renderer.material = font4.material;
				text1.transform.renderer.material.shader = shader4;
				text1.transform.renderer.material.SetColor("_Color", Color.black);
			}
		}
		// English is the default and stays for any system language that has no branch below.
		text1.text = "Sorry, the service is unavailable at\nthis moment. Try it later";
		if (Application.systemLanguage == SystemLanguage.English)
		{
			text1.text = "Sorry, the service is unavailable at\nthis moment. Try it later";
		}
		if (Application.systemLanguage == SystemLanguage.French)
		{
			text1.text = "Désolé, le service n'est pas \ndisponible pour le moment. \nRéessaye plus tard.";
		}
		if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			text1.text = "Lo siento, el servicio no está \ndisponible en este momento. \nPrueba más tarde";
		}
		if (Application.systemLanguage == SystemLanguage.German)
		{
			text1.text = "Sorry: Der Dienst ist momentan \nnicht verfügbar.Versuche es \nbitte später noch einmal.";
		}
		if (Application.systemLanguage == SystemLanguage.Italian)
		{
			text1.text = "Al momento il servizio non\nè disponibile. Riprova più tardi.";
		}
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			text1.text = "죄송합니다. 지금은 서비스를 사용할 수 없습니다. \n나중에 다시 시도하여 주십시오.";
		}
		// Placed after Korean, so a saved Chinese preference overrides the Korean string.
		if (PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
		{
			text1.text = "抱歉，此服务当前不可用。\n请稍后再试。";
		}
		if (Application.systemLanguage == SystemLanguage.Russian)
		{
			// Russian sets its size again here: in global mode it goes from 0.8 to 0.75, and
			// outside that mode it goes from the mesh's own size to 0.75.
			text1.characterSize = 0.75f;
			text1.text = "К сожалению, в данный момент эта услуга\nнедоступна. Повторите попытку позже.";
		}
		if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			text1.text = "Sinto muito, o serviço não está disponivel no momento. \nTente mais tarde.";
		}
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			text1.text = "現在サービスは利用できません。\n後ほど再試行してください。";
		}
	}

	/// <summary>
	/// Empty; Start does all of the work.
	/// </summary>
	public virtual void Main()
	{
	}
}
