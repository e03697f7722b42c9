/*
 * Handles a collectible: when an object on layer 8 enters its trigger, it adds a shoe to the
 * generator's ScoreLocalUnl, tops up the Energy object, plays its sound, shows zapaP at its spot
 * and hides its own children until the sound ends plus one second. The once flag blocks re-entry
 * for that whole sequence. isMoving lets setPosition and the pickup path share a single restore of
 * the saved pose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
[Serializable]
public class ZapatillaUnl : MonoBehaviour
{
    private puntSprites contadorZ;

    private bool contadorAvalible;

    private EnergyUnl energy;

    private bool energyAvalible;

    private int sumaEnergy;

    private StageScore scoreLocal;

    private AudioSource recogeSound;

    /// <summary>
    /// Stays true until the first pickup, so OnEnable and OnDisable skip resetting zapaP until it
    /// has been used once.
    /// </summary>
    private bool firstEnable;

    public GameObject zapaP;

    private bool once;

    private Vector3 originalPos;

    private Quaternion originalQuat;

    public bool isMoving;

    private ScoreLocalUnl scoreLU;

    private Animation mComplete;

    public ZapatillaUnl()
    {
        firstEnable = true;
    }

    /// <summary>
    /// Saves the current pose and, if isMoving is still set after 1.5 s, puts the object back there
    /// and restores its tag. The pickup path does the same restore, and clearing isMoving means
    /// whichever runs first does it.
    /// </summary>
    public virtual IEnumerator setPosition()
    {
        isMoving = true;
        originalPos = transform.position;
        originalQuat = transform.rotation;
        yield return new WaitForSeconds(1.5f);
        if (isMoving)
        {
            isMoving = false;
            transform.position = originalPos;
            transform.rotation = originalQuat;
            transform.tag = "Zapatilla";
        }
    }

    public virtual void OnEnable()
    {
        // Runs even on the first enable, so zapaP is hidden 0.1 s after every activation.
        StartCoroutine_Auto(waitAndDisable());
        if (firstEnable) return;
        // Lets the object be picked up again and returns zapaP, hidden, to sit under this object's
        // parent.
        once = false;
        zapaP.active = false;
        zapaP.transform.parent = transform.parent;
    }

    public virtual void OnDisable()
    {
        if (firstEnable) return;
        if ((bool)zapaP)
        {
            zapaP.active = false;
            zapaP.transform.parent = transform.parent;
        }
    }

    public virtual IEnumerator waitAndDisable()
    {
        yield return new WaitForSeconds(0.1f);
        zapaP.active = false;
    }

    public virtual void Start()
    {
        scoreLU = (ScoreLocalUnl)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ScoreLocalUnl));
        zapaP.active = false;
        recogeSound = (AudioSource)((Component)transform).GetComponent(typeof(AudioSource));
        GameObject gameObject = null;
        gameObject = GameObject.FindGameObjectWithTag("Energy");
        if ((bool)gameObject)
        {
            energy = (EnergyUnl)gameObject.GetComponent(typeof(EnergyUnl));
            energyAvalible = true;
            sumaEnergy = energy.suma;
        }
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (once) yield break;
        if (other.gameObject.layer == 8)
        {
            firstEnable = false;
            once = true;
            scoreLU.shoes = scoreLU.shoes + 1;
            // Parenting zapaP here, zeroing its local position and then unparenting it leaves it
            // at this object's world position but outside its hierarchy, so the child deactivation
            // below does not hide it.
            zapaP.transform.parent = transform;
            zapaP.transform.localPosition = new Vector3(0, 0, 0);
            zapaP.transform.parent = null;
            yield return null;
            zapaP.active = true;
            // Energy is capped at 100: with suma 20, an energy of 85 exceeds 80 and becomes 100,
            // while 70 becomes 90.
            if (energyAvalible)
                if (!(energy.energy > 100 - sumaEnergy))
                    energy.energy = energy.energy + sumaEnergy;
                else
                    energy.energy = 100;
            recogeSound.Play();
            // Hides every child while the sound plays; each element is coerced to Transform before
            // use.
            IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(transform);
            while (enumerator.MoveNext())
            {
                object currentValue = enumerator.Current;
                if (!(currentValue is Transform))
                    currentValue =
                        RuntimeServices.Coerce(currentValue, typeof (Transform));
                Transform child = (Transform)currentValue;
                {
                    ((Component)child).gameObject.SetActiveRecursively(false);
                    UnityRuntimeServices.Update(enumerator, child);
                }
            }
            while (recogeSound.isPlaying)
                yield return null;
            if (isMoving)
            {
                isMoving = false;
                transform.position = originalPos;
                transform.rotation = originalQuat;
                transform.tag = "Zapatilla";
            }
            yield return new WaitForSeconds(1f);
            IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(transform);
            while (enumerator2.MoveNext())
            {
                object currentValue2 = enumerator2.Current;
                if (!(currentValue2 is Transform))
                    currentValue2 =
                        RuntimeServices.Coerce(currentValue2, typeof (Transform));
                Transform child = (Transform)currentValue2;
                {
                    ((Component)child).gameObject.SetActiveRecursively(true);
                    UnityRuntimeServices.Update(enumerator2, child);
                }
            }
            // Waits a frame after re-enabling the children, then hides zapaP and moves it back
            // under this object for the next pickup.
            yield return null;
            zapaP.active = false;
            zapaP.transform.parent = transform;
            once = false;
        }
    }

    public virtual IEnumerator waitOneSecond()
    {
        yield return new WaitForSeconds(0.5f);
    }

    public virtual void Main()
    {
    }

    
}
