/*
 * When a layer-8 collider enters, raises the FoxfRunner's speed to 20 and jumpSpeed to 25 and
 * forces one action.
 */
using UnityEngine; 
[System.Serializable] 
public  class ciudadFinalStage  : MonoBehaviour
{
	private	FoxfRunner  foxRunner;
	private	AudioSource  sound;

	public virtual  void Start ()
	{
		foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
	}

	public virtual  void OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.layer == 8)
		{
			powerBoost();
		}
	}

	public virtual  void powerBoost (  )
	{
		foxRunner.speed = 20;
		foxRunner.jumpSpeed = 25;
		// With changeControls set, the crouch flag is forced; otherwise the jump flag is forced.
		if (foxRunner.changeControls)
		{
			foxRunner.forceAgacho = true;
		}
		else
		{
			foxRunner.forceSalto = true;
		}
	}

	public virtual  void Main (  )
	{
	}

}
