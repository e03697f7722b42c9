/*
 * Sets this camera's far clip plane to 120 and asks for 60 frames per second.
 */
using UnityEngine; 
[System.Serializable] 
public  class iphoneDetect  : MonoBehaviour
{

	public virtual  void Start ()
	{
		var  myCamera = (Camera)transform.GetComponent(typeof(Camera));
		myCamera.farClipPlane = 120;
		Application.targetFrameRate = 60;
	}

	public virtual  void Main (  )
	{
	}

}
