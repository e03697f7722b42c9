/*
 * A component with no behaviour: its constructor and Main are empty.
 */
using UnityEngine;
[System.Serializable]
public class ExtrudedMeshTrail : MonoBehaviour
{
	public ExtrudedMeshTrail ()
	{
	}
	
	public virtual void Main ()
	{
	}
}
