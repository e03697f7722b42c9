/*
 * Plays a second cutscene and then loads the next scene on its own. The camera renders nothing
 * until the animations start, so the first frames show no still poses. The sound runs silent for
 * one second at pitch 0 and then at normal pitch. About 14 seconds after Start, loadNextLevel
 * shows a loading animation and loads build index 1 in the background.
 */
using System.Collections;
using System;

[Serializable]
public class comic02Manager : UnityEngine.MonoBehaviour
{
	private UnityEngine.AudioSource mSound;

	public UnityEngine.Animation  anim1;

	public UnityEngine.Animation  anim2;

	public UnityEngine.Animation  anim3;

	public UnityEngine.Animation  anim4;

	public UnityEngine.Animation  anim5;

	public UnityEngine.Animation  anim6;

	public UnityEngine.Animation  anim7;

	public UnityEngine.GameObject  loading;

	public UnityEngine.Animation  loadAnim;

	public virtual void  Awake()
	{
		float relShine = 1.5f;
		float w = UnityEngine.Screen.width;
		float h = UnityEngine.Screen.height;
		relShine = h / w;
		if (!(relShine <= 1.501f))
		{
			UnityEngine.Camera.main.orthographicSize = 12.15f;
		}
		mSound = (UnityEngine.AudioSource) ((UnityEngine.Component) ((UnityEngine.Component) this).transform).GetComponent(typeof(UnityEngine.AudioSource));
	}
	public virtual IEnumerator Start()
	{
		// The original mask is saved here and restored once the seven animations have started.
		int mask = UnityEngine.Camera.mainCamera.cullingMask;
		UnityEngine.Camera.mainCamera.cullingMask = 0;
		mSound.Play();
		mSound.pitch = 0;
		yield return new UnityEngine.WaitForSeconds(1F);
		mSound.pitch = 1;
		yield return new UnityEngine.WaitForSeconds(2F);
		anim1.Play();
		anim2.Play();
		anim3.Play();
		anim4.Play();
		anim5.Play();
		anim6.Play();
		anim7.Play();
		UnityEngine.Camera.mainCamera.cullingMask = mask;
		yield return new UnityEngine.WaitForSeconds(11F);
		loadNextLevel();
	}

	public virtual void  Update()
	{
	}

	public virtual void  loadNextLevel()
	{
		UnityEngine.Debug.Log("nextLevel");
		loading.SetActiveRecursively(true);
		// Speed 1/timeScale cancels any game slow-down or speed-up, so the loading clip plays at
		// real-time rate. For example, timeScale 0.5 gives speed 2.
		loadAnim["zapatilla_conductor"].speed = 1 / UnityEngine.Time.timeScale;
		loadAnim.Play();
		UnityEngine.Application.LoadLevelAsync(1);
	}

	public virtual void  Main()
	{
	}
}
