/*
 * Runs an in-game pause menu made of a GUITexture pause button and three collider buttons for
 * resume, restart and scene select, shown over a background tagged PauseFondo. Start hides the
 * menu and starts one input coroutine. That loop records which control a press began on and acts
 * when the press is released. ActivePause slows time and pauses audio, and DesActivePause undoes
 * both. The restart and scene-select paths hand over to the StageScore on the object tagged
 * ScoreLocal.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PauseButton : MonoBehaviour
{
	public Collider restart;

	public Collider resume;

	public Collider selectScene;

	private Transform fondo;

	private GUITexture pauseButton;

	/// <summary>
	/// Set when a press begins over the pause button; the release only pauses while this is still
	/// true, so sliding onto the button does nothing.
	/// </summary>
	private bool pauseTouch;

	private bool resumeTouch;

	private bool restartTouch;

	private bool selectTouch;

	/// <summary>
	/// True when an object tagged ScoreManager existed at Start; only then is the scene-select
	/// button shown while paused.
	/// </summary>
	private bool scoreGlobalAvalible;

	public bool isPaused;

	private AudioSource clickSound;

	private AudioSource backSound;

	private AudioListener listener;

	public GameObject loading;

	public Animation loadAnim;

	public PauseButton() {}
	public virtual void Start()
	{
		clickSound = (AudioSource) GameObject.FindWithTag("clickSound").GetComponent(typeof(AudioSource));
		backSound = (AudioSource) GameObject.FindWithTag("backSound").GetComponent(typeof(AudioSource));
		listener = (AudioListener) Camera.mainCamera.GetComponent(typeof(AudioListener));
		var _gScore = GameObject.FindWithTag("ScoreManager");
		if (_gScore) scoreGlobalAvalible = true;
		pauseButton = (GUITexture) transform.GetComponent(typeof(GUITexture));
		var _fondo = GameObject.FindWithTag("PauseFondo");
		if (_fondo) fondo = _fondo.transform;
		restart.transform.gameObject.active = false;
		resume.transform.gameObject.active = false;
		selectScene.transform.gameObject.active = false;
		fondo.gameObject.SetActiveRecursively(false);
		bool movil = false;
		// Only one input loop runs: touch on Android and iPhone players, and the mouse on every
		// other platform, the editor included.
		if (Application.platform == RuntimePlatform.Android) movil = true;
		if (Application.platform == RuntimePlatform.IPhonePlayer) movil = true;
		if (movil) StartCoroutine_Auto(_UpdateTouch()); else StartCoroutine_Auto(mouseUpdate());
	}

	public virtual IEnumerator mouseUpdate()
	{
		Ray _ray = new Ray();
		RaycastHit _hit = new RaycastHit();
		while (true)
		{
			if (Input.GetMouseButtonDown(0))
			{
				// While paused, a press is tested against the three menu colliders with a ray from
				// the cursor reaching 100 units; otherwise only the pause texture is hit-tested in
				// screen pixels.
				if (isPaused)
				{
					_ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
					resumeTouch = resume.Raycast(_ray, out _hit, 100f);
					restartTouch = restart.Raycast(_ray, out _hit, 100f);
					selectTouch = selectScene.Raycast(_ray, out _hit, 100f);
				}
				else pauseTouch = pauseButton.HitTest(Input.mousePosition);
			}
			if (Input.GetMouseButtonUp(0))
			{
				_ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
				// Of the four controls, only the pause button checks that the press also began on
				// it; resume, restart and select fire on any release over their collider.
				if (pauseButton.HitTest(Input.mousePosition) && pauseTouch)
				{
					clickSound.pitch = 1;
					clickSound.Play();
					ActivePause();
					pauseTouch = false;
				}
				if (resume.Raycast(_ray, out _hit, 100f))
				{
					StartCoroutine_Auto(DesActiveBack());
					DesActivePause();
					resumeTouch = false;
				}
				if (restart.Raycast(_ray, out _hit, 100f))
				{
					StartCoroutine_Auto(DesActiveClick());
					RestartScene();
					restartTouch = false;
				}
				if (selectScene.Raycast(_ray, out _hit, 100f))
				{
					StartCoroutine_Auto(DesActiveBack());
					SelectScene();
					selectTouch = false;
				}
				// Every flag is cleared on each release, hit or not, so a press never carries over
				// to a later release.
				pauseTouch = false;
				resumeTouch = false;
				restartTouch = false;
				selectTouch = false;
			}
			yield return null;
		}
	}

	public virtual IEnumerator _UpdateTouch()
	{
		Ray _ray = new Ray();
		RaycastHit _hit = new RaycastHit();
		while (true)
		{
			int _count = Input.touchCount;
			// Each touch is handled in the same frame with the same checks as the mouse loop, so
			// two fingers ending together can trigger two actions.
			for (int t = 0; t < _count; t++)
			{
				Touch _touch = Input.GetTouch(t);
				if (_touch.phase == TouchPhase.Began)
				{
					if (isPaused)
					{
						_ray = Camera.mainCamera.ScreenPointToRay(_touch.position);
						resumeTouch = resume.Raycast(_ray, out _hit, 100f);
						restartTouch = restart.Raycast(_ray, out _hit, 100f);
						selectTouch = selectScene.Raycast(_ray, out _hit, 100f);
					}
					else pauseTouch = pauseButton.HitTest(_touch.position);
				}
				if (_touch.phase == TouchPhase.Ended)
				{
					_ray = Camera.mainCamera.ScreenPointToRay(_touch.position);
					if (pauseButton.HitTest(_touch.position) && pauseTouch)
					{
						clickSound.pitch = 1;
						clickSound.Play();
						ActivePause();
						pauseTouch = false;
					}
					if (resume.Raycast(_ray, out _hit, 100f))
					{
						StartCoroutine_Auto(DesActiveBack());
						DesActivePause();
						resumeTouch = false;
					}
					if (restart.Raycast(_ray, out _hit, 100f))
					{
						StartCoroutine_Auto(DesActiveClick());
						RestartScene();
						restartTouch = false;
					}
					if (selectScene.Raycast(_ray, out _hit, 100f))
					{
						StartCoroutine_Auto(DesActiveBack());
						SelectScene();
						selectTouch = false;
					}
					pauseTouch = false;
					resumeTouch = false;
					restartTouch = false;
					selectTouch = false;
				}
			}
			yield return null;
		}
	}

	public virtual void ActivePause()
	{
		// Pausing only works at normal speed: with any other timeScale, including the 0.0001 set
		// below, the call returns unchanged.
		if (Time.timeScale != 1) return;
		isPaused = true;
		AudioListener.pause = true;
		Time.timeScale = 0.0001f;
		restart.transform.gameObject.active = true;
		resume.transform.gameObject.active = true;
		// The select button appears only when a ScoreManager was found at Start.
		if (scoreGlobalAvalible) selectScene.transform.gameObject.active = true;
		fondo.gameObject.SetActiveRecursively(true);
	}

	public virtual void DesActivePause()
	{
		isPaused = false;
		AudioListener.pause = false;
		Time.timeScale = 1;
		restart.transform.gameObject.active = false;
		resume.transform.gameObject.active = false;
		selectScene.transform.gameObject.active = false;
		fondo.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Resumes the audio listener and plays the back sound two frames later; the pause state itself
	/// is left to the caller.
	/// </summary>
	public virtual IEnumerator DesActiveBack()
	{
		AudioListener.pause = false;
		yield return null;
		yield return null;
		backSound.Play();
	}

	public virtual IEnumerator DesActiveClick()
	{
		AudioListener.pause = false;
		yield return null;
		yield return null;
		clickSound.pitch = 1;
		clickSound.Play();
	}

	/// <summary>
	/// Clears isPaused, but timeScale is set back to 1 and ResetSceneClear called only when an
	/// object tagged ScoreLocal exists; the menu objects are not hidden here.
	/// </summary>
	public virtual void RestartScene()
	{
		isPaused = false;
		var _gScore = GameObject.FindWithTag("ScoreLocal");
		StageScore _local = null;
		if (_gScore)
		{
			_local = (StageScore) _gScore.transform.GetComponent(typeof(StageScore));
			Time.timeScale = 1;
			_local.ResetSceneClear();
		}
	}

	public virtual void SelectScene()
	{
		isPaused = false;
		// Stops every AudioSource found in the scene before the loading object is shown.
		var _audioClips = (AudioSource[]) UnityEngine.Object.FindObjectsOfType(typeof(AudioSource));
		AudioSource audioC;
		foreach (AudioSource audioC_ in _audioClips)
		{
			audioC = audioC_;
			audioC.Stop();
		}
		loading.SetActiveRecursively(true);
		// Time stays scaled here, so the animation speed is set to its inverse: at the paused
		// 0.0001 it is 10000, which runs the clip at real-time pace; at 1 it stays 1.
		loadAnim["zapatilla_conductor"].speed = 1 / Time.timeScale;
		loadAnim.Play();
		var _gScore = GameObject.FindWithTag("ScoreLocal");
		StageScore _local = null;
		if (_gScore)
		{
			_local = (StageScore) _gScore.transform.GetComponent(typeof(StageScore));
			_local.LoadSelectScene();
		}
	}
	public virtual void Main() {}
}
