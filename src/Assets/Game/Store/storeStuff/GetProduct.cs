// Asks the billing service for the store's products; the BPurchase buttons wait while the request is in flight.
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GetProduct : MonoBehaviour
{
	public bool waiting;
	
	public virtual IEnumerator Start()
	{
		waiting = true;
		BillingService.RequestProducts();
		while (BillingService.busy)
			yield return null;
		waiting = false;
	}
}
