/*
 * At start, it caches the FoxfRunner on the FoxTag object and the Transform of the FoxCollider
 * object; its Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class TrailPrueba : MonoBehaviour
{
	private FoxfRunner foxRunner;
	private Transform foxCollider;

	public void Start ()
	{
		foxRunner   = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
		foxCollider = (Transform)GameObject.FindWithTag("FoxCollider").GetComponent(typeof(Transform)) as Transform;
	}

	public void Update ()
	{
	}
}
