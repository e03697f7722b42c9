/*
 * Asks the application for 60 frames per second on start.
 */
using UnityEngine; 
[System.Serializable] 
public  class iphoneDetectAllScenes  : MonoBehaviour
{

	public virtual  void Start ()
	{
		Application.targetFrameRate = 60;
	}

	public virtual  void Main (  )
	{
	}

}
