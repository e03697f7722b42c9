/*
 * Holds only a texture name, which the constructor sets to a default, and a shared flag.
 */
using UnityEngine;

[System.Serializable]
public class dynamicTexture : MonoBehaviour {
	public string textureName;
	public bool shared;
	public dynamicTexture() { textureName = "textureName"; }
}
