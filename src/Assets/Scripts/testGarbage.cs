using UnityEngine;

// Garbage Collector Test for Mono.
// This sample attaches the material of an instantiated font to a cube and detaches it later

public class testGarbage : MonoBehaviour {
	
	private 	Font 		mFont;
	private 	Material 	mMat;
	private 	Texture2D 	mTexture;
	public	GameObject	cubo;
	
	void Start () {
	}
	
	void OnGUI () {
		float xPos = 5;
		float yPos = 5;
		float width = 5;
		// Buttons are doubled when either screen side is at least 960 px, so 320x80 instead of
		// 160x40.
		int buttonWidth = (Screen.width >= 960 || Screen.height >= 960) ? 320 : 160;
		int buttonHeight = (Screen.width >= 960 || Screen.height >= 960) ? 80 : 40;
		float height = buttonHeight + 10;
		
		yPos += height;
		
		// instantiate the font
		if (GUI.Button(new Rect(width,5, buttonWidth, buttonHeight), "instantiate font"))
			mFont = (Font)Instantiate((Font)Resources.Load("epmgobld", typeof(Font)));
		
		// attach the material to the cube
		// and load the texture indirectly
		if (GUI.Button(new Rect(width,200, buttonWidth, buttonHeight), "Load Texture") && mFont)
			cubo.renderer.material = mFont.material;
		
		// remove the material to unload the texture
		if (GUI.Button(new Rect(width,500, buttonWidth, buttonHeight), "Unload Texture")) {
			cubo.renderer.material = null; // default material
			// destroy the instance
			Destroy(mFont);
			// unload all unused assets
			Resources.UnloadUnusedAssets();
		}
	}
}
