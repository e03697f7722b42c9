/*
 * When a layer 8 object enters this trigger, deactivates the parent object and all its children.
 */
using UnityEngine;

[System.Serializable]
public class DesactivaPendulo : MonoBehaviour {

	public DesactivaPendulo (){
	}

	public virtual void  OnTriggerEnter ( Collider other  ){
		Transform go = transform.parent;
		if (other.gameObject.layer == 8 )
			go.gameObject.SetActiveRecursively(false);
	}
}
