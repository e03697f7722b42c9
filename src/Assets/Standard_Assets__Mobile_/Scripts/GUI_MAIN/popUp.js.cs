/*
 * Handles clicks on a pop-up, using a camera tagged "GUICam" for raycasts. While the pop-up is
 * enabled, a coroutine checks each frame for a click. The close collider hands focus back to the
 * die window and hides the pop-up, and either tap collider opens an external web page.
 */
using System.Collections;
using System;

[Serializable]
public class popUp : UnityEngine.MonoBehaviour
{
	public DieWindow  dieWin;

	private bool  loop;

	private UnityEngine.Camera  cam2d;

	public UnityEngine.Collider  closeButton;

	public UnityEngine.Collider  tap1Button;

	public UnityEngine.Collider  tap2Button;

	private bool  started;

	public virtual void  Start()
	{
		cam2d = (UnityEngine.Camera) UnityEngine.GameObject.FindWithTag("GUICam").GetComponent(typeof(UnityEngine.Camera));
		started = true;
		// On the first enable OnEnable runs before Start and returns at once because started is
		// false. This call starts the loop once the camera is known.
		OnEnable();
	}

	public virtual void  OnEnable()
	{
		if (!started)
		{
			return;
		}
		loop = true;
		StartCoroutine_Auto(mUpdate());
	}

	public virtual void  OnDisable()
	{
		loop = false;
		StopAllCoroutines();
	}

	public virtual IEnumerator mUpdate()
	{
		while (loop)
		{
			// Input is ignored while the GUI camera is disabled.
			while (!((UnityEngine.Behaviour) cam2d).enabled)
			{
				yield return null;
			}
			if (UnityEngine.Input.GetMouseButtonDown(0))
			{
				UnityEngine.Ray ray = cam2d.ScreenPointToRay(UnityEngine.Input.mousePosition);
				UnityEngine.RaycastHit hit;
				hit = default(UnityEngine.RaycastHit);
				// Each collider is hit-tested on its own, up to 100 units along the ray, so one
				// click is checked against all three.
				if (closeButton.Raycast(ray, out hit, 100F))
				{
					StartCoroutine_Auto(dieWin.setFocus());
					((UnityEngine.Component) this).gameObject.SetActiveRecursively(false);
				}
				if (tap1Button.Raycast(ray, out hit, 100F) || tap2Button.Raycast(ray, out hit, 100F))
				{
					UnityEngine.Application.OpenURL("http://shop.example/?IDD=0");
				}
			}
			yield return null;
		}
	}

	public virtual void  Main()
	{
	}
}
