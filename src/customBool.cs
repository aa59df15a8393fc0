using UnityEngine;
using System.Collections;

public class customBool {
	public bool state;

	// holds state for t seconds, so a sound is not played again within t
	public IEnumerator coolDown(float t){
		state = true;
		yield return new WaitForSeconds(t);
		state = false;
	}
}
