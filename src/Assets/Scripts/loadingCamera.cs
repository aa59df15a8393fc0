/*
 * Runs a scene transition: the doors close with a sound, a title sprite fades in, and the
 * "loading" scene loads while this object survives. doout later fades the title out, slides the
 * doors apart and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class loadingCamera : MonoBehaviour {
	public GameObject left;
	public GameObject right;
	public static string nextSense;
	public AudioClip close;
	public AudioClip open;
	public tk2dSprite zi;
	// Use this for initialization
	void Start () {
		// The name is stripped so that GameObject.Find("loadingCamera") in other scripts can
		// detect a transition already in progress.
		name=name.Replace("(Clone)",string.Empty);
		// Kept across Application.LoadLevel so doout can still run in the next scene.
		DontDestroyOnLoad(this);
		StartCoroutine("wt");
        Global.PazzleCam=GetComponent<Camera>();
	}

	IEnumerator wt(){
		LeanTween.moveLocalX(left,0,1.2f).setEase(LeanTweenType.easeInOutElastic);
		LeanTween.moveLocalX(right,0,1.2f).setEase(LeanTweenType.easeInOutElastic);
		// The close sound lands at 0.8 s of the 1.2 s door tween, and the title starts once the
		// doors have shut.
		yield return new WaitForSeconds(.8f);
		if (Global.SoundEff) {
			NGUITools.PlaySound (close);
		}

		yield return new WaitForSeconds(.4f);
		LeanTween.scale(zi.gameObject,Vector3.one,1).setEase(LeanTweenType.easeInOutBack);
		LeanTween.value(gameObject,zitrans,0f,1f,1);
		yield return new WaitForSeconds(1);
		Application.LoadLevel("loading");
	}
	void zitrans(float t){
		zi.color=new Color(1,1,1,t);	
	
	}
	public void doin(){ 
	
	}
	public void doout(){
		LeanTween.scale(zi.gameObject,new Vector3(1.5f,1.2f,1),.8f).setEase(LeanTweenType.easeInOutBack);
		LeanTween.value(gameObject,zitrans,1f,0f,.8f).setOnComplete(oucom);	
	}
	void oucom(){
		LeanTween.moveLocalX(left,-3,.8f).setEase(LeanTweenType.easeInExpo);
		LeanTween.moveLocalX(right,3,.8f).setEase(LeanTweenType.easeInExpo).setOnComplete(oncccom);
		if (Global.SoundEff) {
			NGUITools.PlaySound (open);
		}
	}
	void oncccom(){
		Destroy(gameObject);
	}
}
