/*
 * Stores capFps, which the constructor sets to 12; a value serialized in the Inspector replaces
 * that default.
 */
using UnityEngine; 
[System.Serializable] 
public  class limitFrameRate  : MonoBehaviour
{
	public	float  capFps;

	public limitFrameRate (  )
	{
		capFps = 12;
	}

	public virtual  void Start ()
	{
	}

	public virtual  void Main (  )
	{
	}

}
