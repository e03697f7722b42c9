/*
 * Plays the attached AudioSource and, after three seconds, pulses its volume every three seconds
 * between a high and a low level. Both levels drop by 0.4 while the FoxfRunner on the "FoxNode"
 * object reports turbing.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class murmulloSound : MonoBehaviour
{
    private AudioSource source;

    private FoxfRunner foxRunner;

    public IEnumerator Start()
    {
        foxRunner = ((FoxfRunner)((GameObject)GameObject.Find("FoxNode")).GetComponent(typeof(FoxfRunner)));
        source = ((AudioSource)((Component)transform).GetComponent(typeof(AudioSource)));
        source.Play();
        yield return new WaitForSeconds(3);
        StartCoroutine(_Update());
    }

    public IEnumerator _Update()
    {
        var loop = default(bool);
        loop = true;
        var turbo = default(float);
        turbo = 0;
        var foxTurbing = default(bool);
        while (loop)
        {
            // turbing is read once per six-second cycle, so a change only shows at the next cycle;
            // while turbing, the volumes are 0.6 and then 0.0.
            foxTurbing = foxRunner.turbing;
            if (foxTurbing)
            {
                turbo = -0.4f;
            }
            else
            {
                turbo = 0;
            }
            source.volume = 1 + turbo;
            yield return new WaitForSeconds(3);
            source.volume = 0.4f + turbo;
            yield return new WaitForSeconds(3);
        }
    }

    public void Main()
    {
    }
}
