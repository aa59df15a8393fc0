/*
 * Fades in a loading overlay, then one second later loads the scene named loading; the target
 * scene name itself is kept in loadingCamera.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {

	public UIWidget cot;
	public static string nextSense { get { return loadingCamera.nextSense; } set { loadingCamera.nextSense = value; } }
	void Start () {
		Global.isUI =false;
		TweenAlpha.Begin(cot.gameObject, 1, 1f);
		StartCoroutine("wt");
	}
	
	IEnumerator wt(){
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("loading");
	}
}
