/*
 * Spawns power-up pickups one at a time on a timer, cycling through five prefab slots in a
 * shuffled order. Start finds the fox, its collider and the level generator, shuffles the slots
 * and launches nextPowerUp. That coroutine waits secondsToNext, asks the generator for a track
 * piece and places the current slot's prefab at that piece's "DUMMYPU" child. After each attempt
 * nextNextPowerUp watches getLastPowerUp for about 22 seconds and, if it stays false, calls
 * breakCycle to run nextPowerUp again. isCounting stops a second nextPowerUp from running while
 * one is waiting, and resetScene destroys what was spawned and reruns Start.
 */
using UnityEngine;
using System.Collections;
using Array = UnityScript.Lang.Array;
using Random = UnityEngine.Random;

[System.Serializable]
public class ColocaPowerUP : MonoBehaviour
{
    private Transform foxTransform;
    private RandomLevel02 randomScript;

    public GameObject bebidaPU;
    public GameObject fantasmaPU;
    public GameObject imanPU;
    public GameObject turboPU; 
    public GameObject agilityPU; 

    private GameObject power1;
    private GameObject power2;
    private GameObject power3;
    private GameObject power4;
    private GameObject power5;

    private int actualPower;
    private bool isCounting;
    /// <summary>
    /// Delay in scaled seconds between the start of nextPowerUp and each spawn attempt.
    /// </summary>
    public int secondsToNext = 20;
    /// <summary>
    /// Cleared on every spawn attempt; if it becomes true while nextNextPowerUp is polling, that
    /// watcher ends without starting a new cycle.
    /// </summary>
    public bool getLastPowerUp;

    /// <summary>
    /// Holds every instance spawned since the last Start, so resetScene can destroy them all.
    /// </summary>
    private Array arrayPowerUps;

    private FoxfRunner foxRunner;

    public GameObject newPowerUP;

    // Restart all parameters in the scene
    public virtual void resetScene()
    {
        actualPower = 0;
        isCounting = false;
        getLastPowerUp = false;

        if(arrayPowerUps != null)
        {

            for(int i = 0; i < arrayPowerUps.length; i++)
            {
                // The cast to Object uses Unity's bool conversion, which is false for entries
                // already destroyed, so those are skipped.
                if((Object)arrayPowerUps[i])
                {
                    Destroy((Object)arrayPowerUps[i]);                    
                }
            }
            arrayPowerUps.Clear();
        }
        if(newPowerUP)
        {
            Destroy(newPowerUP);
        }

        // Stops pending timers so an old nextPowerUp or nextNextPowerUp cannot spawn into the
        // reset scene.
        StopAllCoroutines();

        // Rebuilds the list, refinds references, reshuffles the order and starts a fresh
        // nextPowerUp.
        Start();

    }

    public virtual void Start () 
    {
        arrayPowerUps = new Array();
        foxRunner = (FoxfRunner)GameObject.FindWithTag ("FoxTag").GetComponent("FoxfRunner");
        foxTransform = GameObject.FindGameObjectWithTag("FoxCollider").transform;
        randomScript = GameObject.FindGameObjectWithTag ("generator").GetComponent<RandomLevel02>();
        randomOrder();
        StartCoroutine (nextPowerUp());
    }

    public virtual void randomOrder()
    {
        Array arrPow = new Array();
        arrPow.Add(imanPU);
        arrPow.Add(bebidaPU);
        arrPow.Add(turboPU);
        arrPow.Add(fantasmaPU);
        arrPow.Add(agilityPU);


        // After the shuffle, slots power1..power5 take array positions 0..4.
        RandomizeArray(arrPow);
        
        power1 = (GameObject)arrPow[0];
        power2 = (GameObject)arrPow[1];
        power3 = (GameObject)arrPow[2];
        power4 = (GameObject)arrPow[3];
        power5 = (GameObject)arrPow[4];
    }

