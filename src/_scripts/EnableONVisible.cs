/*
 * Its constructor and both visibility handlers are empty, so it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class EnableONVisible : MonoBehaviour {
	
	
	public EnableONVisible (){
	}
	public virtual void OnBecameVisible (){
		
	}
	public virtual void OnBecameInvisible (){
		
	}
}
