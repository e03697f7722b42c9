using UnityEngine;

/// <summary>
/// With ExecuteInEditMode, the camera also turns toward cameraTarget in the editor every frame.
/// </summary>
[System.Serializable]
[ExecuteInEditMode]
public class CameraLookAt : MonoBehaviour
{
	public GameObject cameraTarget;
	
	// Use this for initialization
	public virtual void Start ()
	{
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		(camera as Camera).transform.LookAt(cameraTarget.transform);
	}
	
	public CameraLookAt ()
	{
	}
}
