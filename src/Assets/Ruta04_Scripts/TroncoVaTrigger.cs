/*
 * Runs a timed tapping test. A layer 8 collider entering slows time to a tenth, locks the
 * FoxfRunner controls, plays TroncoCae and shows five buttons at shuffled grid cells. The _Update
 * coroutine polls touches and advances correct only when the buttons are tapped in order 1 to 5. A
 * wrong tap, or five taps in all, ends polling and restores time. OnTriggerExit then reads
 * correct: a value of five releases the controls and forces a jump, and any other value turns all
 * buttons red.
 */
using UnityEngine;

[System.Serializable]
public class TroncoVaTrigger : MonoBehaviour {
    public Animation animationTarget;
    
    public GUITexture button1;
    public GUITexture button2;
    public GUITexture button3;
    public GUITexture button4;
    public GUITexture button5;
    
    /// <summary>
    /// Keeps _Update polling. It is set false on the first wrong tap, after five taps, or on a
    /// failed exit, and nothing here sets it true again.
    /// </summary>
    private bool getTouch = true;
    /// <summary>
    /// Number of buttons tapped in sequence. A wrong tap subtracts one, so tapping 1, 2, 3 and then
    /// 5 takes it through 0, 1, 2, 3, 2.
    /// </summary>
    private int correct;
    /// <summary>
    /// Counts hits on any button, right or wrong; five hits end polling even if some of them were
    /// wrong.
    /// </summary>
    private int numTouches;
    
    private FoxfRunner foxRunner;
    private AudioSource soundQuick;
    private AudioSource soundArbol;
    private AudioSource clickSound;
    private AudioSource nopeSound;
    
    public virtual void Start() {
        soundQuick = (AudioSource) transform.GetComponent(typeof(AudioSource));
        soundArbol = (AudioSource) transform.parent.Find("TroncoVA").GetComponent(typeof(AudioSource));
        clickSound = (AudioSource) GameObject.FindWithTag("clickSound").GetComponent(typeof(AudioSource));
        nopeSound = (AudioSource) GameObject.FindWithTag("nopeSound").GetComponent(typeof(AudioSource));
        // Looks the component up by its type name string; the cast requires the result to be a
        // FoxfRunner.
        foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent("FoxfRunner");
        // Nine cell origins of a 3x3 grid in 96-unit steps, laid out for a reference screen 320
        // pixels wide.
        UnityScript.Lang.Array positions = new UnityScript.Lang.Array();
        positions.Add(new Vector2(-144, 48));
        positions.Add(new Vector2(-48, 48));
        positions.Add(new Vector2(48, 48));
        positions.Add(new Vector2(-144, -48));
        positions.Add(new Vector2(-48, -48));
        positions.Add(new Vector2(48, -48));
        positions.Add(new Vector2(-144, -144));
        positions.Add(new Vector2(-48, -144));
        positions.Add(new Vector2(48, -144));
        UnityScript.Lang.Array newpositions = new UnityScript.Lang.Array();
        int index = 0;
        // Moves a random remaining cell into newpositions until none are left, which gives a
        // shuffled order; only the last five are popped below.
        while (positions.length > 0) {
            index = (int) Mathf.Floor(UnityEngine.Random.value * positions.length);
            newpositions.Add(positions[index]);
            positions.RemoveAt(index);
        }
        Vector2 v;
        v = new Vector2();
        v = (Vector2) newpositions.Pop();
        // Everything is scaled by Screen.width/320 and cells are 96 wide. On a 640-wide screen,
        // cell (-144, 48) becomes an inset at (-288, 96) sized 192x192.
        button1.pixelInset = new Rect(v.x * (Screen.width / 320f), v.y * (Screen.width / 320f), 96 * (Screen.width / 320f), 96 * (Screen.width / 320f));
        v = (Vector2) newpositions.Pop();
        button2.pixelInset = new Rect(v.x * (Screen.width / 320f), v.y * (Screen.width / 320f), 96 * (Screen.width / 320f), 96 * (Screen.width / 320f));
        v = (Vector2) newpositions.Pop();
        button3.pixelInset = new Rect(v.x * (Screen.width / 320f), v.y * (Screen.width / 320f), 96 * (Screen.width / 320f), 96 * (Screen.width / 320f));
        v = (Vector2) newpositions.Pop();
        button4.pixelInset = new Rect(v.x * (Screen.width / 320f), v.y * (Screen.width / 320f), 96 * (Screen.width / 320f), 96 * (Screen.width / 320f));
        v = (Vector2) newpositions.Pop();
        button5.pixelInset = new Rect(v.x * (Screen.width / 320f), v.y * (Screen.width / 320f), 96 * (Screen.width / 320f), 96 * (Screen.width / 320f));
    }
    
