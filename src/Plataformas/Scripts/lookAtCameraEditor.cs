/*
 * Turns this object toward target every frame, also in the editor through ExecuteInEditMode; with
 * no target it does nothing.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode()]
public class lookAtCameraEditor : MonoBehaviour {

	public Transform target;
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(target)
		{
			transform.LookAt(target);
		}	
	}
	
	
	public virtual void Main () {
		
	}
}
