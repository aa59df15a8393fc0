/*
 * Spins the object without end by chaining 4-second linear rotations about z, each of which calls
 * vdone on completion to start the next.
 */
using UnityEngine;

public class BoulderSh : MonoBehaviour {
	
	
	void Start () {
		iTween.RotateBy(gameObject, iTween.Hash("z", -1, "EaseType", "linear", "time", 4, "onComplete","vdone"));
	}
	
	void vdone()
	{


		iTween.RotateBy(gameObject, iTween.Hash("z", -1, "EaseType", "linear", "time", 4, "onComplete","vdone"));
	}
}
