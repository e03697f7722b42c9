/*
 * Picks a gameplay scene at start and loads it asynchronously, after adjusting the camera for tall
 * screens and moving the Loading object to z = 20. When an object tagged ScoreGlobalUNL exists,
 * its scoreGlobalUNL component sets the world and counts early visits; otherwise the inspector
 * value defaultMundo sets the world. The scene is one of three numbered variants of the chosen
 * world, drawn at random.
 */
using UnityEngine;

[System.Serializable]
public class resetSceneBosqueUnl : MonoBehaviour {

	private bool isGlobalMode;
	private scoreGlobalUNL globalScoreUNL;
	public int defaultMundo = 1;

	public virtual void Start (){
		float temp_width = Screen.width;
		float temp_height = Screen.height;
		
		// Height over width: a 1080 by 1920 screen gives 1.78, above 1.501, so the orthographic
		// size becomes 123, while 640 by 960 gives exactly 1.5 and keeps the scene's size.
		float relation = temp_height/temp_width;
		print("relation es : "+ relation);
			
		if( relation > 1.501f )
			{
				Camera.main.orthographicSize = 123;
			}

		isGlobalMode = false;
		// Global mode depends only on whether an object with this tag is found.
		GameObject globalScore = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalScore) {
			isGlobalMode = true;
			globalScoreUNL = globalScore.GetComponent("scoreGlobalUNL") as scoreGlobalUNL;
		}
		Vector3 loadingPos = GameObject.Find("Loading").transform.position;
		loadingPos.z = 20;
		GameObject.Find("Loading").transform.position = loadingPos;
		if (isGlobalMode) {
			// While firstTime is at most 2, Bosque01Batch is always loaded and the counter goes up
			// by one, so random selection starts only once it exceeds 2.
			if (globalScoreUNL.firstTime <=2) {
				globalScoreUNL.firstTime ++;
				Application.LoadLevelAsync ("Bosque01Batch");						
			} else {	
				// Random.value splits into thirds: below 0.333 gives variant 01, below 0.666
				// variant 02, otherwise 03. For example, 0.5 with mundoToLoad 2 loads
				// Ciudad02Batch. A world number other than 1, 2 or 3 loads no scene.
				float randomSelectLevel = Random.value;
				if (randomSelectLevel < 0.333f){				
					if (globalScoreUNL.mundoToLoad == 1)//menu path
						Application.LoadLevelAsync ("Bosque01Batch");	
					else if (globalScoreUNL.mundoToLoad == 2)
						Application.LoadLevelAsync ("Ciudad01Batch");
					else if (globalScoreUNL.mundoToLoad == 3)
						Application.LoadLevelAsync ("Ruta01Batch");
				} else if (randomSelectLevel < 0.666f) {
					if (globalScoreUNL.mundoToLoad == 1)//menu path
						Application.LoadLevelAsync ("Bosque02Batch");	
					else if (globalScoreUNL.mundoToLoad == 2)
						Application.LoadLevelAsync ("Ciudad02Batch");
					else if (globalScoreUNL.mundoToLoad == 3)
						Application.LoadLevelAsync ("Ruta02Batch");
				} else {
					if (globalScoreUNL.mundoToLoad == 1)//menu path
						Application.LoadLevelAsync ("Bosque03Batch");	
					else if (globalScoreUNL.mundoToLoad == 2)
						Application.LoadLevelAsync ("Ciudad03Batch");
					else if (globalScoreUNL.mundoToLoad == 3)
						Application.LoadLevelAsync ("Ruta03Batch");
				}
			}
		} else {
			// The same three-way draw as above, with defaultMundo choosing the world.
			float randomSelectLevel = Random.value;
			if (randomSelectLevel < 0.333f){				
				if (defaultMundo == 1)//menu path
					Application.LoadLevelAsync ("Bosque01Batch");	
				else if (defaultMundo == 2)
					Application.LoadLevelAsync ("Ciudad01Batch");
				else if (defaultMundo == 3)
					Application.LoadLevelAsync ("Ruta01Batch");
			} else if (randomSelectLevel < 0.666f) {
				if (defaultMundo == 1)//menu path
					Application.LoadLevelAsync ("Bosque02Batch");	
				else if (defaultMundo == 2)
					Application.LoadLevelAsync ("Ciudad02Batch");
				else if (defaultMundo == 3)
					Application.LoadLevelAsync ("Ruta02Batch");
			} else {
				if (defaultMundo == 1)//menu path
					Application.LoadLevelAsync ("Bosque03Batch");	
				else if (defaultMundo == 2)
					Application.LoadLevelAsync ("Ciudad03Batch");
				else if (defaultMundo == 3)
					Application.LoadLevelAsync ("Ruta03Batch");
			}
		}
	}
	
}
