/*
 * When a layer-8 collider enters this trigger, calls setCheckPoint2 on the StageScore found on the
 * object tagged ScoreLocal.
 */
using UnityEngine; 
[System.Serializable] 
public  class checkPoint2  : MonoBehaviour
{
	private	StageScore  scoreLocal;

	public virtual  void Start ()
	{
		scoreLocal = (StageScore)GameObject.FindWithTag("ScoreLocal").transform.GetComponent(typeof(StageScore));
	}

	public virtual  void OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.layer == 8)
		{
			scoreLocal.setCheckPoint2();
		}
	}

	public virtual  void Main (  )
	{
	}

}