    public virtual void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == 8) {
            soundQuick.Play();
            foxRunner.invalidateControlls = true;
            // Scaled time runs at a tenth of normal speed, but the polling coroutine still runs
            // every frame because WaitForEndOfFrame does not depend on the time scale.
            Time.timeScale = 0.1f;
            animationTarget.Play("TroncoCae");
            button1.enabled = true;
            button2.enabled = true;
            button3.enabled = true;
            button4.enabled = true;
            button5.enabled = true;
            // Polling starts here and works on the correct, numTouches and getTouch fields that
            // OnTriggerExit also reads and writes.
            StartCoroutine(_Update());
        }
    }
    
    public virtual void OnTriggerExit(Collider other) {
        if (other.gameObject.layer == 8) {
            soundQuick.Stop();
            playArbol();
            // Only five in-order taps reach 5, because any wrong tap also stops polling.
            if (correct == 5) {
                Time.timeScale = 1;
                foxRunner.forceSalto = true;
                foxRunner.invalidateControlls = false;
                return;
            }
            // Leaving the trigger before all five buttons are tapped counts as failure, even if no
            // wrong button was pressed.
            if (!nopeSound.isPlaying) nopeSound.Play();
            button1.color = Color.red;
            button2.color = Color.red;
            button3.color = Color.red;
            button4.color = Color.red;
            button5.color = Color.red;
            getTouch = false;
            Time.timeScale = 1;
        }
    }
    
    public virtual void playArbol() {
        if (soundArbol) soundArbol.Play();
    }
    
    public virtual System.Collections.IEnumerator _Update() {
        while (getTouch) {
            int count = Input.touchCount;
            int i = 0;
            while (i < count) {
                Touch touch = Input.GetTouch(i);
                // Only touches in the Began phase count, and the else-if chain lets one touch hit
                // at most one button, checked from button1 upward.
                if (touch.phase == TouchPhase.Began)
                    if (button1.HitTest((Vector3)touch.position)) {
                        numTouches += 1;
                        // Button n is right only when correct equals n-1, that is, when every
                        // earlier button has already been tapped.
                        if (correct == 0) {
                            clickSound.Play();
                            correct += 1;
                            button1.color = Color.green;
                        } else {
                            if (!nopeSound.isPlaying) nopeSound.Play();
                            // A wrong tap turns every button red, stops polling and restores
                            // normal time at once.
                            correct -= 1;
                            button1.color = Color.red;
                            button2.color = Color.red;
                            button3.color = Color.red;
                            button4.color = Color.red;
                            button5.color = Color.red;
                            getTouch = false;
                            Time.timeScale = 1;
                        }
                    } else if (button2.HitTest((Vector3)touch.position)) {
                        numTouches += 1;
                        if (correct == 1) {
                            // Each later correct tap raises the click pitch by 0.07, so the fifth
                            // click plays 0.28 above the first; the pitch goes back to 1 after
                            // polling.
                            clickSound.pitch = clickSound.pitch + 0.07f;
                            clickSound.Play();
                            correct += 1;
                            button2.color = Color.green;
                        } else {
                            if (!nopeSound.isPlaying) nopeSound.Play();
                            correct -= 1;
                            button1.color = Color.red;
                            button2.color = Color.red;
                            button3.color = Color.red;
                            button4.color = Color.red;
                            button5.color = Color.red;
                            getTouch = false;
                            Time.timeScale = 1;
                        }
                    } else if (button3.HitTest((Vector3)touch.position)) {
                        numTouches += 1;
                        if (correct == 2) {
                            clickSound.pitch = clickSound.pitch + 0.07f;
                            clickSound.Play();
                            correct += 1;
                            button3.color = Color.green;
                        } else {
                            if (!nopeSound.isPlaying) nopeSound.Play();
                            correct -= 1;
                            button1.color = Color.red;
                            button2.color = Color.red;
                            button3.color = Color.red;
                            button4.color = Color.red;
                            button5.color = Color.red;
                            getTouch = false;
                            Time.timeScale = 1;
                        }
                    } else if (button4.HitTest((Vector3)touch.position)) {
                        numTouches += 1;
                        if (correct == 3) {
                            clickSound.pitch = clickSound.pitch + 0.07f;
                            clickSound.Play();
                            correct += 1;
                            button4.color = Color.green;
                        } else {
                            if (!nopeSound.isPlaying) nopeSound.Play();
                            correct -= 1;
                            button1.color = Color.red;
                            button2.color = Color.red;
                            button3.color = Color.red;
                            button4.color = Color.red;
                            button5.color = Color.red;
                            getTouch = false;
                            Time.timeScale = 1;
                        }
                    } else if (button5.HitTest((Vector3)touch.position)) {
                        numTouches += 1;
                        if (correct == 4) {
                            clickSound.pitch = clickSound.pitch + 0.07f;
                            clickSound.Play();
                            correct += 1;
                            button5.color = Color.green;
                        } else {
                            if (!nopeSound.isPlaying) nopeSound.Play();
                            correct -= 1;
                            button1.color = Color.red;
                            button2.color = Color.red;
                            button3.color = Color.red;
                            button4.color = Color.red;
                            button5.color = Color.red;
                            getTouch = false;
                            Time.timeScale = 1;
                        }
                    }
                i++;
            }
            // This check runs after all touches of the frame are handled, so several touches in
            // one frame can push numTouches past five.
            if (numTouches >= 5) {
                getTouch = false;
                Time.timeScale = 1;
            }
            yield return new WaitForEndOfFrame();
        }
        // The buttons stay visible, in their last colours, for three more frames before they are
        // hidden.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        button1.enabled = false;
        button2.enabled = false;
        button3.enabled = false;
        button4.enabled = false;
        button5.enabled = false;
        // Waits at most one frame for the click to finish before resetting the pitch to 1.
        if (clickSound.isPlaying) yield return null;
        clickSound.pitch = 1;
    }
}
