// Stand-in for the Chartboost ads SDK: asks for ads and shows none.
namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}
	public static class Chartboost
	{
		public static void cacheMoreApps(CBLocation location) { }
		public static void showMoreApps(CBLocation location) { }
		public static void cacheInterstitial(CBLocation location) { }
		public static void showInterstitial(CBLocation location) { }
	}
}
