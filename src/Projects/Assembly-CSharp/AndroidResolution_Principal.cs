/*
 * Screens taller than a 1.501 height-to-width ratio get a larger orthographic camera size and
 * enlarged backgrounds; other screens keep the scene's settings.
 */
using System;

[System.Serializable]
public class AndroidResolution_Principal : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera mCam;
	
	public UnityEngine.Transform fondo1;
	
	public UnityEngine.Transform fondo2;
	
	public virtual void Start()
	{
		float ratio = 1.5f;
		float width = UnityEngine.Screen.width;
		float height = UnityEngine.Screen.height;
		ratio = height / width;
		// For example, a 1080-wide, 1920-high screen gives 1.78 and takes this branch, while 640
		// by 960 gives exactly 1.5 and does not.
		if (!(ratio <= 1.501f))
		{
			mCam.orthographicSize = 18;
			fondo1.localScale = new UnityEngine.Vector3(1.07f, 1.07f, 1.07f);
			fondo2.localScale = new UnityEngine.Vector3(3.708291f, 3.708291f, 3.708291f);
		}
	}
}
