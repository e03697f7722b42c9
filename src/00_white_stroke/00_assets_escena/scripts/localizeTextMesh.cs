using UnityEngine;
/// <summary>
/// This class is used to Localize the Text of a TextMesh
/// </summary>
[System.Serializable]
public class localizeTextMesh : MonoBehaviour {
    private bool isLocalized;
    public virtual void OnEnable (){
        if(!(TextMesh)GetComponent(typeof(TextMesh))){
            return;
        }
        // Translate only once, so a re-enable does not feed already translated text back through
        // traducir.
        if(!isLocalized)
            ((TextMesh)GetComponent(typeof(TextMesh))).text = GameGlobal.GetInstance().translate.traducir(((TextMesh)GetComponent(typeof(TextMesh))).text);
        isLocalized = true;
    }
}
