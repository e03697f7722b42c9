/*
 * Shield pickup: either a call to `Escudo` or a layer-8 trigger entry, when the runner's shield is
 * off, plays the shield sound at full volume and shows the runner's shield graphic.
 * `selfDestruction2` then keeps the shield for 4 seconds, fades the sound over 1.2 seconds, stops
 * it and hides the graphic. It never clears the `escudo` flag itself.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EscudoUnl : MonoBehaviour
{
	private FoxfRunner foxRunner;

	public MeshRenderer render1;

	public MeshRenderer render2;

	private AudioSource escudoSound;

	public virtual void Start()
	{
		escudoSound = (AudioSource)GameObject.FindWithTag("escudoSound").GetComponent(typeof(AudioSource));
		foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
	}

	public virtual void Escudo()
	{
		bool flag = true;
		if (!(foxRunner.escudo == flag))
		{
			escudoSound.volume = 1f;
			escudoSound.pitch = 1f;
			escudoSound.Play();
			foxRunner.ActiveGraphicEscudo();
			StartCoroutine(selfDestruction2());
		}
	}

	public virtual bool isEscudo()
	{
		return foxRunner.escudo;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		bool eTrue = true;
		if (other.gameObject.layer == 8 && foxRunner.escudo != eTrue)
		{
			escudoSound.volume = 1f;
			escudoSound.pitch = 1f;
			escudoSound.Play();
			// Only the trigger path detaches this object from its parent; `Escudo()` leaves the
			// hierarchy unchanged.
			base.transform.parent = null;
			foxRunner.ActiveGraphicEscudo();
			StartCoroutine(selfDestruction2());
		}
	}

	/// <summary>
	/// After 5 seconds, hides the shield graphic and deactivates this object and all its children.
	/// </summary>
	public virtual IEnumerator selfDestruction()
	{
		yield return new WaitForSeconds(5f);
		foxRunner.DesActiveGraphicEscudo();
		gameObject.SetActiveRecursively(false);
	}

	public virtual IEnumerator selfDestruction2()
	{
		// Timeline: 4 s at full volume, then the volume steps from 0.8 down to 0.3 every 0.2 s,
		// and the sound stops at 5.2 s.
		yield return new WaitForSeconds(4f);
		escudoSound.volume = 0.8f;
		escudoSound.pitch = 0.9f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume = 0.7f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume = 0.6f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume = 0.5f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume = 0.4f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume = 0.3f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.Stop();
		foxRunner.DesActiveGraphicEscudo();
	}

	public virtual void Main()
	{
	}
}
