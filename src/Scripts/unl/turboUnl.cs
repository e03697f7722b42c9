/*
 * Turbo pickup that starts a boost on the runner and ends it after a distance set by the turbo
 * power-up level. Start reads the level from the generator's ScoreLocalUnl and hides the pickup at
 * level 0. The first trigger by a layer-8 collider starts the boost and a coroutine. That
 * coroutine waits on the rail camera's distanceRunned, then ends the boost and asks ColocaPowerUP
 * for the next power-up.
 */
using UnityEngine;
using System.Collections;
 
public class turboUnl : MonoBehaviour
{
    int level;
    ScoreLocalUnl scoreLU;
    FoxfRunnerUnl foxRunner;
    CameraRunnerUnl camRunner;
    ColocaPowerUP colocaPU;
    /// <summary>
    /// Boost lengths in distanceRunned units for levels 1 to 5.
    /// </summary>
    public int distanceLevel1 = 100;
    public int distanceLevel2 = 200;
    public int distanceLevel3 = 400;
    public int distanceLevel4 = 600;
    public int distanceLevel5 = 1000;

    public Renderer render1;
    public Renderer render2;
    /// <summary>
    /// Counts handled triggers; only the first one acts.
    /// </summary>
    int once = 0;

	// Use this for initialization
	void Start () {
        scoreLU = (ScoreLocalUnl)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ScoreLocalUnl));
        level = scoreLU.numTurboPU;
        colocaPU = (ColocaPowerUP)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ColocaPowerUP));
        if (level == 0) transform.parent.gameObject.SetActiveRecursively(false);
        foxRunner = (FoxfRunnerUnl)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunnerUnl));
        camRunner = (CameraRunnerUnl)GameObject.FindGameObjectWithTag("RailCam").transform.GetComponent(typeof(CameraRunnerUnl));
	}

	public virtual void OnTriggerEnter ( Collider other   ){
		if(other.gameObject.layer == 8){
            Debug.Log("triggered");
            // once is raised before the boost check. If the runner is already boosting or
            // invisible, this pickup is spent without effect.
            if(once > 0) return;
            once++;
            if (!foxRunner.isInvisibleBoostUnl && !foxRunner.boostStateUNL) {
                // The pickup is untagged and detached from its parent, so it no longer moves with
                // it while its renderers are hidden.
                transform.parent.tag = "Untagged";
                transform.parent.parent = null;
                render1.enabled = false;
                render2.enabled = false;
                colocaPU.getLastPowerUp = true;
                foxRunner.setUpBoost();
                StartCoroutine(desactivateTurbo());
            }

        }
    }

    public virtual IEnumerator desactivateTurbo(){
        float actualDistance = camRunner.distanceRunned;
        float distanceToRun;
        // Unknown levels fall back to level 1. At level 3, for example, the boost lasts 400 units
        // beyond the distance at pickup.
        if (level == 1) distanceToRun = distanceLevel1;
        else if (level == 2) distanceToRun = distanceLevel2;
        else if (level == 3) distanceToRun = distanceLevel3;
        else if (level == 4) distanceToRun = distanceLevel4;
        else if (level == 5) distanceToRun = distanceLevel5;
        else distanceToRun = distanceLevel1;
        Debug.Log(distanceToRun);
        // Checked once per frame until the camera has covered the distance.
        while (camRunner.distanceRunned - actualDistance < distanceToRun) { yield return null; }
        // The pickup's renderers reappear when the boost is ended and the next power-up is
        // started.
        render1.enabled = true;
        render2.enabled = true;
        StartCoroutine(foxRunner.setDownBoost());
        StartCoroutine(colocaPU.nextPowerUp());
    }
  
	void  Main () {}
}
