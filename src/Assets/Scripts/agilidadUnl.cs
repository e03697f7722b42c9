/*
 * Implements a timed agility power-up whose level comes from the generator's ScoreLocalUnl.
 * Touching it on layer 8 hides the renderers, turns on agility on the FoxNode runner and raises
 * the music pitch. endBebida then waits a level-based time, undoes all of that and asks
 * ColocaPowerUP for the next power-up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class agilidadUnl : MonoBehaviour
{
    private int level;

    private ScoreLocalUnl scoreLU;

    private EnergyUnl energyBarra;

    private ColocaPowerUP colocaPU;

    public Renderer render1;

    public Renderer render2;

    private AudioSource recogeSound;

    private AudioSource fondoSound;

    public int tiempoLevel1;

    public int tiempoLevel2;

    public int tiempoLevel3;

    public int tiempoLevel4;

    public int tiempoLevel5;

    private FoxfRunnerUnl foxRunner;

    /// <summary>
    /// Never reset in this class, so each instance reacts to one trigger only.
    /// </summary>
    private int once;

    public agilidadUnl()
    {
        tiempoLevel1 = 5;
        tiempoLevel2 = 10;
        tiempoLevel3 = 15;
        tiempoLevel4 = 20;
        tiempoLevel5 = 30;
    }

    public virtual void Start()
    {
        scoreLU = (ScoreLocalUnl)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ScoreLocalUnl));
        level = scoreLU.numAgilityPU;
        colocaPU = (ColocaPowerUP)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ColocaPowerUP));
        // With level 0, the whole parent hierarchy is switched off, so it cannot be touched.
        if (level == 0) ((Component)transform.parent).gameObject.SetActiveRecursively(false);
        recogeSound = (AudioSource)((Component)transform).GetComponent(typeof(AudioSource));
        foxRunner = (FoxfRunnerUnl)GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunnerUnl));
        fondoSound =
            ((musicUnl)GameObject.FindGameObjectWithTag("musicUNL").GetComponent(typeof (musicUnl))).actualMusic;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 8)
        {
            Debug.Log("triggered");
            if (once > 0) return;
            once++;
            render1.enabled = false;
            render2.enabled = false;
            colocaPU.getLastPowerUp = true;
            recogeSound.Play();
            foxRunner.agility = true;
            foxRunner.activateAgility();
            fondoSound.pitch = 1.2f;
            // Detaches the parent from its own parent; Unity keeps its world position when the
            // parent changes.
            transform.parent.parent = null;
            StartCoroutine(endBebida());
        }
    }

    public virtual IEnumerator endBebida()
    {
        float timeToRun = default(float);
        float nextTime = default(float);
        int currentLevel = level;
        // Levels 1 to 5 pick the matching duration, and anything else falls back to tiempoLevel1;
        // with the defaults, level 3 gives 15 s.
        if (currentLevel == 1)
            timeToRun = tiempoLevel1;
        else if (currentLevel == 2)
            timeToRun = tiempoLevel2;
        else if (currentLevel == 3)
            timeToRun = tiempoLevel3;
        else if (currentLevel == 4)
            timeToRun = tiempoLevel4;
        else if (currentLevel == 5)
            timeToRun = tiempoLevel5;
        else
            timeToRun = tiempoLevel1;
        // Time.time is compared each frame, so the wait follows scaled game time.
        nextTime = Time.time + timeToRun;
        while (Time.time < nextTime) yield return null;
        render1.enabled = true;
        render2.enabled = true;
        foxRunner.agility = false;
        foxRunner.DesactivateAgility();
        fondoSound.pitch = 1;
        // The next power-up coroutine runs on this component, so Unity stops it if this object is
        // deactivated or destroyed.
        StartCoroutine_Auto(colocaPU.nextPowerUp());
    }

    public virtual void Main()
    {
    }
}
