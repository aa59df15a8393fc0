using UnityEngine;

public class upgradeBuild : MonoBehaviour {
	public GameObject upgradeRoot;
	// Use this for initialization
	void Start () {
		// Instantiate spawns a copy; the upgradeRoot prefab itself is left unchanged.
		Object.Instantiate (upgradeRoot);
		Global.startRec();

	}
}
