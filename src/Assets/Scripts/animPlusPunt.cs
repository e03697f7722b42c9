/*
 * Fades in the shared material of the child "Combos+", holds it for 0.1 s, fades it out, then
 * deactivates this object. upAlpha and downAlpha cancel each other through exitUp and exitDown:
 * each clears its own flag when it starts and sets the other's, and each loop checks its own flag
 * every frame. Calls should go through PlayPlusPunt, which waits for the fade-in to finish before
 * starting the fade-out.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic; 
[System.Serializable] 
public  class animPlusPunt  : MonoBehaviour
{
	private	bool  desactivate;
	private	Material  _material;
	private	Transform  combo;
	private	bool  exitUp;
	private	bool  exitDown;

	public virtual  void Start ()
	{
		combo = transform.Find("Combos+");
		var  alpha =  0;
		// Writing the shared material hides the text on every renderer that uses this material,
		// not only this one.
		Color  mycolor = combo.renderer.sharedMaterial.color;
		mycolor.a = alpha;
		combo.renderer.sharedMaterial.color = mycolor;
	}

	public virtual  IEnumerator PlayPlusPunt (  )
	{
		// Setting both flags stops any earlier fade still running; the yield gives those
		// coroutines a frame to see the flags.
		exitUp = true;
		exitDown = true;
		yield return null;
		yield return StartCoroutine(upAlpha());
		yield return new WaitForSeconds(0.1f);
		desactivate = true;
		StartCoroutine(downAlpha());
	}

	public virtual  IEnumerator downAlpha (  )
	{
		exitDown = false;
		_material = combo.renderer.sharedMaterial;
		while (desactivate)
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
				// Alpha falls by 2 per second, so a fade from 1 takes about 0.5 s; at 60 fps that
				// is about 0.033 per frame.
				var  al = _material.color.a-Time.deltaTime*2;
				mycolor = _material.color;
				mycolor.a = al;
				_material.color = mycolor;
				yield return null;
			}
			desactivate = false;
			// The object stays inactive until something else reactivates it before the next
			// PlayPlusPunt.
			gameObject.SetActiveRecursively(false);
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
			// Alpha rises by 6 per second, so a fade from 0 to 1 takes about 0.17 s.
			var  al = _material.color.a+Time.deltaTime*6;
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
