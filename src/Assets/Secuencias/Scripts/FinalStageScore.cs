/*
 * Does nothing: its Update and Main methods are both empty.
 */
using UnityEngine;

[System.Serializable]
public class FinalStageScore : MonoBehaviour
{
	public virtual void Update ()
	{
	}
	
	public virtual void Main ()
	{
	}
}
