/*
 * When a layer 8 object enters this trigger, starts the parent's AdelantaCoches.LanzarCoche
 * coroutine on this component, once per entry.
 */
using UnityEngine;

[System.Serializable]
public class CochesCuestaTrigger : MonoBehaviour {
	
	private AdelantaCoches scriptDesparrame;
	private int troncos = 0;
	
	// Use this for initialization
	public virtual void Start ()
	{
		scriptDesparrame = (AdelantaCoches)transform.parent.GetComponent(typeof(AdelantaCoches));
	}
	
	public virtual void OnTriggerEnter ( Collider other  ){
		if (other.gameObject.layer == 8 )
			StartCoroutine(scriptDesparrame.LanzarCoche());
	}
}
