/*
 * When screen height over width exceeds 1.501, moves and rescales transform1 to fixed local
 * values; only transform1 is changed.
 */
using System;

[System.Serializable]
public class AndroidStoryMode : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform transform1;
	
	public UnityEngine.Transform transform2;
	
	public UnityEngine.Transform transform3;
	
	public UnityEngine.Transform transform4;
	
	public virtual void Start()
	{
		float ratio = 1.5f;
		float width = UnityEngine.Screen.width;
		float height = UnityEngine.Screen.height;
		// Width and height are floats, so this is not integer division; a 720 by 1280 screen gives
		// about 1.78.
		ratio = height / width;
		if (!(ratio <= 1.501f))
		{
			transform1.localPosition = new UnityEngine.Vector3(-0.527438f, 0.814962f, 1.435135f);
			transform1.localScale = new UnityEngine.Vector3(0.1924733f, 0.1924733f, 0.1924733f);
		}
	}
}
