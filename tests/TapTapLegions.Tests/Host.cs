using System;
using System.IO;
using SteamWebApi;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part in the tests: a fresh save folder and engine, the index scene booted against the Steam Web API stand-in.
public static class Host
{
	public static void Fresh()
	{
		Environment.SetEnvironmentVariable("TTL_DATA_PATH", Path.Combine(Path.GetTempPath(), "ttl-tests", Guid.NewGuid().ToString()));
		Restart();
	}

	// a new run of the game on the same save folder
	public static void Restart()
	{
		PlayerLoop.Reset();
		PlayerLoop.Quiet = true;
		Application.systemLanguage = SystemLanguage.English;
	}

	public static SteamMicroTxnStandIn Boot(SteamMicroTxnStandIn steam = null)
	{
		steam = steam ?? new SteamMicroTxnStandIn();
		Global.shopurl = steam.BaseUrl;
		IndexScene.Build();
		PlayerLoop.Run(1f);
		return steam;
	}

	public static string Save(string tag) { return "Global.png?tag=" + tag + IndexGreatUUID.jiamistr; }
}
