/*
 * Copies the parent text mesh's text into this one whenever the two differ. For Chinese, Japanese
 * or Korean, taken from the system language or a saved language of zh-Hans, it also starts
 * forceUpdate on the grandchild's TextMeshChanger.
 */
using UnityEngine;

[System.Serializable]
public class shadowText : MonoBehaviour{
	public TextMesh parentTextMesh;
	public TextMesh ownTextMesh;
	bool shouldUpdate=false;
	// Use this for initialization
	public virtual void Awake (){
		string languageStr = Application.systemLanguage.ToString();
		if(PlayerPrefs.GetString("language")=="zh-Hans")
			languageStr = "Chinese";
		if(languageStr == "Chinese" ||
				languageStr == "Japanese" ||
				languageStr == "Korean") {
			shouldUpdate = true;
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(ownTextMesh.text!=parentTextMesh.text){
			ownTextMesh.text=parentTextMesh.text;
			if(shouldUpdate)
				StartCoroutine((ownTextMesh.transform.GetChild(0).GetChild(0).GetComponent(typeof(TextMeshChanger)) as TextMeshChanger).forceUpdate());
		}
	}
}
