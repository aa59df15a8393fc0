// Stand-in for the Umeng analytics SDK: reports are recorded, nothing is sent.
using System.Collections.Generic;

namespace Umeng
{
	public static class Analytics
	{
		/// <summary>
		/// Empty here; in the Umeng SDK this flag turns its log output on or off.
		/// </summary>
		public static void SetLogEnabled(bool value) { }
	}
	public static class GA
	{
		public enum PaySource { AppStore }
		public enum BonusSource { 玩家赠送, Source2 }
		public static List<string> Reports = new List<string>();
		public static void Pay(double cash, PaySource source, double coin) { Reports.Add("Pay " + cash + " " + coin); }
		public static void Pay(double cash, PaySource source, string item, int amount, double price) { Reports.Add("Pay " + cash + " " + item + " " + amount); }
		public static void Bonus(double coin, BonusSource source) { Reports.Add("Bonus " + coin); }
		public static void FailLevel(string level) { Reports.Add("FailLevel " + level); }
		public static void FinishLevel(string level) { Reports.Add("FinishLevel " + level); }
	}
}
