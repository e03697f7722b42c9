using UnityEngine;
/// <summary> 
/// This class will holds any global attributes that we want to have easy
/// access to in all our scenes.
/// </summary>
[System.Serializable]
public class GameGlobal : ScriptableObject {
	// Declare the singleton instance variable.
	// By making this public, all scripts will have access to it.
	// GameGlobal variable in the SingletonObject for easy access
	// from the editor.
	// The public variables set inside the prefab in the Editor
	// will be read-only - every time you use that prefab in any 
	// scene for any purpose, those values will be in effect because 
	// we set them inside the editor.  We do not re-set them from 
	// inside our script.
	[System.NonSerialized]
 	public static GameGlobal Instance = null;
	public GameObject singletonObject = null;
	public Translate translate;
	private GameGlobal() {
		// CreateInstance runs this constructor before Instance is assigned, so only a second
		// construction logs the error.
		if (Instance != null)
			Debug.LogError(@"This is a singleton class!  Use GameGlobal.GetInstance() instead!");
	}
	// GetInstance() - Return the singleton instance
	public static GameGlobal GetInstance()	{
		// If the Instance variable has not been set, look for the
		// GameGlobal object already placed in the scene.  If it is not
		// there, instantiate it from the resources prefab, then
		// return the instance to the caller.
		if (Instance == null) {
			// try to find ourselves (GameGlobalPrefab) in the scene already.  This would be
			// the case for Scene 1 because we already placed it there using the Editor, or possibly
			// if we swapped back to Scene 1 after we had been there before.
			Instance = (GameGlobal) ScriptableObject.CreateInstance(typeof(GameGlobal));
			// Reuse a GameGlobal-tagged object already in the scene; the Resources prefab is
			// loaded only when none exists.
			Instance.singletonObject = GameObject.FindGameObjectWithTag("GameGlobal");			
			if (Instance.singletonObject == null) {				
				Instance.singletonObject = (GameObject) Instantiate(Resources.Load("00_GameGlobal", typeof(GameObject)));
				Instance.singletonObject.name = "00_GameGlobal";
				// The tag lets a later lookup find this copy rather than load a second one.
				Instance.singletonObject.tag = "GameGlobal";				
				Instance.singletonObject.transform.position = new Vector3(0,0,0);
			}
			// translate comes from the found or loaded object, so it is null when that object has
			// no Translate component.
			Instance.translate = (Translate)Instance.singletonObject.GetComponent(typeof(Translate));
		}		
		return Instance;
	}
}
