/*
 * Moves this object along local z as the main camera's field of view moves away from 68 degrees,
 * starting from its initial z.
 */
using UnityEngine;

[System.Serializable]
public class FOVIndependent : MonoBehaviour
{
	private Camera cam;
	private float plus;
	private float originalZ;
	
	// Use this for initialization
	public virtual void Start ()
	{
		cam=Camera.mainCamera;
		
		plus=0.023529412f;
		originalZ=this.transform.localPosition.z;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		float newZ;
		// At 78 degrees, z becomes originalZ minus 10 times 0.023529412, about 0.235 lower.
		newZ=originalZ -(cam.fieldOfView - 68)*plus;
		this.transform.localPosition= new Vector3(this.transform.localPosition.x,this.transform.localPosition.y,newZ);
	}
	
	public virtual void Main ()
	{
	}
}
