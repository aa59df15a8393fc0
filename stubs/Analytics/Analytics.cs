// Stand-in for Unity Analytics (UnityEngine.Analytics): records the transactions reported.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }
	public static class Analytics
	{
		public static List<string> Transactions = new List<string>();
		public static AnalyticsResult Transaction(string productId, decimal amount, string currency, string receiptPurchaseData, string signature)
		{
			// Only records the product id and returns Ok; Unity Analytics sends the transaction to
			// its service.
			Transactions.Add(productId);
			return AnalyticsResult.Ok;
		}
	}
}
