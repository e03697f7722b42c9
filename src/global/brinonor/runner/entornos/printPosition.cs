/*
 * Component whose Start does nothing, so adding it has no effect.
 */
using UnityEngine;

[System.Serializable]
public class printPosition : MonoBehaviour
{	
	public void Start()
	{
		
	}
}
