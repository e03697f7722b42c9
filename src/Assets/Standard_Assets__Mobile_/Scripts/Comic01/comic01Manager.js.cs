/*
 * Plays an intro cutscene: it fits the orthographic camera to tall screens, starts the attached
 * audio silenced for one second, restores its pitch, and half a second later starts all nine
 * assigned animations together. Awake must run first because Start relies on the AudioSource it
 * caches. loadNextLevel switches to the scene at build index 2.
 */
using System.Collections;
using System;

[Serializable]
public class comic01Manager : UnityEngine.MonoBehaviour
{
	private UnityEngine.AudioSource mSound;

	public UnityEngine.Animation  anim0;

	public UnityEngine.Animation  anim1;

	public UnityEngine.Animation  anim2;

	public UnityEngine.Animation  anim3;

	public UnityEngine.Animation  anim4;

	public UnityEngine.Animation  anim5;

	public UnityEngine.Animation  anim6;

	public UnityEngine.Animation  name0;

	public UnityEngine.Animation  fundir;

	private float  mTime;

	public virtual void  Awake()
	{
		float relShine = 1.5f;
		float w = UnityEngine.Screen.width;
		float h = UnityEngine.Screen.height;
		// The ratio is height over width, so only screens taller than about 3:2 change the camera
		// size. For example, 640x1136 gives 1.775 and sets 12.15, while 768x1024 gives 1.333 and
		// keeps the scene's size.
		relShine = h / w;
		if (!(relShine <= 1.501f))
		{
			UnityEngine.Camera.main.orthographicSize = 12.15f;
		}
		mSound = (UnityEngine.AudioSource) ((UnityEngine.Component) ((UnityEngine.Component) this).transform).GetComponent(typeof(UnityEngine.AudioSource));
	}
	public virtual IEnumerator Start()
	{
		mSound.Play();
		// Pitch 0 keeps the clip playing but silent for the first second.
		mSound.pitch = 0;
		yield return new UnityEngine.WaitForSeconds(1F);
		mSound.pitch = 1;
		yield return new UnityEngine.WaitForSeconds(0.5F);
		playAll();
	}

	public virtual void  playAll()
	{
		anim0.Play();
		anim1.Play();
		anim2.Play();
		anim3.Play();
		anim4.Play();
		anim5.Play();
		anim6.Play();
		fundir.Play();
		name0.Play();
	}

	public virtual void  loadNextLevel()
	{
		UnityEngine.Debug.Log(mTime);
		UnityEngine.Application.LoadLevel(2);
	}

	public virtual void  Main()
	{
	}
}
