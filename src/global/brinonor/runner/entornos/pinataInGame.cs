/*
 * Collectible piñata on the run track. When a layer-8 collider enters its trigger, it counts the
 * pickup on the rail camera, and on the global score when a ScoreGlobalUNL object exists. It then
 * plays its sound and particles, hides its renderer and finally deactivates itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pinataInGame : MonoBehaviour
{
	private CameraRunnerUnl camrunner;
	public Renderer ren;
	public ParticleEmitter particle;
	private AudioSource sound;
	
	bool isGlobalMode;
	scoreGlobalUNL globalScoreUNL;
	
	private Transform mPArent;

	public void Start()
	{
		camrunner = GameObject.FindWithTag("RailCam").GetComponent<CameraRunnerUnl>();
		sound = GetComponent<AudioSource>();
		mPArent = particle.transform.parent;
		
		isGlobalMode = false;
		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = globalUNL.GetComponent<scoreGlobalUNL>();
		}
	}

	public void OnEnable ()
	{
	}

	public IEnumerator OnTriggerEnter (Collider other) {
		if(other.gameObject.layer == 8)
		{
			// Unparenting keeps the particles out of this object's hierarchy until the sound ends;
			// they are put back before the object is deactivated.
			particle.transform.parent = null;
			particle.emit = true;
			if(isGlobalMode)
			{
				globalScoreUNL.numPinata = globalScoreUNL.numPinata + 1;
				globalScoreUNL.firstTime = 4;
			}
			camrunner.numPinatas = camrunner.numPinatas + 1;
			sound.Play();
			ren.enabled = false;
			while(sound.isPlaying)
				yield return null;
			
			particle.emit = false;
			
			yield return new WaitForSeconds(0.5f);
			
			particle.transform.parent = mPArent;
			ren.enabled = true;
			gameObject.SetActiveRecursively(false);
		}
	}
	
	public void OnBecameVisible()
	{
		// Once any pickup has been counted, every pinataInGame that becomes visible turns itself
		// off.
		if(camrunner.numPinatas >= 1)
			gameObject.SetActiveRecursively(false);
	}

}
