// Stand-in for Cartoon FX's CFX_SpawnSystem: a real object pool; an instance that has deactivated itself is reused.
using System.Collections.Generic;
using UnityEngine;

public class CFX_SpawnSystem : MonoBehaviour
{
	static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	public static GameObject GetNextObject(GameObject sourceObj, bool activateObject = true)
	{
		List<GameObject> pool;
		if (!pools.TryGetValue(sourceObj, out pool)) pools[sourceObj] = pool = new List<GameObject>();
		pool.RemoveAll(o => o == null);
		GameObject obj = pool.Find(o => !o.activeSelf);
		if (obj == null)
		{
			obj = (GameObject)Instantiate(sourceObj);
			pool.Add(obj);
			obj.SetActive(false);
		}
		if (activateObject) obj.SetActive(true);
		return obj;
	}
}
