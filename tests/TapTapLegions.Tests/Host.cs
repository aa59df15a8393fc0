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

	// the loading scene holds its script, a spinner, the debug counter and the font fix
	public static void LoadingScene()
	{
		PlayerLoop.SceneBuilders["loading"] = () =>
		{
			new GameObject("GUI Text", typeof(GUIText));
			Build("loading", typeof(bulidLoading), typeof(zpow), typeof(ffps), typeof(SZUIDynamicFontProblemFix));
		};
	}

	// a scene object as the scene holds it: its fields set (blank placeholders), then woken
	public static GameObject Build(string name, params System.Type[] types)
	{
		GameObject go = PlayerLoop.NewInactive(name, types);
		Placeholders.Fill(go);
		go.SetActive(true);
		return go;
	}

	public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	public static string Slot(Chacter c) { return ES2.LoadDictionary<string, string>(Save("CharactersSlot"))[c.ToString()]; }

	public static string Save(string tag) { return "Global.png?tag=" + tag + IndexGreatUUID.jiamistr; }
}
