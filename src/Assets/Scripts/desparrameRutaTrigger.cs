/*
 * When a layer-8 collider enters, starts the LanzarCoche coroutine from the parent's
 * DesparrameMotos.
 */
using UnityEngine; 
[System.Serializable] 
public  class desparrameRutaTrigger  : MonoBehaviour
{
	private	DesparrameMotos  scriptDesparrame;
	private	int  troncos;

	public virtual  void Start ()
	{
		// The parent must carry DesparrameMotos.
		scriptDesparrame = (DesparrameMotos)transform.parent.GetComponent(typeof(DesparrameMotos));
	}

	public virtual  void OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.layer == 8)
		{
			StartCoroutine(scriptDesparrame.LanzarCoche());
		}
	}

	public virtual  void Main (  )
	{
	}

}
