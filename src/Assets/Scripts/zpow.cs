using UnityEngine;

public class zpow : MonoBehaviour {
    public GameObject bg;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Spins bg about Z at 5000 degrees per second, scaled by frame time so the speed does not
        // depend on frame rate.
        bg.transform.Rotate(Vector3.forward * Time.deltaTime * 5000);
	}
}
