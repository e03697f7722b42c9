/*
 * Shows this renderer only on frames when the parent's CharacterController reports it is grounded,
 * so the shadow hides during jumps.
 */
using UnityEngine; 
[System.Serializable] 
public  class fakeShadow  : MonoBehaviour
{
	private	CharacterController  controller;
	private	Renderer  mRender;

	public virtual  void Start ()
	{
		controller = (CharacterController)transform.parent.GetComponent(typeof(CharacterController));
		mRender = renderer;
	}

	public virtual  void Update ()
	{
		var  boolean =  true;
		if (controller.isGrounded == boolean)
		{
			mRender.enabled = true;
		}
		else
		{
			mRender.enabled = false;
		}
	}

	public virtual  void Main (  )
	{
	}

}
