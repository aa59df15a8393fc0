/*
 * Slides the object right along local x at 820 units per second, scaled by frame time, and loops
 * it across a fixed band.
 */
using UnityEngine;

public class BloodLoop : MonoBehaviour {
	private float speed = 820f;
	private float delta;
	private float x;
	private float y;
	private float z;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		delta = Time.deltaTime;

		x = speed * 1f * delta;

		transform.localPosition = new Vector3 (transform.localPosition.x + x, transform.localPosition.y, transform.localPosition.z);

		// Once x reaches 1400 the object jumps to -1400, and any distance past 1400 is dropped.
		if (transform.localPosition.x >= 1400)
						transform.localPosition = new Vector3 (-1400, transform.localPosition.y, transform.localPosition.z); 
	
	}
}
