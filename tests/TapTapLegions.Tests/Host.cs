using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SteamWebApi;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part in the tests: a fresh save folder and engine, the index scene booted against the Steam Web API stand-in.
public static class Host
{
	public static void Fresh()
	{
		// Each Fresh gets its own save folder under the temp path.
		Environment.SetEnvironmentVariable("TTL_DATA_PATH", Path.Combine(Path.GetTempPath(), "ttl-tests", Guid.NewGuid().ToString()));
		Restart();
	}

	static Dictionary<FieldInfo, object> initial;

	// the game's static fields as a new process has them: each run starts from them, as the game does
	static void ResetStatics()
	{
		// The snapshot is taken once, on the first call. Constants and readonly fields are left
		// out, as are fields of open generic types, whose values can't be read.
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(Global).Assembly.GetTypes())
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly && !t.IsGenericTypeDefinition) initial[f] = Copy(f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> kv in initial) kv.Key.SetValue(null, Copy(kv.Value));
	}

	static object Copy(object v)
	{
		// Arrays and generic collections are copied, so a run that changes them leaves the
		// snapshot as it was. Other values are kept as they are.
		if (v is Array) return ((Array)v).Clone();
		if (v is ICollection && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
		return v;
	}

	// a new run of the game on the same save folder
	public static void Restart()
	{
		// The statics are reset before the engine, so the new run starts from a new process's
		// values.
		ResetStatics();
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
		// The object is filled while inactive, so its Awake and OnEnable see every field set.
		GameObject go = PlayerLoop.NewInactive(name, types);
		Placeholders.Fill(go);
		go.SetActive(true);
		return go;
	}

	// the scripts' exceptions, which the engine logs and goes on, as a test failure message
	public static void NoErrors()
	{
		// The failure message lists every logged error, one per line.
		Assert.True(PlayerLoop.Errors.Count == 0, string.Join("\n", PlayerLoop.Errors));
	}

	public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	public static string Slot(Chacter c) { return ES2.LoadDictionary<string, string>(Save("CharactersSlot"))[c.ToString()]; }

	/// <summary>
	/// This is the save-file key the game uses: the tag followed by IndexGreatUUID.jiamistr.
	/// </summary>
	public static string Save(string tag) { return "Global.png?tag=" + tag + IndexGreatUUID.jiamistr; }
}
