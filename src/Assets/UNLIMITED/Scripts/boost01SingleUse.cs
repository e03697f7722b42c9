/*
 * Shows a one-use boost button whose count comes from the scene's scoreGlobalUNL object, and turns
 * a press on it into a boost for the runner. _Start reads the count, finds the runner, the rail
 * camera and the GUI camera, and parks the button in the first free slot. It then clears
 * dontUpdate so Update starts polling input, unless the count is zero or the score object is
 * absent. A press that begins and ends on pauseCollider calls setUpBoost, spends one unit and
 * hides the button, and desactivateTurbo later calls setDownBoost.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class boost01SingleUse : MonoBehaviour
{
	/// <summary>
	/// Chosen once in _Start: true on Android and iOS, which makes Update read touches instead of
	/// the mouse.
	/// </summary>
	private bool isMobile;

	public AudioSource clickSound;

	private Camera cam2d;

	public Collider pauseCollider;

	/// <summary>
	/// Set when a press begins on pauseCollider; a release only counts while this is true, so a
	/// press that starts elsewhere and ends on the button does nothing.
	/// </summary>
	private bool pauseColliderButton;

	private FoxfRunnerUnl foxRunner;

	/// <summary>
	/// Gate for Update: true from construction until _Start finishes its setup, and set again after
	/// use, after the five-second timeout, or on resetScene.
	/// </summary>
	private bool dontUpdate;

	public float distanceToRun;

	private CameraRunnerUnl camRunner;

	public Renderer mRender;

	public Renderer renderText;

	public TextMesh mText;

	private scoreGlobalUNL globalScoreUNL;

	private bool isGlobalMode;

	/// <summary>
	/// 1 or 2 selects which scoreGlobalUNL counter this button shows and spends; any other value
	/// leaves the count at 0, so the button hides.
	/// </summary>
	public int numBoost;

	public GameObject slot01;

	public GameObject slot02;

	public GameObject slot03;

	public GameObject otherTurbo;

	public boost01SingleUse()
	{
		dontUpdate = true;
	}

	/// <summary>
	/// Shows the button again but leaves dontUpdate true, so input stays off until setup runs
	/// again. StopAllCoroutines also cancels a pending selfDestruction or desactivateTurbo, so
	/// setDownBoost is not started for a boost already under way.
	/// </summary>
	public virtual void resetScene()
	{
		renderText.enabled = true;
		mRender.enabled = true;
		pauseColliderButton = false;
		dontUpdate = true;
		StopAllCoroutines();
	}

	public virtual IEnumerator _Start()
	{
		int count = 0;
		clickSound = (AudioSource) GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
		isGlobalMode = false;
		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL) globalUNL.GetComponent(typeof(scoreGlobalUNL));
			if (numBoost == 1)
			{
				count = globalScoreUNL.numBoost01PU;
			}
			else if (numBoost == 2)
			{
				count = globalScoreUNL.numBoost02PU;
			}
			// Pads to two digits: 7 shows as "07", while 12 stays "12".
			string countText = count.ToString();
			if (countText.Length == 1)
			{
				countText = "0" + countText;
			}
			mText.text = countText;
			camRunner = (CameraRunnerUnl) ((Component) GameObject.FindGameObjectWithTag("RailCam").transform).GetComponent(typeof(CameraRunnerUnl));
			foxRunner = (FoxfRunnerUnl) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunnerUnl));
			cam2d = (Camera) GameObject.FindWithTag("GUICam").GetComponent(typeof(Camera));
			isMobile = false;
			if (Application.platform == RuntimePlatform.Android)
			{
				isMobile = true;
			}
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				isMobile = true;
			}
			// Started before the count check, so it also runs for a button that is hidden right
			// away.
			StartCoroutine_Auto(selfDestruction());
			dontUpdate = false;
			if (count == 0)
			{
				renderText.enabled = false;
				mRender.enabled = false;
				dontUpdate = true;
			}
			else
			{
				if (numBoost == 1)
				{
					// Boost 1 waits one frame and boost 2 waits two before looking at the slots,
					// so when both start together boost 1 takes the earlier free slot. Each takes
					// the first of slot01 to slot03 whose busy flag is clear; if all three are
					// busy, the button keeps its position.
					yield return null;
					if (!((slot) slot01.GetComponent(typeof(slot))).busy)
					{
						((slot) slot01.GetComponent(typeof(slot))).busy = true;
						yield return null;
						transform.position = slot01.transform.position;
					}
					else if (!((slot) slot02.GetComponent(typeof(slot))).busy)
					{
						((slot) slot02.GetComponent(typeof(slot))).busy = true;
						yield return null;
						transform.position = slot02.transform.position;
					}
					else if (!((slot) slot03.GetComponent(typeof(slot))).busy)
					{
						((slot) slot03.GetComponent(typeof(slot))).busy = true;
						yield return null;
						transform.position = slot03.transform.position;
					}
				}
				if (numBoost == 2)
				{
					yield return null;
					yield return null;
					if (!((slot) slot01.GetComponent(typeof(slot))).busy)
					{
						transform.position = slot01.transform.position;
						((slot) slot01.GetComponent(typeof(slot))).busy = true;
					}
					else if (!((slot) slot02.GetComponent(typeof(slot))).busy)
					{
						transform.position = slot02.transform.position;
						((slot) slot02.GetComponent(typeof(slot))).busy = true;
					}
					else if (!((slot) slot03.GetComponent(typeof(slot))).busy)
					{
						transform.position = slot03.transform.position;
						((slot) slot03.GetComponent(typeof(slot))).busy = true;
					}
				}
			}
		}
	}

	public virtual IEnumerator selfDestruction()
	{
		// Five seconds after setup, the button hides and stops taking input, whether or not it was
		// used.
		yield return new WaitForSeconds(5f);
		dontUpdate = true;
		renderText.enabled = false;
		mRender.enabled = false;
	}

	public virtual void Update()
	{
		if (dontUpdate)
		{
			return;
		}
		if (isMobile)
		{
			touchUpdate();
		}
		else
		{
			mouseUpdate();
		}
	}

	/// <summary>
	/// On TouchPhase.Began, records whether the touch hit pauseCollider. On TouchPhase.Ended, the
	/// boost fires only if the touch hit again, the press started on the button, and the runner is
	/// not already boosting. Every touch in the frame is checked, so a later touch's Began can
	/// overwrite pauseColliderButton.
	/// </summary>
	public virtual void touchUpdate()
	{
		Ray ray;
		RaycastHit hit;
		int touchCount = Input.touchCount;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began)
			{
				ray = cam2d.ScreenPointToRay(touch.position);
				if (pauseCollider.Raycast(ray, out hit, 100f))
				{
					pauseColliderButton = true;
				}
				else
				{
					pauseColliderButton = false;
				}
			}
			if (touch.phase == TouchPhase.Ended)
			{
				ray = cam2d.ScreenPointToRay(touch.position);
				if (pauseCollider.Raycast(ray, out hit, 100f) && pauseColliderButton && !foxRunner.boostStateUNL)
				{
					pauseColliderButton = false;
					clickSound.Play();
					foxRunner.setUpBoost();
					StartCoroutine(desactivateTurbo());
					renderText.enabled = false;
					mRender.enabled = false;
					dontUpdate = true;
					if (isGlobalMode)
					{
						if (numBoost == 1)
						{
							globalScoreUNL.numBoost01PU = globalScoreUNL.numBoost01PU - 1;
						}
						if (numBoost == 2)
						{
							globalScoreUNL.numBoost02PU = globalScoreUNL.numBoost02PU - 1;
						}
						globalScoreUNL.usedRocket = true;
					}
					// Deactivates otherTurbo and its children so it cannot be pressed as well.
					otherTurbo.SetActiveRecursively(false);
				}
			}
		}
	}

	/// <summary>
	/// Measures from the distance at the moment of the press. With distanceRunned 120 and
	/// distanceToRun 50, it waits frame by frame until the camera reaches 170, then starts
	/// setDownBoost as a coroutine on this component.
	/// </summary>
	public virtual IEnumerator desactivateTurbo()
	{
		float actualDistance = camRunner.distanceRunned;
		while (camRunner.distanceRunned - actualDistance < distanceToRun)
		{
			yield return null;
		}
		StartCoroutine_Auto(foxRunner.setDownBoost());
	}

	/// <summary>
	/// Mouse version of touchUpdate: the same press-and-release rule, using button 0 down and up.
	/// </summary>
	public virtual void mouseUpdate()
	{
		Ray ray;
		RaycastHit hit;
		int touchCount = Input.touchCount;
		if (Input.GetMouseButtonDown(0))
		{
			ray = cam2d.ScreenPointToRay(Input.mousePosition);
			if (pauseCollider.Raycast(ray, out hit, 100f))
			{
				pauseColliderButton = true;
			}
			else
			{
				pauseColliderButton = false;
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			ray = cam2d.ScreenPointToRay(Input.mousePosition);
			if (pauseCollider.Raycast(ray, out hit, 100f) && pauseColliderButton && !foxRunner.boostStateUNL)
			{
				pauseColliderButton = false;
				clickSound.Play();
				foxRunner.setUpBoost();
				StartCoroutine(desactivateTurbo());
				renderText.enabled = false;
				mRender.enabled = false;
				dontUpdate = true;
				if (isGlobalMode)
				{
					if (numBoost == 1)
					{
						globalScoreUNL.numBoost01PU = globalScoreUNL.numBoost01PU - 1;
					}
					if (numBoost == 2)
					{
						globalScoreUNL.numBoost02PU = globalScoreUNL.numBoost02PU - 1;
					}
					globalScoreUNL.usedRocket = true;
				}
				otherTurbo.SetActiveRecursively(false);
			}
		}
	}

	public virtual void Main()
	{
	}
}
