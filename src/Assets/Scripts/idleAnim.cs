/*
 * Crossfades into the "idle" animation over 0.1 s, playing it at one tenth of its normal speed.
 */
using UnityEngine; 
[System.Serializable] 
public  class idleAnim  : MonoBehaviour
{
	private	Animation  animationTarget;

	public virtual  void Start ()
	{
		animationTarget = (Animation)transform.GetComponent(typeof(Animation));
		animationTarget["idle"].speed = 0.1f;
		animationTarget.CrossFade("idle", 0.1f);
	}

	public virtual  void Update ()
	{
	}

	public virtual  void Main (  )
	{
	}

}
