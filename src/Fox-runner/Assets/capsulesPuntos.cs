/*
 * Coin pickup on a child of the coin object. On layer-8 contact it adds to a coinsCount total,
 * hides the coin mesh, plays a sound and briefly shows the zapaP particle object, then makes the
 * coin visible again about a second later. zapaP is reparented onto the collider during the
 * effect, and afterwards, or in OnEnable and OnDisable, it goes back to the coin's parent at
 * originalPosPart. setPosition records the parent's pose and restores it after 1.5 s, unless a
 * pickup has already done so.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Coins : MonoBehaviour
{
	private bool once;
	private coinsCount coinsC;
	private bool contAvalible;
	private Transform coinMesh;
	/// <summary>
	/// Stays true until the first pickup, so enable and disable handlers skip the reset work before
	/// then.
	/// </summary>
	private bool firstEnable = true;
	private Vector3 originalPos;
	private Quaternion originalQuat;
	public bool isMoving;
	private AudioSource sound;
	
	private bool isGlobalMode;
	private scoreGlobalUNL globalScoreUNL;

	private int mult =1;

	private Vector3 originalPosPart;

	public GameObject zapaP;

	public virtual IEnumerator setPosition()
	{
		isMoving = true;
		originalPos = transform.parent.position;
		originalQuat = transform.parent.rotation;

		yield return new WaitForSeconds(1.5f);

		if(isMoving)
		{
			isMoving = false;	
			yield return null;	
			yield return null;		
			transform.parent.position = originalPos;
			transform.parent.rotation = originalQuat;
			transform.parent.tag = "coin";	
		}
	}

	public virtual void Start()
	{
		mult = 1;
		isGlobalMode = false;

		GameObject g = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");

		if(g)
		{
			isGlobalMode = true;
			globalScoreUNL = g.GetComponent<scoreGlobalUNL>();

			// With doubleCoin equal to 2, each pickup adds 2 instead of 1.
			if(globalScoreUNL.doubleCoin == 2)
			{
				mult = 2;
			}
			else
			{
				mult = 1;
			}
		}

		sound = transform.transform.GetComponent<AudioSource>();
		GameObject p = GameObject.FindWithTag("PlusPunt");

		if(p)
		{
			contAvalible = true;
			coinsC = p.transform.GetComponent<coinsCount>();
		}

		coinMesh = transform.parent.Find("CoinRender/coin");

		originalPosPart = zapaP.transform.position;

		zapaP.active = false;
	}


	public virtual void OnEnable()
	{
		StartCoroutine(waitAndDisable ());

		// The first OnEnable runs before Start, when coinMesh is not yet assigned, so the guard
		// also avoids using it.
		if(firstEnable) return;

		once = false;
		coinMesh.gameObject.active = true;

		zapaP.active = false;
		zapaP.transform.parent = transform.parent;
		zapaP.transform.position = originalPosPart;

	}

	public virtual void OnDisable()
	{
		if(firstEnable)return;

		if(zapaP)
		{
			zapaP.active = false;
			zapaP.transform.parent = transform.parent;
   			zapaP.transform.position = originalPosPart;
		}
	}

	public virtual IEnumerator waitAndDisable()
	{	
		// Scaling by timeScale makes this about 0.1 real seconds; at timeScale 0.1 it waits 0.01
		// scaled seconds.
		yield return new WaitForSeconds (0.1f * Time.timeScale);
		zapaP.active = false;
	}


	public virtual IEnumerator OnTriggerEnter (Collider other)
	{	
	    // Blocks further pickups while the effect coroutine is still running.
	    if (once) yield break;
		
		if (other.gameObject.layer == 8) 
		{

			// Captures the particle position before reparenting, for restoring it later.
			originalPosPart = zapaP.transform.position;
			firstEnable = false;
			once = true;

			// particulas de la moneda
	    	zapaP.transform.parent = transform.parent;
	    	zapaP.transform.localPosition = new Vector3 (0,0,0);

	    	// Parenting to the collider that entered makes the particles follow it.
	    	zapaP.transform.parent = other.transform;

	    	yield return null;
			zapaP.active = true;

			if(contAvalible)
  			{
  				coinsC.coins += 1 * mult;
  			}

			// esconder el flotador de las monedas
			coinMesh.gameObject.active = false;
			
			// sonido de coger moneda
			sound.Play();

			// If the pickup happens during setPosition's wait, the pose is restored here, and
			// clearing isMoving stops setPosition from restoring it a second time.
			if(isMoving)
			{
				isMoving = false;	
				yield return null;
				yield return null;			
				transform.parent.position = originalPos;
				transform.parent.rotation = originalQuat;
				transform.parent.tag = "coin";	
			}

			// tiempo hasta esconder las particulas de las monedas y dejar inmoviles
			yield return new WaitForSeconds (0.25f*Time.timeScale);
			zapaP.active = false;


			// tiempo hasta dejar visibles las monedas
			yield return new WaitForSeconds (0.75f*Time.timeScale);
			coinMesh.gameObject.active = true;

			zapaP.transform.parent = transform.parent;
			zapaP.transform.position = originalPosPart;

			once = false;     
		}
	 	// Also reached for contacts from other layers.
	 	once = false;
	}
}
