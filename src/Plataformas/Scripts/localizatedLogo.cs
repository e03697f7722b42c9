/*
 * Enables one logo variant at Start: Chinese when the saved language preference is zh-Hans,
 * otherwise the one matching Application.systemLanguage, with English for any language not listed.
 * Only the chosen object is activated; the others keep whatever state the scene gives them.
 */
using UnityEngine;

[System.Serializable]
public class localizatedLogo : MonoBehaviour {

	
	public GameObject goEnglish;
	public GameObject goSpanish;
	public GameObject goFrench;
	public GameObject goGerman;
	public GameObject goItalian;
	public GameObject goDutch;
	public GameObject goPortuguese;
	public GameObject goChinese;
	public GameObject goJapanese;
	public GameObject goKorean;
	public GameObject goPolish;
	
	public virtual void Start ()
	{
		// The enum name, such as English or Spanish, is compared as a string against each case
		// below.
		string systemLanguageStr = (Application.systemLanguage).ToString();
		
		// Si el lenguaje es Chino esta en Chino no mas
		if( PlayerPrefs.GetString("language") == "zh-Hans" )
		{
			// The saved preference is checked before the system language, so it wins even on a
			// non-Chinese system.
			goChinese.SetActiveRecursively(true);		
			return;
		}
		
		if( systemLanguageStr == "English" )
		{
			goEnglish.SetActiveRecursively(true);
			return;
		}
		
		if( systemLanguageStr == "Spanish" )
		{
			goSpanish.SetActiveRecursively(true);
			return;
		}
		
		if( systemLanguageStr == "French" )
		{
			goFrench.SetActiveRecursively(true);
			return;
		}
		
		if( systemLanguageStr == "German" )
		{
			goGerman.SetActiveRecursively(true);
			return;
		}
		
		if( systemLanguageStr == "Italian" )
		{
			goItalian.SetActiveRecursively(true);
			return;
		}
		
		if( systemLanguageStr == "Dutch" )
		{
			goDutch.SetActiveRecursively(true);
			return;
		}
		
		if( systemLanguageStr == "Portuguese" )
		{
			goPortuguese.SetActiveRecursively(true);
			return;
		}
		
		// Reached only for a system language reported as Chinese when no zh-Hans preference is
		// saved.
		if( systemLanguageStr == "Chinese" )
		{
			goChinese.SetActiveRecursively(true);
			return;
		}
		
		if( systemLanguageStr == "Japanese" )
		{
			goJapanese.SetActiveRecursively(true);
			return;
		}
		
		if( systemLanguageStr == "Korean" )
		{
			goKorean.SetActiveRecursively(true);
			return;
		}
		
		if( systemLanguageStr == "Polish" )
		{
			goPolish.SetActiveRecursively(true);
			return;
		}
		
		// En cualquier situacion que no cubra el algoritmo
		goEnglish.SetActiveRecursively(true);
		
		
	}
	
	public virtual void Main () {
		
	}

}
