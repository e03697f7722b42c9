/*
 * Drives a ParticleSystem from the FoxfRunnerUnl on the FoxTag object: it plays while the
 * character is grounded and not down, and otherwise stops and empties it; it is deactivated at the
 * Fastest quality level.
 */
using UnityEngine;

// particulas en forma de explosion
[System.Serializable]
public class FoxParticle_35 : MonoBehaviour {
	
	private ParticleSystem particle_emitter;
	private CharacterController controller;
	private FoxfRunnerUnl foxRunner;

	private int llegadaAlSuelo = -1;
	
	public virtual void Start () {

		if(QualitySettings.currentLevel==QualityLevel.Fastest) ((Transform)transform).gameObject.SetActiveRecursively(false);

		particle_emitter = (ParticleSystem)((Transform)transform).GetComponent(typeof(ParticleSystem));

		controller = (CharacterController)GameObject.FindWithTag("FoxTag").transform.Find("Collision_Node").GetComponent(typeof(CharacterController));
		foxRunner = (FoxfRunnerUnl)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunnerUnl));

	}
	
	public virtual void Update () {
		
		if(controller.isGrounded && !foxRunner.isDown){
			
			particle_emitter.Play();

		}else{

			// Stop halts new emission and Clear removes particles already alive, so the effect
			// disappears at once rather than fading.
			particle_emitter.Stop();
			particle_emitter.Clear();

		}

	}
}
