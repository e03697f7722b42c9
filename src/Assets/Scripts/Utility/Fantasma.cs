/*
 * On start, finds the StageScore on the ScoreLocal-tagged object and this object's PierdeCombo
 * child, plus the FoxChocaCon and the Cont_zap counter when their tagged objects exist. When a
 * layer-8 collider enters, it disables the PierdeCombo collider, credits the power-up, updates the
 * counter if one was found, calls EnterFantasma and deactivates itself with its children.
 */
using UnityEngine;

[System.Serializable]
public class Fantasma : MonoBehaviour
{
	private puntSprites contadorZ;
	private bool contadorAvalible = false;
	
	public FoxChocaCon foxChoca;
	
	private Transform disablePerdCombo;
	
	private StageScore scoreLocal;
	
	// Use this for initialization
	public virtual void Start ()
	{
		scoreLocal = (StageScore) GameObject.FindWithTag("ScoreLocal").GetComponent(typeof(StageScore));	
		
		GameObject foxChocaApp=null;
		foxChocaApp = GameObject.FindGameObjectWithTag("FoxCollider");
		if (foxChocaApp) foxChoca= (FoxChocaCon) foxChocaApp.GetComponent(typeof (FoxChocaCon));
		
		disablePerdCombo = transform.Find("PierdeCombo");
		
		GameObject zApp=null;
		zApp = GameObject.FindGameObjectWithTag("Cont_zap");
		if (zApp)
		{
			contadorZ= (puntSprites) zApp.GetComponent(typeof (puntSprites));
			contadorAvalible = true;
		}
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.layer==((8)))
		{
			disablePerdCombo.collider.enabled=(false);
			
			scoreLocal.PoweUpConseguido();
			if(contadorAvalible) contadorZ.updateNumbers();
			
			foxChoca.EnterFantasma();
			
			gameObject.SetActiveRecursively(false);
		}
	}
	
	public virtual void Main ()
	{
	}
}
