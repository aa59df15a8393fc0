/*
 * Shows a popup that grants a random battle bonus. Awake shrinks the container so Start can scale
 * it in. Start picks ATK, SPD or HP, writes the boost multiplier into Global, disables the other
 * UI cameras and raises this one above them. donope resets all three multipliers to 1, fades the
 * music and loads the battle scene.
 */
using UnityEngine;
 

public class goodNews : MonoBehaviour {

	// Use this for initialization
	public UIWidget container;
	
	public UICamera uic;
	private UICamera[] Array;
	private float max;
	private Camera uca;
	 public UILabel tm;
	AudioSource _AudioSource;

	public GameObject blackBg;
	private int winvideoflag;

	void Awake(){
		  
		name = name.Replace("(Clone)" , string.Empty );
		container.transform.localScale = new Vector3(0.01f,0.01f,0.01f);
 
	}

	void Start () {
		TweenAlpha.Begin(blackBg , 0.6f , 0.7f);
		// rent runs from 0 to 100. Values 0 to 29 pick ATK, 30 to 59 pick SPD, and the rest pick
		// HP.
		int rent = Random.Range(0 , 101);
		tm.text = Localization.Get("goodnewstxt");
		
		if(rent <30){
			int i = UnityEngine.Random.Range(1 , 10);
			// The percentage becomes a multiplier, for example 5 gives 1.05. ATK draws 1 to 9,
			// while SPD and HP draw 1 to 10.
			Global.videoBoostATK = 1 + (float)i/100;
			tm.text += "+" + i.ToString() + "% " + Localization.Get("ATKtxt") + "[-] \n[000000]" + Localization.Get("goodnewstxt1");
		}else if(rent <60){
			float i = UnityEngine.Random.Range(1 , 11);
			Global.videoBoostSPD = 1 + (float)i/100;
			tm.text += "+" + i.ToString() + "% " + Localization.Get("SPDtxt") + "[-] \n[000000]" + Localization.Get("goodnewstxt1");
		}else{
			float i = UnityEngine.Random.Range(1 , 11);
			Global.videoBoostHP = 1 + (float)i/100;
			tm.text += "+" + i.ToString() + "% " + Localization.Get("HPtxt") + "[-] \n[000000]" + Localization.Get("goodnewstxt1");
		}
	 
		 
		Array = (UICamera[])FindObjectsOfType(typeof(UICamera));
		foreach (UICamera item in Array) {
			// Cameras whose name contains "teach" stay enabled. Every other one is disabled, and
			// its depth is tracked so this camera can be placed above the highest. max starts at
			// 0, so the depth is at least 1.
			if(item.name.IndexOf("teach") == -1){
				if(item.GetComponent<Camera>().depth > max){
					max = item.GetComponent<Camera>().depth ;
				}	
			 
			 
				item.enabled = false;
			}
		}
		uic.enabled = true;
		uca = uic.GetComponent<Camera>() ;
		uca.depth = max + 1;
		
		// Setting isUI blocks map clicks such as LVdian.clicked while the popup is open.
		Global.isUI = true ;
		LeanTween.scale(container.gameObject , new Vector3(1,1,1) , 0.2f).setEase (LeanTweenType.easeOutBack);
		NGUITools.PlaySound (Global.ADO_menuERR);
	}
	
	public void doboost(){


	}

	public void donope(){
		Global.videoBoostSPD = 1 ;
		Global.videoBoostATK = 1 ;
		Global.videoBoostHP = 1 ;

		_AudioSource = GameObject.Find ("AudioSource").GetComponent<AudioSource>();
		if (Global.MusicEff) {
			iTween.AudioTo (_AudioSource.gameObject, 0, 1.0f, 0.5f);
		}
	
	  
		NGUITools.PlaySound (Global.ADO_Click);
		NGUITools.PlaySound (AudioSourceScript.Audiolib.haojiaoSd);
		uic.enabled = false;
		loadingCamera.nextSense = "gameSenseTEST";
		Instantiate (Resources.Load ("loadingCamera"));
		Global.isUI = false;
	}
}
