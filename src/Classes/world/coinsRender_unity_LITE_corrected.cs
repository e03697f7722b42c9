/*
 * While this renderer is visible, it tags its grandparent coinsVis and keeps copying the
 * generator's rotation onto its own local rotation, so visible coins turn in step; when hidden, it
 * tags the grandparent coin again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class coinsRender : MonoBehaviour {
	
	bool shouldAnimate;
	Transform parentTransform;
	Transform myTransform;
		
	public virtual void OnBecameInvisible () {
		transform.parent.parent.tag = "coin";
		shouldAnimate = false;
	}
	
	public virtual void OnBecameVisible () {
		transform.parent.parent.tag = "coinsVis";
		shouldAnimate = true;
		StartCoroutine(animate());
	}
	
	public virtual void Start () {
		parentTransform = GameObject.FindWithTag("generator").transform;
		transform.parent.parent.tag = "coin";
		myTransform = transform;
	}
	
	public virtual IEnumerator animate () {
		// Turning starts half a second after becoming visible, and the loop ends once
		// OnBecameInvisible clears shouldAnimate.
		yield return new WaitForSeconds(0.5F);
		while(shouldAnimate) {
			myTransform.localRotation = parentTransform.rotation;
			yield return null;
		}
	}
}
