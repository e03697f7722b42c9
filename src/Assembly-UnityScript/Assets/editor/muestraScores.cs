/*
 * Runs a score screen. Start reads the scene's figures from the ScoreManagerGlobal tagged
 * "ScoreManager", resets the five star animations and hides every button, then after two seconds
 * runs two count-up coroutines side by side. RecountScoreZapas ticks the collected count toward
 * its total. RecountScore ticks the points and lights stars as the running total crosses
 * thresholds derived from sceneMAX. When the points count ends, RecountScore writes the star count
 * if newRecord was set, enables buttons and starts a touch or mouse loop chosen by platform, which
 * loads the next, select or reset scene.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class muestraScores : MonoBehaviour
{
    /// <summary>
    /// Shared manager that supplies the figures and receives the star count; the input loops also
    /// read and change its sceneToLoad.
    /// </summary>
    private ScoreManagerGlobal scoreGlobal;

    public Animation estrella1;

    public Animation estrella2;

    public Animation estrella3;

    public Animation estrella4;

    public Animation estrella5;

    public TextMesh numZapText;

    public TextMesh puntacionText;

    public GUITexture buttonSig;

    public GUITexture buttonSelect;

    public GUITexture buttonReset;

    public GUITexture buttonTwitter;

    public GUITexture buttonFacebook;

    /// <summary>
    /// Copy of the manager's newRecord taken in Start; RecountScore calls writeEstrellas only when
    /// it is true.
    /// </summary>
    private bool isNewRecord;

    /// <summary>
    /// sceneToLoad minus one, passed to writeEstrellas as the scene index.
    /// </summary>
    private int numScene;

    /// <summary>
    /// Amount still to count in RecountScoreZapas; the loop ends once it reaches zero or below.
    /// </summary>
    private int zapasScore;

    /// <summary>
    /// Maximum from sceneMAX; shown after the slash, used for the star scale and for the zapas tick
    /// delay.
    /// </summary>
    private float numZap;

    /// <summary>
    /// Points still to count; the last step can overshoot below zero, which is why the final
    /// display reads scenePuntuacion instead of a running value.
    /// </summary>
    private int puntuacion;

    /// <summary>
    /// Points scale for the star thresholds: the sum of 10*i for i from 1 to numZap-2, so numZap 10
    /// gives 10*(1+2+…+8) = 360.
    /// </summary>
    private int punt5estrellas;

    public AudioSource clickSound;

    public AudioSource pointsSound;

    public AudioSource zapaSoundSound;

    public AudioSource estrellaSound;

    public IEnumerator Start()
    {
        var relation = default(float);
        relation = 1.5f;
        var width = default(float);
        width = Screen.width;
        var height = default(float);
        height = Screen.height;
        // Height over width: 1080x1920 gives about 1.78, which is above 1.501, so the main
        // camera's field of view becomes 64, while 640x960 gives 1.5 and keeps the camera's own
        // value.
        relation = height / width;
        if (!(relation <= 1.501f))
        {
            Camera.main.fieldOfView = 64;
        }
        // Stars start on estrellas_desactivas and buttons start hidden; RecountScore turns them on
        // only after counting ends.
        estrella1.Play("estrellas_desactivas");
        estrella2.Play("estrellas_desactivas");
        estrella3.Play("estrellas_desactivas");
        estrella4.Play("estrellas_desactivas");
        estrella5.Play("estrellas_desactivas");
        buttonSig.enabled = false;
        buttonSelect.enabled = false;
        buttonReset.enabled = false;
        buttonTwitter.enabled = false;
        buttonFacebook.enabled = false;
        scoreGlobal = ((ScoreManagerGlobal)((Component)GameObject.FindWithTag("ScoreManager").transform).GetComponent(typeof(ScoreManagerGlobal)));
        numScene = scoreGlobal.sceneToLoad - 1;
        numZap = scoreGlobal.sceneMAX;
        zapasScore = scoreGlobal.sceneZapasScore;
        puntuacion = scoreGlobal.scenePuntuacion;
        isNewRecord = scoreGlobal.newRecord;
        // Cleared on the shared manager right after copying, so only the local isNewRecord decides
        // whether stars are written at the end.
        scoreGlobal.newRecord = false;
        numZapText.text = "x 00" + "/" + numZap;
        puntacionText.text = "0000";
        punt5estrellas = 0;
        // With numZap of 2 or less the loop body never runs and punt5estrellas stays 0.
        for (int i = 1; i <= numZap - 2; ++i)
        {
            punt5estrellas += 10 * i;
        }
        yield return new WaitForSeconds(2);
        // Both counters run concurrently; only RecountScore goes on to enable buttons and start
        // input handling.
        StartCoroutine(RecountScoreZapas());
        StartCoroutine(RecountScore());
    }

    public IEnumerator RecountScoreZapas()
    {
        var scoreEstrellas = default(int);
        scoreEstrellas = 0;
        var zapasConseguidas = default(int);
        zapasConseguidas = zapasScore;
        while (zapasScore > 0)
        {
            var resta = default(int);
            // Step per tick is total*deltaTime/3, at least 1. With 30 collected and deltaTime
            // 0.02, 3/0.02 = 150 and 30/150 = 0.2, which truncates to 0 and becomes 1.
            resta = (int)(zapasConseguidas / (3 / Time.deltaTime));
            if (resta <= 0)
            {
                resta = 1;
            }
            zapasScore -= resta;
            scoreEstrellas += resta;
            if (scoreEstrellas < 10)
            {
                // Pads single digits with a zero so the count always shows two digits, as in "x
                // 07/10".
                numZapText.text = "x 0" + scoreEstrellas + "/" + numZap;
            }
            else
            {
                numZapText.text = "x " + scoreEstrellas + "/" + numZap;
            }
            zapaSoundSound.Play();
            // numZap is a float, so each tick waits 3/numZap seconds, for example 0.3 s when
            // numZap is 10.
            yield return new WaitForSeconds(3 / numZap);
        }
        // Final text is written after the loop; if zapasScore started at 0 or below, the loop is
        // skipped and this shows "x 00/" plus numZap.
        if (scoreEstrellas < 10)
        {
            numZapText.text = "x 0" + scoreEstrellas + "/" + numZap;
        }
        else
        {
            numZapText.text = "x " + scoreEstrellas + "/" + numZap;
        }
    }

    public IEnumerator RecountScore()
    {
        var scoreEstrellas = default(int);
        scoreEstrellas = 0;
        var valorEstrella1 = default(int);
        valorEstrella1 = 0;
        var valorEstrella2 = default(int);
        valorEstrella2 = 0;
        var valorEstrella3 = default(int);
        valorEstrella3 = 0;
        var valorEstrella4 = default(int);
        valorEstrella4 = 0;
        var valorEstrella5 = default(int);
        valorEstrella5 = 0;
        // Star thresholds as fractions of punt5estrellas: with 360 they are 36, 72, 144 and 216,
        // and the fifth is 360-100 = 260.
        valorEstrella1 = (int)(punt5estrellas * 0.1f);
        valorEstrella2 = (int)(punt5estrellas * 0.2f);
        valorEstrella3 = (int)(punt5estrellas * 0.4f);
        valorEstrella4 = (int)(punt5estrellas * 0.6f);
        valorEstrella5 = punt5estrellas - 100;
        var oneEstrella = default(int);
        oneEstrella = 0;
        var puntuacionMAX = default(int);
        puntuacionMAX = puntuacion;
        while (puntuacion > 0)
        {
            var resta = default(int);
            // Same per-tick step as the zapas count: total*deltaTime/3, clamped to at least 1.
            resta = (int)(puntuacionMAX / (3 / Time.deltaTime));
            if (resta <= 0)
            {
                resta = 1;
            }
            puntuacion -= resta;
            scoreEstrellas += resta;
            // Zero-pads the running total to four digits, so 57 shows as "0057".
            if (scoreEstrellas < 10)
            {
                puntacionText.text = "000" + scoreEstrellas;
            }
            else if (scoreEstrellas < 100)
            {
                puntacionText.text = "00" + scoreEstrellas;
            }
            else if (scoreEstrellas < 1000)
            {
                puntacionText.text = "0" + scoreEstrellas;
            }
            else
            {
                puntacionText.text = scoreEstrellas.ToString();
            }
            // A star lights when the running total lands within plus or minus the current step of
            // its threshold, so a step that lands near it still hits; threshold 36 with step 5
            // lights at any total from 31 to 41. oneEstrella holds the last star lit, and the
            // sound plays only when the star just before was the last one lit, so a second hit on
            // the same star in its window stays silent.
            if (valorEstrella1 + resta >= scoreEstrellas && valorEstrella1 - resta <= scoreEstrellas)
            {
                estrella1.Play("estrellas_activate");
                if (oneEstrella == 0)
                {
                    estrellaSound.Play();
                }
                StartCoroutine(_Update1());
                oneEstrella = 1;
            }
            if (valorEstrella2 + resta >= scoreEstrellas && valorEstrella2 - resta <= scoreEstrellas)
            {
                estrella2.Play("estrellas_activate");
                if (oneEstrella == 1)
                {
                    estrellaSound.Play();
                }
                StartCoroutine(_Update2());
                oneEstrella = 2;
            }
            if (valorEstrella3 + resta >= scoreEstrellas && valorEstrella3 - resta <= scoreEstrellas)
            {
                estrella3.Play("estrellas_activate");
                if (oneEstrella == 2)
                {
                    estrellaSound.Play();
                }
                StartCoroutine(_Update3());
                oneEstrella = 3;
            }
            if (valorEstrella4 + resta >= scoreEstrellas && valorEstrella4 - resta <= scoreEstrellas)
            {
                estrella4.Play("estrellas_activate");
                if (oneEstrella == 3)
                {
                    estrellaSound.Play();
                }
                StartCoroutine(_Update4());
                oneEstrella = 4;
            }
            if (valorEstrella5 + resta >= scoreEstrellas && valorEstrella5 - resta <= scoreEstrellas)
            {
                estrella5.Play("estrellas_activate");
                if (oneEstrella == 4)
                {
                    estrellaSound.Play();
                }
                StartCoroutine(_Update5());
                oneEstrella = 5;
            }
            pointsSound.Play();
            yield return new WaitForSeconds(3 / puntuacionMAX);
        }
        // At least one star always ends up lit, even if the count never reached the first window
        // or puntuacion started at zero.
        if (oneEstrella == 0)
        {
            estrella1.Play("estrellas_activate");
            StartCoroutine(_Update1());
            oneEstrella = 1;
        }
        // Final text comes from scenePuntuacion, not the running total, which can end above it
        // after an overshooting last step.
        if (scoreGlobal.scenePuntuacion < 10)
        {
            puntacionText.text = "000" + scoreGlobal.scenePuntuacion;
        }
        else if (scoreGlobal.scenePuntuacion < 100)
        {
            puntacionText.text = "00" + scoreGlobal.scenePuntuacion;
        }
        else if (scoreGlobal.scenePuntuacion < 1000)
        {
            puntacionText.text = "0" + scoreGlobal.scenePuntuacion;
        }
        else
        {
            puntacionText.text = scoreGlobal.scenePuntuacion.ToString();
        }
        if (isNewRecord)
        {
            // Writes the last star lit, a value from 1 to 5 at this point, for scene numScene.
            scoreGlobal.writeEstrellas(numScene, oneEstrella);
        }
        buttonSig.enabled = true;
        // Select and reset appear only when sceneToLoad is 30 or less; above that only the next
        // button is enabled.
        if (scoreGlobal.sceneToLoad <= 30)
        {
            buttonSelect.enabled = true;
            buttonReset.enabled = true;
        }
        bool isMobile = false;
        // iPhone and Android players read touches; every other platform, including the editor,
        // uses the mouse.
        if(Application.platform == RuntimePlatform.IPhonePlayer)
	    {
		isMobile = true;
        }
	if (Application.platform == RuntimePlatform.Android)
	{
	    isMobile = true;
	}
        if (isMobile)
        {
		StartCoroutine(touchUpdate());
        }
        else
        {
		StartCoroutine(mouseUpdate());
        }
    }

    public IEnumerator mouseUpdate()
    {
        var selectB = default(bool);
        selectB = false;
        var resetB = default(bool);
        resetB = false;
        var playB = default(bool);
        playB = false;
        while (true)
        {
            var count = default(int);
            count = Input.touchCount;
            // GetMouseButtonDown is true only on the frame of the press, so holding the button
            // does not press again.
            if (Input.GetMouseButtonDown(0))
            {
                if (buttonSig.HitTest(Input.mousePosition) && !playB)
                {
                    playB = true;
                    clickSound.Play();
                    // Waiting until the click sound stops lets it play out before LoadLevel
                    // replaces the scene.
                    while (clickSound.isPlaying)
                    {
                        yield return null;
                    }
                    // sceneToLoad 31 loads "31scene" directly; any other value goes through
                    // "Loading".
                    if (scoreGlobal.sceneToLoad == 31)
                    {
                        Application.LoadLevel("31scene");
                        yield break;
                    }
                    else
                    {
                        Application.LoadLevel("Loading");
                        yield break;
                    }
                }
                if (buttonSelect.HitTest(Input.mousePosition) && !selectB)
                {
                    selectB = true;
                    clickSound.Play();
                    while (clickSound.isPlaying)
                    {
                        yield return null;
                    }
                    // Routes by range of sceneToLoad: up to 10 to SelectFaseBosque, 11 to 20 to
                    // SelectFaseCity, anything higher to SelectFaseRuta; 15, for example, opens
                    // SelectFaseCity.
                    if (scoreGlobal.sceneToLoad <= 10)
                    {
                        Application.LoadLevel("SelectFaseBosque");
                        yield break;
                    }
                    else if (scoreGlobal.sceneToLoad <= 20)
                    {
                        Application.LoadLevel("SelectFaseCity");
                        yield break;
                    }
                    else if (scoreGlobal.sceneToLoad <= 30)
                    {
                        Application.LoadLevel("SelectFaseRuta");
                        yield break;
                    }
                    else
                    {
                        Application.LoadLevel("SelectFaseRuta");
                        yield break;
                    }
                }
                if (buttonReset.HitTest(Input.mousePosition) && !resetB)
                {
                    resetB = true;
                    clickSound.Play();
                    // Decremented before "Loading" is loaded, so sceneToLoad ends one lower than
                    // the next button would leave it.
                    scoreGlobal.sceneToLoad = scoreGlobal.sceneToLoad - 1;
                    while (clickSound.isPlaying)
                    {
                        yield return null;
                    }
                    Application.LoadLevel("Loading");
                    yield break;
                }
            }
            yield return typeof(WaitForEndOfFrame);
        }
    }

    public IEnumerator touchUpdate()
    {
        var selectB = default(bool);
        selectB = false;
        var resetB = default(bool);
        resetB = false;
        var playB = default(bool);
        playB = false;
        while (true)
        {
            var count = default(int);
            count = Input.touchCount;
            // Checks every touch this frame; only TouchPhase.Began counts, so a held finger
            // presses once, and the first button hit ends the coroutine through yield break.
            for (int i = 0; i < count; ++i)
            {
                var touch = default(Touch);
                touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began)
                {
                    if (buttonSig.HitTest(touch.position) && !playB)
                    {
                        playB = true;
                        clickSound.Play();
                        while (clickSound.isPlaying)
                        {
                            yield return null;
                        }
                        if (scoreGlobal.sceneToLoad == 31)
                        {
                            Application.LoadLevel("31scene");
                            yield break;
                        }
                        else
                        {
                            Application.LoadLevel("Loading");
                            yield break;
                        }
                    }
                    if (buttonSelect.HitTest(touch.position) && !selectB)
                    {
                        selectB = true;
                        clickSound.Play();
                        while (clickSound.isPlaying)
                        {
                            yield return null;
                        }
                        if (scoreGlobal.sceneToLoad <= 10)
                        {
                            Application.LoadLevel("SelectFaseBosque");
                            yield break;
                        }
                        else if (scoreGlobal.sceneToLoad <= 20)
                        {
                            Application.LoadLevel("SelectFaseCity");
                            yield break;
                        }
                        else if (scoreGlobal.sceneToLoad <= 30)
                        {
                            Application.LoadLevel("SelectFaseRuta");
                            yield break;
                        }
                        else
                        {
                            Application.LoadLevel("SelectFaseRuta");
                            yield break;
                        }
                    }
                    if (buttonReset.HitTest(touch.position) && !resetB)
                    {
                        resetB = true;
                        clickSound.Play();
                        scoreGlobal.sceneToLoad = scoreGlobal.sceneToLoad - 1;
                        while (clickSound.isPlaying)
                        {
                            yield return null;
                        }
                        Application.LoadLevel("Loading");
                        yield break;
                    }
                }
            }
            yield return typeof(WaitForEndOfFrame);
        }
    }

    /// <summary>
    /// Waits frame by frame while estrella1 plays its activate or desactivas clip, then starts
    /// estrellas_loop once and ends; _Update2 to _Update5 do the same for their own stars.
    /// </summary>
    public IEnumerator _Update1()
    {
        var run = default(bool);
        run = true;
        while (run)
        {
            if (estrella1.IsPlaying("estrellas_activate") || estrella1.IsPlaying("estrellas_desactivas"))
            {
                yield return null;
            }
            else
            {
                estrella1.Play("estrellas_loop");
                run = false;
            }
        }
    }

    public IEnumerator _Update2()
    {
        var run = default(bool);
        run = true;
        while (run)
        {
            if (estrella2.IsPlaying("estrellas_activate") || estrella2.IsPlaying("estrellas_desactivas"))
            {
                yield return null;
            }
            else
            {
                estrella2.Play("estrellas_loop");
                run = false;
            }
        }
    }

    public IEnumerator _Update3()
    {
        var run = default(bool);
        run = true;
        while (run)
        {
            if (estrella3.IsPlaying("estrellas_activate") || estrella3.IsPlaying("estrellas_desactivas"))
            {
                yield return null;
            }
            else
            {
                estrella3.Play("estrellas_loop");
                run = false;
            }
        }
    }

    public IEnumerator _Update4()
    {
        var run = default(bool);
        run = true;
        while (run)
        {
            if (estrella4.IsPlaying("estrellas_activate") || estrella4.IsPlaying("estrellas_desactivas"))
            {
                yield return null;
            }
            else
            {
                estrella4.Play("estrellas_loop");
                run = false;
            }
        }
    }

    /// <summary>
    /// Started only from inside RecountScore's counting loop, since the fallback after that loop
    /// lights only the first star.
    /// </summary>
    public IEnumerator _Update5()
    {
        var run = default(bool);
        run = true;
        while (run)
        {
            if (estrella5.IsPlaying("estrellas_activate") || estrella5.IsPlaying("estrellas_desactivas"))
            {
                yield return null;
            }
            else
            {
                estrella5.Play("estrellas_loop");
                run = false;
            }
        }
    }

    public void Main()
    {
    }
}
