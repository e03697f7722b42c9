// Refreshes the text of a TextMesh for Chinese, Japanese and Korean: sits two levels under it and shows its text in its own TextMesh.
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TextMeshChanger : MonoBehaviour {
	// Started right after the TextMesh above got its new text: a frame later, copies its font and text.
	public virtual IEnumerator forceUpdate() {
		yield return null;
		TextMesh source = (TextMesh)transform.parent.parent.GetComponent(typeof(TextMesh));
		TextMesh own = (TextMesh)GetComponent(typeof(TextMesh));
		own.font = source.font;
		own.text = source.text;
	}
}
