using UnityEngine;
using System.Collections;

// script usado para comprobar si se ha hecho el bonus y hay que
// cargar la fantasma en vez de la ciudad
[System.Serializable]
public class CiudadIntromanager : MonoBehaviour
{
	
	private ScoreManagerGlobal scoreGlobal;
	private bool skip;
	private bool touch_;
    private AudioSource jingle;
    private AudioSource citySound;
	
	public IEnumerator Start()
	{
		bool bool_true = true;
        float relation = 1.5f;
        float width = Screen.width;
        float height = Screen.height;
        // Height over width. Screens taller than 3:2 get a larger orthographic size, for example
        // 640x1136, which gives about 1.775.
        relation = height / width;
        if (relation > 1.501f)
            Camera.main.orthographicSize = 19;

        jingle = (AudioSource)GameObject.FindWithTag("jingle").GetComponent(typeof(AudioSource));
        citySound = (AudioSource)transform.GetComponent(typeof(AudioSource));
        
		scoreGlobal = (ScoreManagerGlobal) GameObject.FindWithTag ("ScoreManager").transform.GetComponent(typeof(ScoreManagerGlobal));
		
		// The flag is cleared before loading, so the ghost scene is shown once each time the flag
		// is set.
		if (scoreGlobal.showFantasmaEscene == bool_true)
		{
			scoreGlobal.showFantasmaEscene = false;
			scoreGlobal.sceneToLoad = 11;
            citySound.Play();
            yield return StartCoroutine(jingleSound());
            Application.LoadLevel("Nuevo_PWU_Ghost");
		}
		else
		{
			// Only this branch lets a tap skip to the loading scene. The ghost branch always plays
			// both sounds in full.
			skip = true;
			scoreGlobal.sceneToLoad = 11;
            citySound.Play();
            yield return StartCoroutine(jingleSound());
            Application.LoadLevel("Loading");

        }
	}
    /// <summary>
    /// Waits for the city sound to finish, then plays the jingle and waits for that too.
    /// </summary>
    public IEnumerator jingleSound()
    {
        while (citySound.isPlaying)
            yield return null;
        jingle.Play();

        while (jingle.isPlaying)
            yield return null;

    }

    public void Update()
	{
		bool bool_true = true;
		if (skip == false) return;
		for (int i=0;i<Input.touchCount;++i) 
		{
            Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began)
				touch_ = true;
			// A tap needs a Began seen after skipping was enabled, so a finger already down at
			// that moment does not skip.
			if ((touch.phase == TouchPhase.Ended) && (touch_ == bool_true))
			{
				scoreGlobal.sceneToLoad = 11;
                Application.LoadLevel("Loading");
                break;
			}
		}
	}
}
// script usado para comprobar si se ha hecho el bonus y hay que
// cargar la fantasma en vez de la ciudad
