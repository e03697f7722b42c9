/*
 * Hides the renderer on its own object as soon as it wakes.
 */
using UnityEngine;

[System.Serializable]
public class disableRender : MonoBehaviour {
	public disableRender() { }
  
	public virtual void Awake () { ((Renderer)transform.GetComponent(typeof(Renderer))).enabled = false; }
}
