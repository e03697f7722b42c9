/*
 * Turns this object's particle emitter on while the FoxTag character's CharacterController is
 * grounded and off while it is airborne, checked every frame; at the Fastest quality level the
 * whole object is deactivated instead.
 */
using UnityEngine;

// particulas en movimiento suave
[System.Serializable]
public class FoxParticle : MonoBehaviour {
	
	private ParticleEmitter particle_emitter;
	private CharacterController controller;

	private int llegadaAlSuelo = -1;
	
	public virtual void Start () {

		if(QualitySettings.currentLevel==QualityLevel.Fastest) ((Transform)transform).gameObject.SetActiveRecursively(false);

		particle_emitter = (ParticleEmitter)((Transform)transform).GetComponent(typeof(ParticleEmitter));

		// The controller is on the child named Collision_Node of the FoxTag object, not on its
		// root.
		controller = (CharacterController)GameObject.FindWithTag("FoxTag").transform.Find("Collision_Node").GetComponent(typeof(CharacterController));

	}
	
	public virtual void Update () {
		
		if(controller.isGrounded){
			particle_emitter.emit = true;

		}else{
			particle_emitter.emit = false;
		}

	}
}
