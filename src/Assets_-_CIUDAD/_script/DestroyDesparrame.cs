/*
 * Deactivates each layer 9 object that enters this trigger and counts them. On the fourth, it
 * passes this transform to ZallaNia.destroyFromChildAfterSeconds with a one-second delay.
 */
using UnityEngine;

[System.Serializable]
public class DestroyDesparrame : MonoBehaviour {
	
	private Desparrame scriptDesparrame;
	private int troncos = 0;
	
	// Use this for initialization
	public virtual void Start (){
		scriptDesparrame = ( Desparrame ) transform.parent.GetComponent(typeof(Desparrame));
	}
	
	public virtual void OnTriggerEnter ( Collider other  ){
		if (other.gameObject.layer == 9 )
		{
			other.gameObject.SetActiveRecursively(false);
			troncos ++;
			if (troncos == 4) StartCoroutine(ZallaNia.destroyFromChildAfterSeconds(transform,1));
		}
	}
}
