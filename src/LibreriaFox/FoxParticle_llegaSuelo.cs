/*
 * Fires the emitter for exactly one frame when the character lands: the counter stays at -1 in the
 * air and counts up while grounded.
 */
using UnityEngine;

// particula cuando llega al suelo
[System.Serializable]
public class FoxParticle_llegaSuelo : MonoBehaviour {
	
	private ParticleEmitter particle_emitter;
	private CharacterController controller;
	
	private int llegadaAlSuelo = -1;
	
	public virtual void Start () {

		particle_emitter = (ParticleEmitter)((Transform)transform).GetComponent(typeof(ParticleEmitter));
		
		controller = (CharacterController)GameObject.FindWithTag("FoxTag").transform.Find("Collision_Node").GetComponent(typeof(CharacterController));
		
	}
	
	public virtual void Update () {
		
		if(controller.isGrounded){

			// The counter is capped at 5 so it cannot grow without bound on long ground stretches.
			if(llegadaAlSuelo < 5 )
				llegadaAlSuelo++;
			
			// For example, air (-1), first grounded frame (0, emits), next frames 1 to 5 (no
			// emission) until the next jump resets it.
			if(llegadaAlSuelo == 0){
				particle_emitter.emit = true;
			}else{
				particle_emitter.emit = false;
			}
			
		}else{
			
			llegadaAlSuelo = -1;		
			particle_emitter.emit = false;
			
		}

	}
}
