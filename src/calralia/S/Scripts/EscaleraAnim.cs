/*
 * Holds a staircase animation almost still from the moment the object becomes visible, and lets it
 * play at normal speed once the fox collider comes close enough.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EscaleraAnim : MonoBehaviour
{
	/// <summary>
	/// Unity runs this visibility message as a coroutine. The speed change after the yield happens
	/// only once checkDistance has finished.
	/// </summary>
	public virtual IEnumerator OnBecameVisible()
	{
		mAnim = (Animation)transform.parent.GetComponent(typeof(Animation));
		mFox = GameObject.FindGameObjectWithTag("FoxCollider").transform;
		mAnim.Rewind("EscaleraAnimation");
		// Speed 0.001 keeps the rewound animation close to its first frame while it waits.
		mAnim["EscaleraAnimation"].speed = (0.001f);
		mAnim.Play("EscaleraAnimation");
		yield return StartCoroutine(checkDistance());
		mAnim["EscaleraAnimation"].speed = (1);
	}

	public virtual IEnumerator checkDistance()
	{
		Debug.Log("checkDistance");
		var mDistance = (transform.position - mFox.position).sqrMagnitude;
		// 700 is a squared distance, so the loop waits until the fox is within about 26.5 units;
		// the distance is checked again every 0.1 seconds.
		while (mDistance > (700))
		{
			mDistance = (transform.position - mFox.position).sqrMagnitude;
			yield return new WaitForSeconds(0.1f);
		}
	}

	public virtual void Main()
	{
	}
	private Animation mAnim;
	private Transform mFox;
}
