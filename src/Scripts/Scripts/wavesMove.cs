/*
 * Moves the object along world x at speed units per second while Global.startFlag is set, and the
 * isGoRight value read once in Start picks the direction.
 */
using UnityEngine;

public class wavesMove : MonoBehaviour {
	
	public bool isGoRight=true;
	private float delta;
	private float x;
	private float y;
	private float z;
	private float h;
	public float speed = 3f;
	private Transform mytrans;
	// Use this for initialization
	void Start () {
		// When isGoRight is true, h is set to -1, which moves toward negative x.
		if(isGoRight)
			h=-1;
		else
			h=1;

		mytrans = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (Global.startFlag) {
			delta = Time.deltaTime;
			
			x = speed * h * delta;
			
			mytrans.position = new Vector3 (mytrans.position.x + x, mytrans.position.y, mytrans.position.z);
		}
	}
}
