/*
 * Shows one of four hats and puts the matching material on a mesh, chosen by the selected custom
 * number read from the object tagged ScoreGlobalUNL. Start reads that number once and marks the
 * script as started. OnEnable re-applies the choice only after Start has run, and _Update re-reads
 * the number whenever that object was found.
 */
using UnityEngine;

[System.Serializable]
public class selectCustom : MonoBehaviour
{
	public GameObject hat01;
	public GameObject hat02;
	public GameObject hat03;
	public GameObject hat04;	

	public Material mat01;
	public Material mat02;
	public Material mat03;
	public Material mat04;

	public Renderer mMesh;
	
	private int numCustom = 1;
	private scoreGlobalUNL globalScoreUNL;
	
	private bool isStarted = false;
	
	// Use this for initialization
	public virtual void Start ()
	{	
		GameObject aux = GameObject.FindGameObjectWithTag("ScoreGlobalUNL"); 
		if(aux){
			globalScoreUNL = aux.GetComponent(typeof(scoreGlobalUNL)) as scoreGlobalUNL;
			numCustom = globalScoreUNL.want_selectedCustom;
		}else{
			numCustom = 1;
		}
		isStarted = true;
		_Update();
	}
	
	public virtual void OnEnable ()
	{
		if(!isStarted) return;
		_Update();
	}
	
	public virtual void _Update  ()
	{
		if(!gameObject.active)
			return;
		
		if(globalScoreUNL)
			numCustom = globalScoreUNL.want_selectedCustom;
		
		
		
		// All four hats are hidden first, so exactly one shows for numbers 1 to 4; any other
		// number leaves every hat hidden and the material unchanged.
		hat01.SetActiveRecursively(false);
		hat02.SetActiveRecursively(false);
		hat03.SetActiveRecursively(false);
		hat04.SetActiveRecursively(false);		
		if(numCustom == 1){
			hat01.SetActiveRecursively(true);	
			mMesh.material = mat01;
		}
		if(numCustom == 2){
			hat02.SetActiveRecursively(true);	
			mMesh.material = mat02;
		}
		if(numCustom == 3){
			hat03.SetActiveRecursively(true);	
			mMesh.material = mat03;
		}
		if(numCustom == 4){
			hat04.SetActiveRecursively(true);	
			mMesh.material = mat04;
		}
		
	}

}
