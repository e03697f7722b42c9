/*
 * Switches the renderer's materials once: matNormalArray after 0.1 s, matFantasmaArray 5 s later,
 * then back to matNormalArray after 5 s more; Update does nothing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class changeShader : MonoBehaviour
{
	public Material[] matNormalArray;
	public Material[] matFantasmaArray;	
	
	
	public virtual IEnumerator Start ()
	{	
		
			yield return new WaitForSeconds(0.1f);
			renderer.materials = matNormalArray;
			yield return new WaitForSeconds(5);
			
			renderer.materials = matFantasmaArray;
			yield return new WaitForSeconds(5);
			
			renderer.materials = matNormalArray;
			
			
		
	}	
	// Update is called once per frame
	public virtual void Update ()
	{
		
	}
}
