/*
 * Shows the story-mode button as locked or unlocked from the persistent score's history value, and
 * hides three menus at start.
 */
using UnityEngine;

public class storyModeButton : MonoBehaviour
{
	public Texture textureLock;
    public Texture textureNormal;
     
	public GUITexture mGUI;
	scoreGlobalUNL globalScoreUNL;
	
    public GameObject downMenu;
    public GameObject wifiFail;
    public GameObject menuFail;

        void  Start () {
        GameObject obj = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
        if(obj){
            globalScoreUNL = (scoreGlobalUNL)obj.GetComponent(typeof(scoreGlobalUNL));
            // A history of 1 or more unlocks the button; 0 shows textureLock.
            if(globalScoreUNL.history >= 1) mGUI.texture = textureNormal;
            else mGUI.texture = textureLock;
        }

        downMenu.SetActiveRecursively(false);
        wifiFail.SetActiveRecursively(false);
        menuFail.SetActiveRecursively(false);
    }
    /// <summary>
    /// Re-applies the same check on demand. It relies on Start having found the ScoreGlobalUNL
    /// object.
    /// </summary>
    public void mUpdate() {
        if (globalScoreUNL.history >= 1) mGUI.texture = textureNormal;
		else mGUI.texture = textureLock;
    }

	void  Main () {}
}
