using UnityEngine;

public class bulidStory : MonoBehaviour {

	public GameObject stoiry ;
	// Use this for initialization
	void Start () {
		// Spawns one copy of the story prefab each time this component starts.
		Instantiate (stoiry);
	}

}
