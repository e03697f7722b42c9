/*
 * Does nothing, since both the constructor and Awake are empty.
 */
using UnityEngine;

[System.Serializable]
public class DisableMaterials : MonoBehaviour {
	
	
	public DisableMaterials (){
	}
	public virtual void Awake (){
		
	}
}
