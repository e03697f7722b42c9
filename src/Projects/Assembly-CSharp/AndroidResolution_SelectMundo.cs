/*
 * Enlarges the camera's orthographic size to a fixed value when screen height divided by width
 * exceeds 1.501.
 */
using System;

[System.Serializable]
public class AndroidResolution_SelectMundo : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera mCam;
	
	public virtual void Start()
	{
		float ratio = 1.5f;
		float width = UnityEngine.Screen.width;
		float height = UnityEngine.Screen.height;
		ratio = height / width;
		if (!(ratio <= 1.501f))
		{
			mCam.orthographicSize = 5.684284f;
		}
	}
}
