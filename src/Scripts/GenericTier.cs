// Base of the tiers (rows) a window lists in its ScrollView: store items, packs and credits.
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GenericTier : MonoBehaviour
{
	public virtual void Start(){
	}

	// Called by the window once it has added the tier to its ScrollView.
	public virtual void customInit(){
	}

	public virtual void Update(){
	}

	// Started as a coroutine by the ScrollView when the tier is tapped.
	public virtual IEnumerator doClick(){
		yield break;
	}

	// Shows the tier's current state.
	public virtual IEnumerator updateState(){
		yield break;
	}
}