    public virtual void RandomizeArray(Array arr) 
    {
        for (int i = arr.length - 1; i > 0; i--) {
            // With int bounds Range excludes the upper value, so r runs 0..i-1 and element i
            // always swaps with an earlier slot; for five items the first pass swaps index 4 with
            // one of 0..3.
            int r = UnityEngine.Random.Range(0, i);
            object tmp = arr[i];
            arr[i] = arr[r];
            arr[r] = tmp;
        }
    }

    public virtual IEnumerator nextPowerUp()
    {
        // A cycle is already waiting, so this call does nothing.
        if (isCounting)
        {
            yield break;
        }			
        else
        {          
            isCounting = true;
            actualPower = actualPower + 1;

            // actualPower steps 1..5; the call after slot 5 makes it 6, which reshuffles and
            // restarts at slot 1.
            if (actualPower >= 6)
            {
                randomOrder();
                actualPower = 1;
            }

            yield return new WaitForSeconds (secondsToNext);

            // If placaje is set after the wait, nothing spawns and isCounting stays true, so later
            // nextPowerUp calls return at once until resetScene clears it.
            if(foxRunner.placaje)
            {
                yield break;
            }
            else
            {
                Transform posiTrackPU = randomScript.getPowerUpTrack();

                // No track piece is available, so this round spawns nothing but still arms the
                // watcher.
                if(posiTrackPU == null)
                {
                    isCounting = false;
                    getLastPowerUp = false;
                    StartCoroutine (nextNextPowerUp());
                }
                else
                {
                    Transform posiTransfPU = posiTrackPU.Find("DUMMYPU");

                    // A track piece without a "DUMMYPU" child is skipped, though flags are still
                    // reset below.
                    if(posiTransfPU != null)
                    {
                    
                        Vector3 powerUpPos = posiTransfPU.position;
                        Quaternion powerUpRot = posiTransfPU.rotation;

                        if(actualPower == 1)
                        {
                            newPowerUP = (GameObject)Instantiate(power1, powerUpPos, powerUpRot);
                            arrayPowerUps.Add(newPowerUP);
                        }
                        else if(actualPower == 2)
                        {
                            newPowerUP = (GameObject)Instantiate(power2, powerUpPos, powerUpRot);
                            arrayPowerUps.Add(newPowerUP);
                        }
                        else if(actualPower == 3)
                        {
                            newPowerUP = (GameObject)Instantiate(power3, powerUpPos, powerUpRot);
                            arrayPowerUps.Add(newPowerUP);
                        }
                        else if(actualPower == 4)
                        {
                            newPowerUP = (GameObject)Instantiate(power4, powerUpPos, powerUpRot);
                            arrayPowerUps.Add(newPowerUP);
                        }
                        else if(actualPower == 5)
                        {
                            newPowerUP = (GameObject)Instantiate(power5, powerUpPos, powerUpRot);
                            arrayPowerUps.Add(newPowerUP);
                        }
                        Debug.Log("instantiate " + newPowerUP.name);
                        
                    }
                    isCounting = false;
                    getLastPowerUp = false;
                    StartCoroutine (nextNextPowerUp());

                }

            }
            
        }
        

    }

    public virtual IEnumerator nextNextPowerUp()
    {
        bool initialState = true;
        float seconds1 = Time.timeSinceLevelLoad;
        float seconds2 = Time.timeSinceLevelLoad;

        // Polls every 2 scaled seconds, so there are about 11 checks before the 22-second limit.
        while(seconds2 - seconds1 < 22)
        {
            yield return new WaitForSeconds (2);
            seconds2 = Time.timeSinceLevelLoad;

            if(getLastPowerUp == initialState)
            {
                yield break;
            }
        }

        if(!getLastPowerUp)
        {
            breakCycle();
        }
    }

    public virtual void breakCycle()
    {
        StartCoroutine (nextPowerUp());
    }

}
