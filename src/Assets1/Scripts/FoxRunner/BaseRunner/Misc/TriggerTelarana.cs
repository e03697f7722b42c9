/*
 * When a layer-8 collider enters, it checks the runner's CharacterController on the Collision_Node
 * child. If the runner is airborne, the sibling TelaArana collider becomes a trigger and stops
 * blocking; if it is grounded, the runner's placaje flag is set instead.
 */
using UnityEngine;

[System.Serializable]
public class TriggerTelarana : MonoBehaviour
{
	private Transform  telarana;
	private Transform  foxRunnerNode;
	private FoxfRunner foxRunner;
	private CharacterController controller;
	
	public void Start()
	{
		telarana       = transform.parent.Find("TelaArana");
		foxRunnerNode  = GameObject.FindWithTag("FoxTag").transform;
		foxRunner      = foxRunnerNode.GetComponent(typeof(FoxfRunner)) as FoxfRunner;
		controller	   = foxRunnerNode.Find("Collision_Node").GetComponent(typeof(CharacterController)) as CharacterController;
	}
	
	public void OnTriggerEnter ( Collider other )
	{
		// sólo si es la capa del fox
		if(other.gameObject.layer == 8)
		{
			if(!controller.isGrounded)
				telarana.collider.isTrigger = true;
			else
				foxRunner.placaje = true;
		}
	}
}
