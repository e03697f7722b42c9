// Base of the menu windows (galleries, store pages, credits): whether the window takes input, and the steps each window fills in.
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Window : MonoBehaviour
{
	// 1: the window takes input; 0: a popup (sure menu, coins menu, a purchase) is up over it.
	public int shouldActive = 1;

	public virtual void Start(){
	}

	public virtual void OnEnable(){
	}

	public virtual void OnDisable(){
	}

	public virtual void Update(){
	}

	// Shows the window's current state.
	public virtual void _Update(){
	}

	public virtual void disablePopUps(){
	}

	// Lets the window settle a moment, then shows its state.
	public virtual IEnumerator waitAndUpdate(){
		yield return new WaitForSeconds(0.1f);
		_Update();
	}

	public virtual IEnumerator waitAndDisable(){
		yield break;
	}

	public virtual IEnumerator animAppears(){
		yield break;
	}

	// Fills the window's ScrollView with its tiers.
	public virtual IEnumerator createTiers(){
		yield break;
	}

	public virtual IEnumerator buyChar(){
		yield break;
	}

	public virtual IEnumerator buyBike(){
		yield break;
	}

	public virtual void localizeCredits(){
	}
}
