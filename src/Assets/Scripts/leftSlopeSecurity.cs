/*
 * Sets invalidateLeft on the FoxfRunner while a layer-8 collider is inside this trigger and clears
 * it when that collider leaves.
 */
using UnityEngine; 
[System.Serializable] 
public  class leftSlopeSecurity  : MonoBehaviour
{
	private	FoxfRunner  foxRunner;

	public virtual  void Start ()
	{
		foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
	}

	public virtual  void OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.layer == 8)
		{
			foxRunner.invalidateLeft = true;
		}
	}

	public virtual  void OnTriggerStay ( Collider other  )
	{
	}

	public virtual  void OnTriggerExit ( Collider other  )
	{
		if (other.gameObject.layer == 8)
		{
			foxRunner.invalidateLeft = false;
		}
	}

	public virtual  void Main (  )
	{
	}

}
