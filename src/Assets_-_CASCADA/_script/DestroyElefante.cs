/*
 * Deactivates any object on layer 9 that enters this trigger, together with all its children;
 * Start looks up an ElefanteCruzando component on the parent.
 */
using UnityEngine;

[System.Serializable]
public class DestroyElefante : MonoBehaviour {
	
	
	private int elefantes = 0;
	private AudioSource gritoSound;
	private ElefanteCruzando script;
	// Use this for initialization
	public virtual void Start (){
		script = ( ElefanteCruzando ) transform.parent.GetComponent(typeof(ElefanteCruzando));
	}
	
	public virtual void OnTriggerEnter ( Collider other  ){
		if (other.gameObject.layer == 9 )
			other.gameObject.SetActiveRecursively(false);
	}
	
}
