/*
 * Loops the Malo1 clip on this object. When animate runs as a coroutine, it shows aby2 and plays
 * its Motero2 clip once alongside Motero2_desv here, then returns to Malo1 and hides aby2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class motero2Principal : MonoBehaviour {	
	public Renderer aby2;
	private Animation aby2Anim;
	private Animation abyMapAnim;
	
	private bool isAnim;

	public void Start () {
		aby2.enabled = false;
		aby2Anim = aby2.animation;
		abyMapAnim = transform.animation;
		abyMapAnim["Malo1"].wrapMode = WrapMode.Loop;
		abyMapAnim.Play("Malo1");
	}
	
	public IEnumerator animate() {
		// isAnim makes any overlapping call end at once until the running one finishes.
		if(isAnim)
			yield break;
		isAnim = true;
		aby2.enabled = true;
		
		abyMapAnim["Motero2_desv"].wrapMode = WrapMode.Once;
		abyMapAnim.Play("Motero2_desv");
		
		aby2Anim["Motero2"].wrapMode = WrapMode.Once;
		aby2Anim["Motero2"].speed = 1f;
		aby2Anim.Play("Motero2");
		while(aby2Anim.isPlaying)
			yield return null;
			
		abyMapAnim.Play("Malo1");
		
		aby2.enabled = false;	
		isAnim = false;	
	}
}
