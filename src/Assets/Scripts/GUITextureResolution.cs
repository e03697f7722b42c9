/*
 * Scales this GUITexture's pixel inset from a 320x480 layout: x, width and height by the width
 * ratio, which keeps the aspect, and y by the height ratio.
 */
using UnityEngine;


[System.Serializable]
public class GUITextureResolution: MonoBehaviour {
	// Use this for initialization
	public virtual void Start() {
		GUITexture _guiText =  null ;
		_guiText = (GUITexture)transform.GetComponent(typeof(GUITexture));
		if( _guiText){
			Rect inset=_guiText.pixelInset;
			inset.width=inset.width*(Screen.width/320f);
			inset.height=inset.height*(Screen.width/320f);
			inset.x=inset.x*(Screen.width/320f);
			inset.y=inset.y*(Screen.height/480f);
			_guiText.pixelInset=inset;
		}
	}
}
