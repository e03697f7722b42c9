/*
 * Low-quality counterpart of the grounded trail: it deactivates itself at every quality level
 * except Fastest, and emits only while the character is grounded and the runner's turbing flag is
 * off.
 */
using UnityEngine;

// particulas en movimiento suave
[System.Serializable]
public class FoxParticleLow : MonoBehaviour {
	
	private ParticleEmitter particle_emitter;
	private CharacterController controller;
	
	private int llegadaAlSuelo = -1;
	private FoxfRunner foxRunner;
	
	public virtual void Start () {

		if(QualitySettings.currentLevel!=QualityLevel.Fastest) ((Transform)transform).gameObject.SetActiveRecursively(false);

		// The FoxTag object supplies both the runner state read each frame and, through its
		// Collision_Node child, the controller.
		Transform foxTransform = GameObject.FindWithTag("FoxTag").transform;

		foxRunner = (FoxfRunner)foxTransform.GetComponent(typeof(FoxfRunner));
		particle_emitter = (ParticleEmitter)((Transform)transform).GetComponent(typeof(ParticleEmitter));
		
		controller = (CharacterController)GameObject.FindWithTag("FoxTag").transform.Find("Collision_Node").GetComponent(typeof(CharacterController));
		
	}
	
	public virtual void Update () {

		bool isTurbing = false;

		isTurbing = foxRunner.turbing;

		// Both conditions must hold, so being grounded while turbing still gives no particles.
		if(controller.isGrounded && !isTurbing){
			particle_emitter.emit = true;
			
		}else{
			particle_emitter.emit = false;
		}

	}
}
