/*
 * Prepares a scene: Awake creates each service prefab only when GameObject.Find returns no object
 * with that exact name, and Start then creates the map.
 */
using UnityEngine;

public class bulidSense : MonoBehaviour {
	public GameObject map;
	public GameObject Localizationprefab;
	public GameObject AudioSourceprefab;
	public GameObject LifeTimerprefab;
	public GameObject SpawnSystemprefab;
	public GameObject FingerGesturesprefab;


	void Awake()
	{
		if(GameObject.Find("AudioSource") == null)
			Instantiate(AudioSourceprefab);

		if(GameObject.Find("Localization") == null)
			Instantiate(Localizationprefab);

		if(GameObject.Find("SpawnSystem") == null)
			Instantiate(SpawnSystemprefab);

		if(GameObject.Find("LifeTimer") == null)
			Instantiate(LifeTimerprefab);

		if(GameObject.Find ("FingerGestures")==null)
			Instantiate(FingerGesturesprefab);
	}

	// Use this for initialization
	void Start () {
			// This runs after Awake on the objects in the scene, so the map is created after the
			// service checks.
			Instantiate(map);

	}
}
