/*
 * Shows the keyboard hint sprite while winSec is 0 or more and fades it out over 3 s once it drops
 * below 0, checking every 0.1 s.
 */
using UnityEngine;
using System.Collections;

public class keyBoard : MonoBehaviour {
	public UISprite sp;
	public bool isshow=true;
	public static int winSec=16;
	void Start () {
		sp=GetComponent<UISprite>();
		// Set to true just before the test, so the object stays active.
		Global.iskeyBoard=true;
		StartCoroutine("winKeybord");
		if (Global.iskeyBoard) {
			gameObject.SetActive(true);
		}else {
			gameObject.SetActive(false);
		}
	}
	private IEnumerator winKeybord(){
		while (true) {
			if (winSec>=0) {
				if (sp.alpha!=1) {
					 TweenAlpha.Begin(gameObject,.5f,1);
				}
			}else if (winSec<0){
				if (sp.alpha==1) {
					 TweenAlpha.Begin(gameObject,3,0);
				} 			
			
			}
			yield return new WaitForSeconds(.1f);
		}

	}
}
