/*
 * Passes calls on to storyScript's camera shake and bomb-fall sound.
 */
using UnityEngine;

public class bbbbomani : MonoBehaviour {

	public storyScript sorty;
	// Use this for initialization
	void Start () {

	}
	public void doShake(){
		sorty.shakeCam ();
	}

	public void doboomsd(){
		sorty.boomsound ();
	}
}
