/*
 * Keeps the skybox object centred on the assigned camera by copying its position after all Update
 * calls in each frame.
 */
using System;

[Serializable]
public class skybox : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform  mCamera;

	public virtual void  Start()
	{
	}

	public virtual void  LateUpdate()
	{
		((UnityEngine.Component) this).transform.position = mCamera.position;
	}

	public virtual void  Main()
	{
	}
}
