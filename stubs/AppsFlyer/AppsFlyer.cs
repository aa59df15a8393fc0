// Stand-in for the AppsFlyer SDK: Bat_UI.cs names its namespace in a using line only.
namespace AppsFlyer { public class AppsFlyerTracker { } }
