/*
 * Sets shouldTuto to 1 on the global score when a layer-8 collider enters this trigger; if Start
 * found no ScoreGlobalUNL object, entering does nothing.
 */
using UnityEngine;

[System.Serializable]
public class removeEmpty : MonoBehaviour
{
	public GameObject parentGO;
	scoreGlobalUNL globalScoreUNL;
	
	public void Start()
	{
		GameObject gScore = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(gScore)
			globalScoreUNL = gScore.GetComponent<scoreGlobalUNL>();
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer == 8)
		{
			if(globalScoreUNL)
			{
				globalScoreUNL.shouldTuto = 1;
			}
		}
	}
}
