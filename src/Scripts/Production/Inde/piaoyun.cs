/*
 * Moves this object left to x = -12.61 over a random 20 to 44 seconds (integer range). comt then
 * puts it back at the right with a random height, depth and size, and repeats the move.
 */
using UnityEngine;

public class piaoyun : MonoBehaviour {

	// Use this for initialization
	void Start () {
		LeanTween.moveLocalX(gameObject,-12.61f,Random.Range(20,45)).setOnComplete(comt);
	}


	void comt(){
	transform.localPosition=new Vector3(11.93f,Random.Range(-0.29f,3.17f),Random.Range(-0.79f,-3.07f)+100f);
		float scalec=Random.Range(0.5f,1.2f);
		transform.localScale=new Vector3(scalec,scalec,1);
	LeanTween.moveLocalX(gameObject,-12.61f,Random.Range(20,45)).setOnComplete(comt);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
