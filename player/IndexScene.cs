/*
 * Builds the index scene in code: a Global object, then the AudioSource, indexz (with a yun child)
 * and SteamManager prefabs, and last an IndexGreatUUID object whose three fields get those prefabs
 * before it is set active.
 */
using UnityEngine;

// What the index scene holds: a Global, and an IndexGreatUUID with its audiosc, indexz and steamManager prefabs.
public static class IndexScene
{
	public static void Build()
	{
		GameObject global = PlayerLoop.NewInactive("Global", typeof(Global));
		Placeholders.Fill(global);
		global.SetActive(true);

		GameObject audiosc = PlayerLoop.NewPrefab("AudioSource", typeof(AudioSource), typeof(AudioSourceScript));
		Placeholders.Fill(audiosc);
		GameObject indexz = PlayerLoop.NewPrefab("indexz", typeof(Camera), typeof(tk2dCamera), typeof(indexScript));
		PlayerLoop.NewPrefab("yun", typeof(piaoyun)).transform.SetParent(indexz.transform);
		Placeholders.Fill(indexz);
		GameObject steamManager = PlayerLoop.NewPrefab("SteamManager");

		GameObject boot = PlayerLoop.NewInactive("IndexGreatUUID", typeof(IndexGreatUUID));
		IndexGreatUUID uuid = boot.GetComponent<IndexGreatUUID>();
		uuid.audiosc = audiosc;
		uuid.indexz = indexz;
		uuid.steamManager = steamManager;
		// Activation comes after the three assignments, so the component's startup code finds its
		// fields already set.
		boot.SetActive(true);
	}
}
