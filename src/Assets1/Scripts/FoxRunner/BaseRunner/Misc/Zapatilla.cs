/*
 * A collectible that is taken on the first layer-8 trigger entry. It detaches and starts its
 * particle effect, adds one to the stage's zapatillas count, updates the optional counter display,
 * and adds energy capped at 100. It then plays its pickup sound, hides its children, and
 * deactivates itself once the sound finishes. The Energy and Cont_zap objects are optional, and
 * their absence only skips their steps.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Zapatilla : MonoBehaviour
{
	private puntSprites contadorZ;
	private bool contadorAvalible;
	private Energy energy;
	private bool energyAvalible;
	private int sumaEnergy;
	private StageScore scoreLocal;
    private AudioSource recogeSound;
	private Transform zapaP;
	private ParticleEmitter zapaPE;
	private disableParticle zapaScript;
    private bool once=false;
	private GameObject pierdeCombo;
	
	public void Start()
	{
		pierdeCombo = transform.Find("PierdeCombo").gameObject;
		zapaP = transform.Find("ParticulaZ");
		zapaPE = (ParticleEmitter) zapaP.GetComponent (typeof(ParticleEmitter)) as ParticleEmitter ;
		zapaScript = (disableParticle) zapaP.GetComponent (typeof(disableParticle)) as disableParticle ;
        recogeSound = (AudioSource) transform.GetComponent(typeof(AudioSource)) as AudioSource ;
        scoreLocal = (StageScore) GameObject.FindWithTag("ScoreLocal").GetComponent(typeof(StageScore)) as StageScore ; 
      
        GameObject eGb = null;
		eGb = GameObject.FindGameObjectWithTag("Energy");
		if ( eGb )
		{
			energy = (Energy) eGb.GetComponent (typeof(Energy)) as Energy;
			energyAvalible = true;
			// Copied once at start, so later changes to energy.suma are not seen here.
			sumaEnergy = energy.suma;
		}
		GameObject contZ = null;
		contZ = GameObject.FindGameObjectWithTag("Cont_zap");
		if ( contZ )
		{
			contadorZ = (puntSprites) contZ.GetComponent (typeof(puntSprites)) as puntSprites;
			contadorAvalible = true;
		}
	}


	public IEnumerator OnTriggerEnter(Collider other)
	{
		if(once)
			yield break;
		
		// si es la capa del fox
		if(other.gameObject.layer == 8)
		{
			
			
			// Set before the first yield, so entries during the waits below are ignored.
			once = true;
			
			pierdeCombo.SetActiveRecursively(false);
			
			// Detaching the particle keeps it out of the child loop below, so it keeps emitting
			// after the other children are hidden.
			zapaP.transform.parent = null;
			
			// Needed to wait until one frame ends
			yield return 0;
			
			zapaPE.enabled = true;
			
			StartCoroutine_Auto(zapaScript.disable());
			
			scoreLocal.zapatillas = scoreLocal.zapatillas + 1;
			scoreLocal.ZapatillaConseguida();
			if (contadorAvalible)
				contadorZ.updateNumbers();
			
			// The else belongs to the inner if. With suma 20, energy 70 becomes 90, but 85 exceeds
			// 80 and is set to 100.
			if ( energyAvalible )
			if( energy.energy <= (100 - sumaEnergy))
					energy.energy = energy.energy + sumaEnergy;
				else
					energy.energy = 100;
			
			
            recogeSound.Play();
			
			foreach(Transform child in transform)
			{
				child.gameObject.SetActiveRecursively(false);
			}
			
            // The object itself is deactivated only after its sound ends, since deactivating it
            // would cut off its AudioSource.
            while(recogeSound.isPlaying)
				yield return 0;
            transform.gameObject.SetActiveRecursively(false);
		}
	}
}
