/*
 * When a layer-8 collider enters, it resets the stage combo unless the runner's isIman flag is
 * set. It then starts ZallaNia.destroyFromChildAfterSeconds with this transform and 1.
 */
using UnityEngine;

[System.Serializable]
public class ZapaResetCombo : MonoBehaviour
{
	private FoxfRunner  foxRunner;
	private StageScore  scoreLocal;
	
	
	public void Start()
	{
		foxRunner   = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
        scoreLocal =  (StageScore) GameObject.FindWithTag("ScoreLocal").GetComponent(typeof(StageScore)) as StageScore; 
	}
	
	
	public void OnTriggerEnter (Collider other)
	{
		// si es la capa del fox piedra
		if(other.gameObject.layer == 8)
		{
			// With isIman set the entry is ignored entirely. There is no once-guard, so every
			// other entry resets the combo and starts another coroutine.
			if(foxRunner.isIman)
				return;
			
			scoreLocal.ResetCombo();
			StartCoroutine(ZallaNia.destroyFromChildAfterSeconds(transform,1));

		}
	}
}
