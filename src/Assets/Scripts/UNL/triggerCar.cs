/*
 * When a layer-8 collider enters, randomly mirrors the parent on x (scale -1 or 1, about even
 * odds) and starts the car's mUpdate with a random value from 6 to 21.
 */
using UnityEngine;

[System.Serializable]
public class triggerCar : MonoBehaviour
{
	public moveCar car;
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.layer == 8)
		{
			
			if(!(Random.value <= 0.5f))
			{
				int a = -1;
				Vector3 aux = transform.parent.localScale;
				aux.x = a;
				transform.parent.localScale =  aux;
				
				Debug.Log("derecha");
			}
			else
			{
				int a = 1;
				Vector3 aux = transform.parent.localScale;
				aux.x = a;
				transform.parent.localScale =  aux;
				
				
				Debug.Log("izquierda");
			}
		
			
			
			StartCoroutine(car.mUpdate(15* (Random.value+0.4f)));
		}
		
		
		
	}

}
