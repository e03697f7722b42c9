/*
 * Plays the "comboCount" animation at 1.3x speed while fading in the shared material of child
 * "Combo". Once the animation ends, it fades that material out and deactivates this object.
 * upAlpha and downAlpha cancel each other through exitUp and exitDown: each clears its own flag
 * and sets the other's.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic; 
[System.Serializable] 
public  class comboAnim  : MonoBehaviour
{
	private	Animation  animationTarget;
	private	bool  desactivate;
	private	Material  _material;
	private	Transform  combo;
	private	bool  exitUp;
	private	bool  exitDown;

	public virtual  void Start ()
	{
		animationTarget = (Animation)transform.GetComponent(typeof(Animation));
		combo = transform.Find("Combo");
		var  alpha =  0;
		Color  mycolor = combo.renderer.sharedMaterial.color;
		mycolor.a = alpha;
		combo.renderer.sharedMaterial.color = mycolor;
	}

	public virtual  IEnumerator PlayCombo (  )
	{
		// Stopping and rewinding lets a new combo restart the count animation from its start.
		if (animationTarget.isPlaying)
		{
			animationTarget.Stop("comboCount");
		}
		exitUp = true;
		exitDown = true;
		yield return null;
		animationTarget["comboCount"].speed = 1.3f;
		animationTarget.Play("comboCount");
		// upAlpha runs until its first yield before downAlpha starts. downAlpha therefore clears
		// exitDown after upAlpha has set it, so the fade-in does not cancel the fade-out.
		StartCoroutine(upAlpha());
		desactivate = true;
		StartCoroutine(downAlpha());
	}

	public virtual  IEnumerator downAlpha (  )
	{
		exitDown = false;
		_material = combo.renderer.sharedMaterial;
		while (desactivate)
		{
			// The fade-out waits for comboCount to finish. Setting exitUp then stops any fade-in
			// still in progress.
			if (!animationTarget.isPlaying)
			{
				exitUp = true;
				yield return null;
				var  alpha =  1;
				Color  mycolor = _material.color;
				mycolor.a = alpha;
				_material.color = mycolor;
				while (_material.color.a > 0)
				{
					if (exitDown)
					{
						yield break;
					}
					// Alpha falls by 2 per second, so a fade from 1 takes about 0.5 s.
					var  al = _material.color.a-Time.deltaTime*2;
					mycolor = _material.color;
					mycolor.a = al;
					_material.color = mycolor;
					yield return null;
				}
				desactivate = false;
				gameObject.SetActiveRecursively(false);
			}
			yield return null;
		}
	}

	public virtual  IEnumerator upAlpha (  )
	{
		exitUp = false;
		_material = combo.renderer.sharedMaterial;
		exitDown = true;
		yield return null;
		var  alpha =  0;
		Color  mycolor = _material.color;
		mycolor.a = alpha;
		_material.color = mycolor;
		while (_material.color.a < 1)
		{
			if (exitUp)
			{
				yield break;
			}
			// Alpha rises by 4 per second, so a fade from 0 to 1 takes about 0.25 s.
			var  al = _material.color.a+Time.deltaTime*4;
			mycolor = _material.color;
			mycolor.a = al;
			_material.color = mycolor;
			yield return null;
		}
	}

	public virtual  void Main (  )
	{
	}

}
