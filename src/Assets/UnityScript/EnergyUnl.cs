/*
 * Keeps an energy meter from 0 to 100 and shows it as a bar whose x scale is energy/103.
 * `restarEnergy` drains one point every `seconds` unless the drink power-up is active. `Update`
 * flashes the bar red with warning sounds below 40. At zero, `restarEnergy` sets the runner's
 * `placaje`; in global mode it also sets `exahustion` and clears both after 8 seconds. `_Start`
 * must be called to do the lookups and start draining; until then, and after `resetScene`,
 * `Update` returns at once.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EnergyUnl : MonoBehaviour
{
	public float energy;

	public GUIText muestraText;

	public int suma;

	public float seconds;

	private GameObject energyBarraGO;

	private Transform energyBarra;

	private bool energyAvalible;

	private FoxfRunnerUnl foxRunner;

	private bool isColor;

	private bool stopColor;

	private Color colorBarra;

	private AudioSource lowEnergy;

	private AudioSource foxEnergy1;

	private AudioSource foxEnergy2;

	public bool gastarEnergia;

	private bool isBebidaPU;

	private bool once;

	private bool isGlobalMode;

	private scoreGlobalUNL globalScoreUNL;

	private bool loop;

	private bool dontUpdate;

	private Vector3 mInitPos;

	private Quaternion mInitRot;

	/// <summary>
	/// Draining is on by default, and `Update` stays idle until `_Start` runs.
	/// </summary>
	public EnergyUnl()
	{
		gastarEnergia = true;
		dontUpdate = true;
	}

	public virtual void resetScene()
	{
		energyAvalible = false;
		isColor = false;
		stopColor = false;
		gastarEnergia = true;
		isBebidaPU = false;
		once = false;
		loop = false;
		energy = 100f;
		// Uses the bar directly, so it needs the bar found in `_Start`; a full meter gives x scale
		// 100/103 ≈ 0.971.
		energyBarra.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		float num = energy / 103f;
		Vector3 num2 = energyBarra.localScale;
		num2.x = num;
		energyBarra.localScale = num2;
		// This ends draining and flashing; `_Start` has to run again to resume them.
		StopAllCoroutines();
		dontUpdate = true;
	}

	public virtual void Start()
	{
	}

	public virtual void setUpBebidaPU()
	{
		isBebidaPU = true;
		// Green marks the drink power-up, during which `restarEnergy` skips the decrement.
		energyBarra.renderer.material.color = new Color(0.5764706f, 0.78431374f, 0.12156863f, 1f);
	}

	public virtual void setDownBebidaPU()
	{
		isBebidaPU = false;
		energyBarra.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1f);
	}

	public virtual bool getBebidaPU()
	{
		return isBebidaPU;
	}

	public virtual IEnumerator _Start()
	{
		isGlobalMode = false;
		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if ((bool)globalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)globalUNL.GetComponent(typeof(scoreGlobalUNL));
		}
		foxRunner = (FoxfRunnerUnl)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunnerUnl));
		lowEnergy = (AudioSource)GameObject.FindWithTag("lowEnergy1").GetComponent(typeof(AudioSource));
		foxEnergy1 = (AudioSource)GameObject.FindWithTag("energyFox1").GetComponent(typeof(AudioSource));
		foxEnergy2 = (AudioSource)GameObject.FindWithTag("energyFox2").GetComponent(typeof(AudioSource));
		energyBarraGO = GameObject.FindWithTag("BarraEnergy");
		if ((bool)energyBarraGO)
		{
			energyAvalible = true;
			energyBarra = energyBarraGO.transform;
			energyBarra.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		}
		energy = 100f;
		if (gastarEnergia)
		{
			// Started by name so `Update` can stop and restart it by the same name.
			StartCoroutine("restarEnergy");
		}
		dontUpdate = false;
		if (isGlobalMode)
		{
			// In global mode, the exhaustion flag is cleared 5 seconds after start.
			yield return new WaitForSeconds(5f);
			globalScoreUNL.exahustion = false;
		}
	}

	public virtual void Update()
	{
		bool flag = true;
		if (dontUpdate)
		{
			return;
		}
		if (energyAvalible)
		{
			// For example, energy 50 gives x scale 50/103 ≈ 0.485.
			float num = energy / 103f;
			Vector3 num2 = energyBarra.localScale;
			num2.x = num;
			energyBarra.localScale = num2;
			// `isColor` keeps a second flashing coroutine from starting; `stopChangeColor` ends
			// the running one after its current cycle.
			if (energy < 40f)
			{
				if (!isColor)
				{
					StartCoroutine(startChangeColor());
				}
			}
			else if (isColor == flag)
			{
				stopChangeColor();
			}
		}
		// While `placaje` is set, sounds are stopped and draining is stopped once; `once` records
		// this so the extra-life branch can restart it.
		if (foxRunner.placaje)
		{
			lowEnergy.Stop();
			foxEnergy1.Stop();
			foxEnergy2.Stop();
			if (!once)
			{
				loop = false;
				StopCoroutine("restarEnergy");
				once = true;
			}
		}
		else if (foxRunner.extralife && once == flag)
		{
			// After an extra life, draining restarts from a full 100 and `once` is cleared.
			StopCoroutine("restarEnergy");
			StopCoroutine("restarEnergy");
			StartCoroutine("restarEnergy");
			energy = 100f;
			once = false;
		}
	}

	public virtual IEnumerator restarEnergy()
	{
		loop = true;
		while (loop)
		{
			// For example, with `seconds` = 0.5 a full meter drains in about 50 seconds.
			yield return new WaitForSeconds(seconds);
			if (!(energy <= 0f) && !isBebidaPU)
			{
				energy -= 1f;
			}
			if (isGlobalMode)
			{
				// The exhaustion flag stops this branch from firing again while the 8-second
				// `resetState` is pending.
				if (!(energy > 0f) && !globalScoreUNL.exahustion && !foxRunner.placaje)
				{
					foxRunner.placaje = true;
					globalScoreUNL.exahustion = true;
					StartCoroutine_Auto(resetState());
				}
			}
			else if (!(energy > 0f))
			{
				// Outside global mode, `placaje` is set at zero and nothing in this class clears
				// it.
				foxRunner.placaje = true;
			}
		}
	}

	public virtual IEnumerator resetState()
	{
		// Reads `globalScoreUNL`, which is set only in global mode, the only mode that starts this
		// coroutine.
		yield return new WaitForSeconds(8f);
		foxRunner.placaje = false;
		globalScoreUNL.exahustion = false;
	}

	public virtual IEnumerator startChangeColor()
	{
		isColor = true;
		stopColor = true;
		lowEnergy.Play();
		if (!foxEnergy1.isPlaying)
		{
			foxEnergy1.Play();
		}
		// Each cycle lasts 0.4 s (0.2 s red, then 0.2 s grey); below 20 energy a second warning
		// voice also plays.
		while (stopColor)
		{
			energyBarra.renderer.material.color = Color.red;
			yield return new WaitForSeconds(0.2f);
			energyBarra.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1f);
			yield return new WaitForSeconds(0.2f);
			if (!(energy >= 20f) && !foxEnergy2.isPlaying)
			{
				foxEnergy2.Play();
			}
		}
		// Cleared only after the loop exits, so `Update` can start a new flash once this one has
		// finished.
		isColor = false;
	}

	public virtual void stopChangeColor()
	{
		lowEnergy.Stop();
		energyBarra.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		stopColor = false;
	}

	public virtual void Main()
	{
	}
}
