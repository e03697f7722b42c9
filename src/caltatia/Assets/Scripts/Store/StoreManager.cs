// The in-app store: asks the billing service for the products and buys or restores them. The service hands
// each result to ShopRecv.OnBillingResult, which grants what was paid for.
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StoreManager : MonoBehaviour
{
	public bool avalible05;
	public bool avalible06;
	public bool avalible07;
	public bool avalible08;
	
	public virtual IEnumerator Start()
	{
		BillingService.RequestProducts();
		while (BillingService.busy)
			yield return null;
		avalible05 = BillingService.HasProduct(productId(5));
		avalible06 = BillingService.HasProduct(productId(6));
		avalible07 = BillingService.HasProduct(productId(7));
		avalible08 = BillingService.HasProduct(productId(8));
	}
	
	public virtual string productId(int product)
	{
		return (1000 + product).ToString();
	}
	
	public virtual IEnumerator purchase(int product)
	{
		BillingService.Order(productId(product));
		yield return null;
	}
	
	public virtual IEnumerator restorePurchases()
	{
		BillingService.Restore();
		yield return null;
	}
}
