/*
 * Sets up the world map camera. Awake publishes the instance through mpcam so level markers can
 * call kinggothere. Start clamps LevelNow to 64, places the king arrow on that level's marker,
 * switches to map music and scrolls to the page holding the level. It may then show the tutorial
 * or ads and starts a resize watcher.
 */
using UnityEngine;
using System.Collections;
 
 

public class mapsCam : MonoBehaviour {
	public static mapsCam mpcam ;
	public GameObject kingArrow;
	public Camera cam;
	AudioSource _AudioSource;
	 
	public UIScrollView UIsv;
	int screenW;
	int screenH;
	void Awake () {
		mpcam = this ;
	}

	// Use this for initialization
	void Start () {

		screenW = Screen.width ;
		screenH = Screen.height ;

		if (Global.LevelNow > 64) {
			Global.LevelNow = 64;
		}

		// The marker is found by the name pattern "LVdian" plus the level, which LVdian also
		// parses.
		Vector3 kingPos = GameObject.Find ("LVdian" + Global.LevelNow.ToString()).transform.position;
		kingArrow.transform.position = kingPos;
		kinggothere ();

		// The teach2 prefab appears only when LevelUnlock is exactly 2.
		if (Global.LevelUnlock == 2) {
			Instantiate(Resources.Load("teach/teach2"));
		}
		_AudioSource = GameObject.Find ("AudioSource").GetComponent<AudioSource>();
		if (Global.MusicEff && _AudioSource.clip!=_AudioSource.GetComponent<AudioSourceScript>().map_music) {
				iTween.AudioTo (AudioSourceScript.Audiolib.playerSource.gameObject, 1.0f, 1.0f, 0.5f);
			_AudioSource.clip = _AudioSource.GetComponent<AudioSourceScript> ().map_music;
			_AudioSource.Play ();
			_AudioSource.loop = true;
		}

		// Each page holds 16 levels and is 2048 units wide, so level 20 scrolls to -2048.
		if (Global.LevelNow <= 16) {
			UIsv.MoveRelative(Vector3.zero);
		}
		else if (Global.LevelNow <= 32)
		{
			UIsv.MoveRelative(new Vector3(-2048,0,0));
		}
		else if (Global.LevelNow <= 48)
		{
			UIsv.MoveRelative(new Vector3(-4096,0,0));
		}
		else if (Global.LevelNow <= 64)
		{
			UIsv.MoveRelative(new Vector3(-6144,0,0));
		}

		// The banner is shown only when the flag is set, more than five levels are unlocked and
		// Purchaser.bannerView exists.
		if(Global.isShowBan && Global.LevelUnlock > 5){
            
                if (Purchaser.bannerView == null)
                {
                    string s = "unexpected_platform";
                }
                else
                {
                    Global.ShowBanner();
                }

		}
        if (Global.isShowBan && Global.LevelUnlock > 7)
        {
            // The interstitial is cached and then shown right away for players with more than
            // seven levels unlocked.
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);

        }
		Global.startRec();
		StartCoroutine("winrefreasScreen");
	}
	
	private GoogleMobileAds.Api.AdRequest createAdRequest() {
		return new GoogleMobileAds.Api.AdRequest.Builder().Build();  
	}
	IEnumerator setsv(){
		yield return new WaitForSeconds(0.1f);
		 
	}
	
	public void kinggothere(){
		StartCoroutine ("dokinggothere");
	}
	
	/// <summary>
	/// The 0.1 s wait lets callers set LevelNow first. The arrow then eases to that level's marker
	/// with z set to -2.
	/// </summary>
	IEnumerator dokinggothere(){
		yield return new WaitForSeconds(0.1f);
		Vector3 targetpos =  GameObject.Find ("LVdian" + Global.LevelNow.ToString()).transform.position ;
		targetpos = new Vector3 (targetpos.x, targetpos.y, -2);
		LeanTween.move(kingArrow , targetpos , 0.38f).setEase(LeanTweenType.easeOutBack);
	 
		
	}
	
	IEnumerator winrefreasScreen(){
		 
		// A size change moves the arrow again to the current level's marker.
		while(true){
			if(screenH!= Screen.height || screenW != Screen.width){
				kinggothere();
				screenW = Screen.width ;
				screenH = Screen.height ;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
}
