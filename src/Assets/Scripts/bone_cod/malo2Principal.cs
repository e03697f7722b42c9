/*
 * Hides the animated copy at start; animate swaps the static renderer for the animated object
 * until its animation stops playing, and calls made during a run exit at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class malo2Principal : MonoBehaviour {
	bool isAnim = false;
	public Renderer malo2;
	public GameObject malo2_anim;
	public Animation anim;

	// Use this for initialization
	public void Start () {
	
		malo2_anim.SetActiveRecursively(false);



	}

	public IEnumerator animate()
	{

		if(isAnim)
		{
			yield break;
		}
		isAnim = true;
		malo2.enabled = false;
		malo2_anim.SetActiveRecursively(true);
		while(anim.isPlaying)
		{
			yield return null;
		}
		malo2.enabled = true;
		malo2_anim.SetActiveRecursively(false);
		isAnim = false;
	}
}
