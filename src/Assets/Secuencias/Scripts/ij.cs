/*
 * Grants a shield through FoxfRunner. On a layer-8 trigger entry while foxRunner.escudo is false,
 * it disables the PierdeCombo child's collider, credits the power-up, updates the Cont_zap counter
 * if one was found, hides both renderers and turns on the shield graphic. After 5 seconds it turns
 * the graphic off and deactivates itself. Escudo instead plays escudoSound and fades it out before
 * turning the graphic off.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ij : MonoBehaviour
{
	private puntSprites contadorZ;
	private bool contadorAvalible = false;
	
	private FoxfRunner foxRunner;
	
	public MeshRenderer render1;
	public MeshRenderer render2;
	
	private Transform disablePerdCombo;
	
	private StageScore scoreLocal;
	
	private AudioSource escudoSound;
	
	// Use this for initialization
	public virtual void Start ()
	{
		escudoSound=(AudioSource)GameObject.FindWithTag("escudoSound").GetComponent(typeof(AudioSource));
		scoreLocal = (StageScore) GameObject.FindWithTag("ScoreLocal").GetComponent(typeof(StageScore));	
		
		foxRunner=(FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
		
		disablePerdCombo = transform.Find("PierdeCombo");
		
		GameObject zApp=null;
		zApp = GameObject.FindGameObjectWithTag("Cont_zap");
		if (zApp)
		{
			contadorZ= (puntSprites) zApp.GetComponent(typeof (puntSprites));
			contadorAvalible = true;
		}
	}
	
	public virtual void Escudo ()
	{
		bool escudoActivado;
		escudoActivado=true;
		// Returns at once while the shield flag is true. Volume and pitch are reset to full
		// because selfDestruction2 lowers them.
		if(foxRunner.escudo==escudoActivado)    return;
		escudoSound.volume=1;
		escudoSound.pitch=1;
		escudoSound.Play();
		foxRunner.ActiveGraphicEscudo();
		StartCoroutine(selfDestruction2());
	}
	
	public virtual bool isEscudo ()
	{
		return foxRunner.escudo;	
	}
	
	
	public virtual void OnTriggerEnter (Collider other)
	{
		bool escudoActivado;
		escudoActivado=true;
		if(other.gameObject.layer==((8)))
		{
			if(foxRunner.escudo==escudoActivado)    return;
			
			disablePerdCombo.collider.enabled=(false);
			
			scoreLocal.PoweUpConseguido();
			
			if(contadorAvalible) contadorZ.updateNumbers();
			
			// Only the renderers are hidden here; the object stays active until selfDestruction
			// finishes 5 seconds later.
			render1.enabled=(false);
			render2.enabled=(false);
			foxRunner.ActiveGraphicEscudo();
			StartCoroutine(selfDestruction());
			
		}
	}
	
	public virtual IEnumerator selfDestruction ()
	{
		yield return new WaitForSeconds(5);
		foxRunner.DesActiveGraphicEscudo();
		gameObject.SetActiveRecursively(false);
	}
	
	public virtual IEnumerator selfDestruction2 ()
	{
		// Full volume for 4 seconds, then pitch 0.9 and volume stepping from 0.8 down to 0.3 every
		// 0.2 seconds, stopping at 5.2 seconds.
		yield return new WaitForSeconds(4);
		escudoSound.volume=0.8f;
		escudoSound.pitch=0.9f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume=0.7f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume=0.6f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume=0.5f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume=0.4f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume=0.3f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.Stop();
		foxRunner.DesActiveGraphicEscudo();
	}
	
	public virtual void Main ()
	{
	}
}
