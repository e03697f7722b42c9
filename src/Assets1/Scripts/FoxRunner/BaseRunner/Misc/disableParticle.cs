// Switches a picked-up shoe's particles off once they have played (started by Zapatilla).
using UnityEngine;
using System.Collections;

[System.Serializable]
public class disableParticle : MonoBehaviour
{
	public float playTime = 0.5f;
	
	public virtual IEnumerator disable()
	{
		ParticleEmitter particle = (ParticleEmitter)GetComponent(typeof(ParticleEmitter));
		particle.emit = true;
		yield return new WaitForSeconds(playTime);
		particle.emit = false;
		particle.enabled = false;
	}
}
