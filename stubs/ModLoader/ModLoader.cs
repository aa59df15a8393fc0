// Stand-in for the outside mod loader that Global.Start calls: no mods are installed here.
namespace UnityModLoader
{
	public static class ModLoader
	{
		public static void Loader() { UnityEngine.Debug.Log("ModLoader: no mods"); }
	}
}
