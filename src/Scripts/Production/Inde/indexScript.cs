/*
 * Runs the title screen: it picks the logo by system language and fits the tk2d camera to the
 * screen aspect. It also rechecks the screen size every half second and routes button presses. The
 * static isui flag stops play and doOpt from acting again once either has fired. play goes to the
 * story scene for level 1 and otherwise goes through the loader to the map.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class indexScript : MonoBehaviour
{
		public GameObject qiao;
		
		public Camera indexcam;
		
		public tk2dSprite mask;
		
		public static tk2dCamera cam;
		
		public GameObject chengjiuBtn;
		public GameObject everyBtn;
		
		
		public GameObject moreBtn;
		public GameObject optBtn;
		
		public static bool isui=false;

		public tk2dSprite logo;
		
		public GameObject apple;
		public GameObject google;
		
		public GameObject checkoutText;
		
	
		// Use this for initialization
		
		private int screenW;
		
		private int screenH;
		
		void Start ()
		{
		screenW=Screen.width;
		screenH=Screen.height;
			// All three Chinese language values use the "logoCN" sprite at 1.5 scale; any other
			// language uses "logo".
			if(Application.systemLanguage==SystemLanguage.Chinese||Application.systemLanguage==SystemLanguage.ChineseSimplified||Application.systemLanguage==SystemLanguage.ChineseTraditional){
				logo.SetSprite("logoCN");
				logo.transform.localScale=new Vector3(1.5f,1.5f,1f);
			}else{
				logo.SetSprite("logo");
			}

				Global.PazzleCam = indexcam;
				isui = false;
				ChartboostSDK.Chartboost.cacheMoreApps (ChartboostSDK.CBLocation.Default);
				chengjiuBtn.SetActive (false);
				everyBtn.SetActive (false);
				reshscreen();
				StartCoroutine ("winCam");
		moreBtn.SetActive(false);
		optBtn.transform.localPosition=new Vector3(3.16f,-2.703f,21.94f);
		}


		/// <summary>
		/// Polls every 0.5 s and reapplies the camera settings only when the width or height has
		/// changed.
		/// </summary>
		IEnumerator winCam(){
			while(true){
				if(screenH!=Screen.height||screenW!=Screen.width){
					reshscreen();
				}
		yield return new WaitForSeconds(0.5f);
			}
		}


		/// <summary>
		/// Native resolution depends on which width/height ratio band the screen falls in. The
		/// forced resolution is 1024x768 below 1.3, 1920x1080 above 1.77, and the actual screen
		/// size otherwise. For example, 1920x1080 (ratio 1.78) gives native 1136x640 and forced
		/// 1920x1080, while 1024x768 (ratio 1.33) gives native 1024x768 and forced equal to the
		/// screen size.
		/// </summary>
		public void reshscreen(){
				float whRate;
				whRate = (float)Screen.width / (float)Screen.height;

				if (whRate < 1.4) {
						cam.nativeResolutionHeight = 768;
						cam.nativeResolutionWidth = 1024;
				} else if (whRate >= 1.4 & whRate < 1.6) {
						cam.nativeResolutionHeight = 640;
						cam.nativeResolutionWidth = 960;
				} else if (whRate >= 1.6 & whRate < 1.8) {
						cam.nativeResolutionHeight = 640;
						cam.nativeResolutionWidth = 1136;
				} else {
						cam.nativeResolutionHeight = 640;
						cam.nativeResolutionWidth = 1136;
				}

				if (whRate < 1.3) {
						cam.forceResolution = new Vector2 (1024, 768);
				} else if (whRate > 1.77) {
						cam.forceResolution = new Vector2 (1920, 1080);
				} else {
						cam.forceResolution = new Vector2 (Screen.width, Screen.height);

			
				}
				// Stored so that winCam compares against the size just applied.
				screenW=Screen.width;
				screenH=Screen.height;
		}

		IEnumerator qiaotiao ()
		{
				while (true) {
						LeanTween.moveLocalY (qiao, -1.18f, 0.2f).setEase (LeanTweenType.easeInOutBack);
						yield return new WaitForSeconds (0.3f);
						LeanTween.moveLocalY (qiao, -1.30f, 0.3f).setEase (LeanTweenType.easeInOutBack);
						yield return new WaitForSeconds (0.2f);
				}
		}

		public void doveryBtn ()
		{
				NGUITools.PlaySound (Global.ADO_Click);

		}

		public void dochengjiu ()
		{
				NGUITools.PlaySound (Global.ADO_Click);
				Social.ShowAchievementsUI ();
		}

		public void play ()
		{
		if(isui==false){
			isui=true;
			// Level 1 fades the music and fades the black mask to opaque over 1 s, then loads the
			// story scene. Later levels load the map through the loader prefab.
			if (Global.LevelNow == 1) {
								NGUITools.PlaySound (Global.ADO_Click);
								iTween.AudioTo (AudioSourceScript.Audiolib.gameObject, 0, 1, 1);
								LeanTween.value (mask.gameObject, bgalpha, 0, 1, 1).setOnComplete (gostory);
						} else {
								NGUITools.PlaySound (Global.ADO_Click);
			loadingCamera.nextSense="maps";
			Instantiate (Resources.Load ("loadingCamera"));
						}
		}
		}

		public void getmore ()
		{
				NGUITools.PlaySound (Global.ADO_Click);
				ChartboostSDK.Chartboost.showMoreApps (ChartboostSDK.CBLocation.Default);
				
		}

		void gostory ()
		{
				Application.LoadLevel ("story");
		}

		void bgalpha (float t)
		{
				// Value callback for the mask fade; t runs from 0 to 1 and is used as the alpha.
				mask.color = new Color (0.0f, 0.0f, 0.0f, t);
		}
	
		public void doOpt(){
			if(isui==false){
				isui=true;
		NGUITools.PlaySound (Global.ADO_Click);
				Instantiate(Resources.Load("UI/OptUI"));
			}
		}

	
		/// <summary>
		/// Each of these opens a store listing through the platform's URL handler.
		/// </summary>
		public void getApple(){
			Application.OpenURL("https://itunes.apple.com/app/tap-tap-legions-epic-battles/idAPP_STORE_ID?mt=8");
		}

		public void getgoogle(){
			Application.OpenURL("https://play.google.com/store/apps/details?id=APP_PACKAGE_ID");
		}

}
