/*
 * Translates this object's GUIText through GameGlobal's translate.traducir, then scales its pixel
 * offset from a 320x480 layout to the screen, so the offset doubles at 640x960.
 */
using UnityEngine;


[System.Serializable]
public class GUITextResolution: MonoBehaviour {
	// Use this for initialization
	public virtual void Start() {
		((GUIText)GetComponent(typeof(GUIText))).text = GameGlobal.GetInstance().translate.traducir(((GUIText)GetComponent(typeof(GUIText))).text);
		
		GUIText _guiText =  null ;
		_guiText = (GUIText)transform.GetComponent(typeof(GUIText));
		if( _guiText){
			Vector2 offset=_guiText.pixelOffset;
			offset.x=offset.x*(Screen.width/320f);
			offset.y=offset.y*(Screen.height/480f);
			_guiText.pixelOffset=offset;
		}
	}
}
