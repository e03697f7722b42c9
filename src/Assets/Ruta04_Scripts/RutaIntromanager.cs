/*
 * Fits the camera to tall screens, plays the city sound and then the jingle, sets sceneToLoad to
 * 21 and loads the next scene. The showImanEscene flag picks the destination and is cleared when
 * used. Only the other branch sets skip, which lets a tap in Update load the next scene early.
 */
using UnityEngine;

[System.Serializable]
public class RutaIntromanager : MonoBehaviour {
    private ScoreManagerGlobal scoreGlobal;
    private bool skip;
    private bool touch_;
    private AudioSource jingle;
    private AudioSource citySound;
    
    public virtual System.Collections.IEnumerator Start() {
        bool a = true;
        float relation = 1.5f;
        float width = Screen.width;
        float height = Screen.height;
        // Height over width: a 640x1136 screen gives 1136/640 = 1.775, which is above 1.501, so
        // the camera gets size 19; a 320x480 screen gives 1.5 and keeps its size.
        relation = height / width;
        if (!(relation <= 1.501f)) Camera.main.orthographicSize = 19;
        jingle = (AudioSource) GameObject.FindWithTag("jingle").GetComponent(typeof(AudioSource));
        citySound = (AudioSource) transform.GetComponent(typeof(AudioSource));
        scoreGlobal = (ScoreManagerGlobal) GameObject.FindWithTag("ScoreManager").transform.GetComponent(typeof(ScoreManagerGlobal));
        if (scoreGlobal.showImanEscene == a) {
            scoreGlobal.showImanEscene = false;
            scoreGlobal.sceneToLoad = 21;
            citySound.Play();
            yield return StartCoroutine(jingleSound());
            Application.LoadLevel("Nuevo_PWU_Iman");
            yield break;
        }
        skip = true;
        scoreGlobal.sceneToLoad = 21;
        citySound.Play();
        yield return StartCoroutine(jingleSound());
        Application.LoadLevel("Loading");
        yield break;
    }
    
    public virtual System.Collections.IEnumerator jingleSound() {
        while (citySound.isPlaying) yield return null;
        jingle.Play();
        while (jingle.isPlaying) yield return null;
    }
    
    public virtual void Update() {
        bool w = true;
        if (!skip) return;
        for (int i = 0; i < Input.touchCount; i++) {
            Touch touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Began) touch_ = true;
            // touch_ is never reset, so once any touch has begun, a later Ended phase from any
            // finger triggers the skip.
            if (touch.phase == TouchPhase.Ended && touch_ == w) {
                scoreGlobal.sceneToLoad = 21;
                Application.LoadLevel("Loading");
                break;
            }
        }
    }
}
