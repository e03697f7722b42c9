/*
 * Holds an object's starting pose and, once _Start is called, attaches it to followTo and slides
 * it along local z until it is far enough back to be deactivated. The world height is pinned every
 * frame in LateUpdate, and resetScene detaches the object and restores the pose that Start
 * recorded.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Bouillon : MonoBehaviour
{
	public virtual void Start()
	{
		initPos = transform.position;
		initRot = transform.rotation;
	}

	public virtual void _Start()
	{
		// Parenting comes before the local position edit, so the -0.52 height is measured in
		// followTo's space.
		transform.parent = followTo;
		var v = transform.localPosition;
		v.y = (-0.52f);
		transform.localPosition = v;
		StartCoroutine(mUpdate());
	}

	public virtual IEnumerator mUpdate()
	{
		yield return new WaitForSeconds(4f);
		var mTime = 10f;
		while (transform.localPosition.z > (-5f))
		{
			var v = transform.localPosition;
			// Moves 0.4 units per second along negative local z; from z = 0 the loop ends after
			// about 12.5 seconds.
			var v0 = v.z = transform.localPosition.z - Time.deltaTime * 0.4f;
			transform.localPosition = v;
			mTime -= Time.deltaTime;
			yield return null;
		}
		gameObject.SetActiveRecursively(false);
	}

	public virtual void LateUpdate()
	{
		var v = transform.position;
		// Runs after the frame's other updates, so this world height overrides any height the
		// parenting gave.
		var v0 = v.y = 0.005596787f;
		transform.position = v;
	}

	public virtual void resetScene()
	{
		transform.parent = null;
		transform.position = initPos;
		transform.rotation = initRot;
	}

	public virtual void Main()
	{
	}

	public Bouillon()
	{
		initPos = default(Vector3);
		initRot = default(Quaternion);
	}

	public Transform followTo;
	private Vector3 initPos;
	private Quaternion initRot;
}
