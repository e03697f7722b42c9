/*
 * When a collider on layer 8 enters this trigger, the sibling object named "Capsule" is moved
 * every frame toward a point 8 units along this object's right of where that collider stood. Start
 * must run first so the Capsule is found.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemieUno : MonoBehaviour {
	
	private FoxfRunner foxRunner;
	
	private GameObject pJTemp;
	private Transform enemy;
	private bool attack;
	private Vector3 direction_;
	private Vector3 tempDirection_;
 
	// Use this for initialization
	public virtual void Start (){
		
		enemy = transform.parent.Find("Capsule");
		
		foxRunner = ( FoxfRunner ) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
		
	}
	
	public virtual void OnTriggerEnter ( Collider other  ){
		if (other.gameObject.layer == 8 )
		{
			pJTemp = new GameObject("PJTemp");
			pJTemp.transform.parent = transform;
			pJTemp.transform.position = other.transform.position;
			
			attack = true;
			StartCoroutine(StartMoving());
		}
	}
	
	public virtual IEnumerator StartMoving (){
		
		// The target is computed once per coroutine, so later movement of the marker object does
		// not change it.
		tempDirection_ =  pJTemp.transform.position + transform.right * 8 ; 
		
		while (attack)
		{
			
			direction_ =  tempDirection_ - enemy.position;
			direction_.Normalize();
			// Y is zeroed after normalizing, so motion stays horizontal but runs slower than 15
			// units per second when the target is above or below.
			direction_.y = 0;
			enemy.position = enemy.position + direction_ * Time.deltaTime * 15;
			
			yield return new WaitForEndOfFrame();
		}
		
		
	}
	
}
