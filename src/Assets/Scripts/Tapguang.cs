/*
 * Each time the object is enabled, it deactivates itself again one second later.
 */
using UnityEngine;
using System.Collections;

public class Tapguang : MonoBehaviour {

	public ParticleSystem pr;
    public ParticleSystem pr1;
	public ParticleSystem prc;
	public ParticleSystem prc1;
	void OnEnable () {
		StartCoroutine("step1");
	}
	private IEnumerator step1(){
		yield return new WaitForSeconds(1);
		gameObject.SetActive(false);
	}

}
