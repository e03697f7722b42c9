/*
 * Deactivates this object and its children on wake when the quality level is Fastest.
 */
using UnityEngine; 
[System.Serializable] 
public  class disableBlob  : MonoBehaviour
{

	public virtual  void Awake ()
	{
		if (QualitySettings.currentLevel == QualityLevel.Fastest)
		{
			gameObject.SetActiveRecursively(false);
		}
	}

	public virtual  void Main (  )
	{
	}

}
