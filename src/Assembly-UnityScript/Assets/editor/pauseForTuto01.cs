/*
 * Trigger that locks and later unlocks FoxfRunner controls according to num. Start sets the
 * invalidate flags for num 1, 2 or 3, unless the StageScore tagged "ScoreLocal" has a non-zero
 * check1 or check2 score. When a collider on layer 8 enters, pauseForSendos points the FollowNode
 * camera at target, slows time, clears flags for that num and then restores the camera target.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class pauseForTuto01 : MonoBehaviour
{
    public Transform target;

    public int num;

    private FollowNode camScript;

    private FoxfRunner foxRunner;

    private StageScore scoreLocal;

    public void Start()
    {
        // FollowNode sits on the main camera's parent, not on the camera itself.
        camScript = ((FollowNode)((Component)Camera.mainCamera.transform.parent).GetComponent(typeof(FollowNode)));
        foxRunner = ((FoxfRunner)((GameObject)GameObject.FindWithTag("FoxTag")).GetComponent(typeof(FoxfRunner)));
        var go = default(GameObject);
        go = GameObject.FindWithTag("ScoreLocal");
        if (go)
        {
            scoreLocal = ((StageScore)((Component)go.transform).GetComponent(typeof(StageScore)));
        }
        if (scoreLocal && (scoreLocal.check1Puntuacion != 0 || scoreLocal.check2Puntuacion != 0))
        {
            return;
        }
        if (num == 1)
        {
            foxRunner.invalidateControlls = true;
        }
        if (num == 2)
        {
            foxRunner.invalidateSalto = true;
            foxRunner.invalidateAgacho = true;
        }
        if (num == 3)
        {
            foxRunner.invalidateAgacho = true;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (((Component)other).gameObject.layer == 8)
        {
            StartCoroutine(pauseForSendos());
        }
    }

    public IEnumerator pauseForSendos()
    {
        StartCoroutine(camScript.changeTarget(target));
        yield return new WaitForSeconds(0.3f);
        // WaitForSeconds counts scaled time, so 0.01 s at timeScale 0.01 lasts about one real
        // second.
        Time.timeScale = 0.01f;
        yield return new WaitForSeconds(0.01f);
        Time.timeScale = 1;
        // num 1 keeps invalidateSalto and invalidateAgacho set, num 2 keeps only invalidateAgacho,
        // and num 3 clears all three.
        if (num == 1)
        {
            foxRunner.invalidateControlls = false;
            foxRunner.invalidateSalto = true;
            foxRunner.invalidateAgacho = true;
        }
        if (num == 2)
        {
            foxRunner.invalidateControlls = false;
            foxRunner.invalidateSalto = false;
            foxRunner.invalidateAgacho = true;
        }
        if (num == 3)
        {
            foxRunner.invalidateControlls = false;
            foxRunner.invalidateSalto = false;
            foxRunner.invalidateAgacho = false;
        }
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(camScript.resetTarget());
    }

    public void Main()
    {
    }
}
