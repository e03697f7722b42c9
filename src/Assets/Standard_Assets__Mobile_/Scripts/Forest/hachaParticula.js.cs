/*
 * Plays an axe impact effect. Each call to emitOne plays one of three sounds at random and
 * alternates between two particle emitters, turning the chosen one on for a single frame.
 */
using System.Collections;
using System;

[Serializable]
public class hachaParticula : UnityEngine.MonoBehaviour
{
	public UnityEngine.ParticleEmitter  hachaParticle;

	public UnityEngine.ParticleEmitter  hachaParticle_2;

	private int oneOrTwo;

	public UnityEngine.AudioSource  sound1;

	public UnityEngine.AudioSource  sound2;

	public UnityEngine.AudioSource  sound3;

	public hachaParticula()
	{
		oneOrTwo = 1;
	}
	public virtual void  Start()
	{
	}

	public virtual IEnumerator emitOne()
	{
		soundMe();
		// The sign starts at 1, so the first call gives -1 and uses the second emitter, the second
		// call uses the first, and so on.
		oneOrTwo *= -1;
		if (oneOrTwo > 0)
		{
			hachaParticle.emit = true;
			yield return null;
			hachaParticle.emit = false;
		}
		else
		{
			hachaParticle_2.emit = true;
			yield return null;
			hachaParticle_2.emit = false;
		}
	}

	public virtual void  soundMe()
	{
		// Random.value lies in [0,1], so the split is about 30% sound1, 30% sound2 and 40% sound3.
		float num = UnityEngine.Random.value;
		if (!(num >= 0.3f))
		{
			sound1.Play();
		}
		else if (!(num >= 0.6f))
		{
			sound2.Play();
		}
		else
		{
			sound3.Play();
		}
	}

	public virtual void  Main()
	{
	}
}
