using UnityEngine;

public class bulidGamesense : MonoBehaviour {
	public GameObject battlecam;

	void Awake() {
		// Done in Awake so the battle camera exists before any Start runs.
		Instantiate(battlecam);
	}

	// Use this for initialization
	void Start () {
	
	}
}
