// Stand-in for Unity Analytics: each call is logged.
namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void Transaction(string productId, decimal amount, string currency, string receiptPurchaseData, string signature)
		{
			Debug.Log("Analytics.Transaction: " + productId + " " + amount + " " + currency);
		}
	}
}
