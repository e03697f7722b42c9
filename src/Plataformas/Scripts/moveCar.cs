/*
 * Resets the car to a fixed local position on each enable. mUpdate, once a caller starts it as a
 * coroutine, then slides the car along negative local x at mSpeed units per second until it is
 * stopped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class moveCar : MonoBehaviour {
	
	private Vector3 initPosition;
	
	public float speed = 10;
	
	
	public virtual void mStart() 
	{
		transform.localPosition = new Vector3(15,0.2f,5);
	}
	public virtual void OnEnable () {
		mStart ();
	}
	
	public virtual IEnumerator mUpdate (float mSpeed) 
	{
		while(true)
		{
			Vector3 pos = transform.localPosition;
			pos.x -= mSpeed*Time.deltaTime;
			transform.localPosition = pos;
			yield return null;
		}
	}
	
	public virtual void Main () {
		
	}
}
