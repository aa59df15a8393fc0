/*
 * Plays the second story scene on a fixed timeline. Start fills both mask sprites over 2 s and
 * starts step1. step1 plays music, drives the car in, scales it up, freezes its animation and
 * finally loads the next scene through the loading prefab.
 */
using UnityEngine;
using System.Collections;

public class story2 : MonoBehaviour {
 	// Use this for initialization
	public UISprite zhe ;
	public UISprite zhe1 ;
	public GameObject lizi;
	public SkeletonAnimation  car;
	public GameObject zbg;
	public AudioClip haojiao1 ;
	public AudioClip haojiao2 ;
	public AudioClip carrun ;
	AudioSource _AudioSource;
	void Start () {
		LeanTween.value (this.gameObject, zhecall,0f,1f,2f).setEase (LeanTweenType.easeInOutElastic);
		StartCoroutine (step1());
 	}

	public IEnumerator step1(){

		playbgm ();
		// Cumulative timeline: car sound and drive-in at 2.5 s, drop and scale at 4.7 s, freeze
		// and scene load at 6.7 s.
		yield return new WaitForSeconds(2.5f);
		NGUITools.PlaySound (carrun , 0.3f);
		LeanTween.value (this.gameObject, zhecall,1f,0.5f,2f);
		 lizi.SetActive(true);
		 lizi.GetComponent<ParticleSystem>().Play(true);
		 zbg.SetActive(true);
		 LeanTween.moveLocalX(car.gameObject , -90 ,2f);
		yield return new WaitForSeconds(2.2f);
		LeanTween.moveLocalY(car.gameObject , -380 ,1f).setEase(LeanTweenType.easeInOutElastic);
		LeanTween.scale(car.gameObject , new Vector3(60f,60f,1) , 1f).setEase(LeanTweenType.easeInOutElastic);
		car.state.SetAnimation(0,"H1",false);
		yield return new WaitForSeconds(2f);
		// A TimeScale of 0 holds the H1 pose while the slow 10 s zoom keeps running.
		car.state.TimeScale = 0;
		LeanTween.scale(car.gameObject , new Vector3(70f,70f,1) , 10f);
 
		 
		loadingCamera.nextSense = "gameSenseTEST";
		Instantiate (Resources.Load ("loadingCamera"));

	}

	void zhecall(float t){
		zhe.fillAmount = t;
		zhe1.fillAmount = t;
	}

	void playbgm(){
		// The music is switched only when it is enabled and the bgm clip is not already set, so a
		// running track is not restarted.
		_AudioSource = GameObject.Find ("AudioSource").GetComponent<AudioSource>();
		if (Global.MusicEff && _AudioSource.clip!=_AudioSource.GetComponent<AudioSourceScript>().bgm) {
			iTween.AudioTo (_AudioSource.gameObject, 1.0f, 1.0f, 0.5f);
			_AudioSource.clip = _AudioSource.GetComponent<AudioSourceScript> ().bgm;
			_AudioSource.Play ();
			_AudioSource.loop = true;
		}
	}

	// Update is called once per frames

	void Update () {
	
	}
}
