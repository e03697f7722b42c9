// Stand-in for the app-store billing service behind the game's StoreManager (not the service itself). It lists the
// products and answers every order unpaid. Only a test may make it pay; then, as the native side does, it hands
// "product,1,order" to ShopRecv.OnBillingResult, and keeps the order open until the game deletes it (AndroidMM.DelOrder).
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Game.Tests")]

public static class BillingService
{
	static readonly string[] products = { "1001", "1002", "1003", "1004", "1005", "1006", "1007", "1008" };
	static readonly List<string> owned = new List<string>();
	static bool paying;
	static int orders;
	static int answerFrame;

	// A product request is answered on the next frame.
	public static bool busy { get { return UnityEngine.Time.frameCount < answerFrame; } }
	public static readonly List<string> ordered = new List<string>();

	// For tests only: whether the next orders are paid.
	internal static void SetPaying(bool pay) { paying = pay; }
	internal static void Reset() { paying = false; owned.Clear(); ordered.Clear(); answerFrame = 0; }

	public static void RequestProducts() { answerFrame = UnityEngine.Time.frameCount + 1; }

	public static bool HasProduct(string productId) { return System.Array.IndexOf(products, productId) >= 0; }

	public static void Order(string productId)
	{
		ordered.Add(productId);
		string order = "order" + (++orders);
		if (!paying || !HasProduct(productId))
		{
			NativeBridge.Send("OnBillingResult", productId + ",0," + order);
			return;
		}
		if (string.CompareOrdinal(productId, "1005") >= 0) owned.Add(productId);
		AndroidMM.openOrders.Add(order);
		NativeBridge.Send("OnBillingResult", productId + ",1," + order);
	}

	// Hands back the products bought once for all (the bike and the packs).
	public static void Restore()
	{
		foreach (string productId in owned.ToArray())
		{
			string order = "restore" + (++orders);
			AndroidMM.openOrders.Add(order);
			NativeBridge.Send("OnBillingResult", productId + ",1," + order);
		}
	}
}
