/*
 * Shows the camera runner's distance as a zero-padded number in a TextMesh every frame, and can
 * hide every renderer under this object by walking its transform tree.
 */
using System;

[Serializable]
public class DistanceRunned : UnityEngine.MonoBehaviour
{
	private CameraRunnerUnl camRunner;
	
	public UnityEngine.TextMesh mText;
	
	public virtual void Start()
	{
		this.camRunner = (CameraRunnerUnl)((UnityEngine.Component)UnityEngine.GameObject.FindGameObjectWithTag("RailCam").transform).GetComponent(typeof(CameraRunnerUnl));
		int totalDistance;
		totalDistance = 0;
		string pointsS;
	}
	
	public virtual void Update()
	{
		int totalDistance;
		totalDistance = (int)this.camRunner.distanceRunned;
		string pointsS;
		pointsS = string.Empty;
		// Pads to five digits, so 7 shows 00007 and 123 shows 00123; 10000 or more gets no
		// padding.
		if (totalDistance < 10)
		{
			pointsS = "0000";
		}
		else if (totalDistance < 100)
		{
			pointsS = "000";
		}
		else if (totalDistance < 1000)
		{
			pointsS = "00";
		}
		else if (totalDistance < 10000)
		{
			pointsS = "0";
		}
		pointsS = string.Concat(pointsS, string.Empty, totalDistance);
		this.mText.text = pointsS;
	}
	
	public virtual void desactiveRenders()
	{
		this.desactivateChild(((UnityEngine.Component)this).transform);
	}
	
	public virtual void desactivateChild(UnityEngine.Transform parent)
	{
		// Depth-first: children are handled before their parent, and every transform in the
		// subtree, the root included, has its renderer disabled if it has one.
		foreach (UnityEngine.Transform t in parent)
		{
			this.desactivateChild(t);
		}
		if ((bool)(UnityEngine.Object)((UnityEngine.Component)parent).renderer)
		{
			((UnityEngine.Component)parent).renderer.enabled = false;
		}
	}
}
