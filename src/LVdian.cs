/*
 * Drives one level marker on the world map. Awake takes the level number from the object's name.
 * Start shows the marker as current, unlocked or locked against Global.LevelUnlock and shows its
 * saved stars. clicked opens the stage chooser for this level, or a no-lives prompt when the Life
 * item count is zero or less.
 */
using UnityEngine;

public class LVdian : MonoBehaviour {
	public int thisID  ;
	public UILabel theText ;
	public UISprite Lvunlockdian ;
	public UISprite Lvlockdian ;
	public GameObject now ;
	public GameObject star1 ;
	public GameObject star2 ;
	public GameObject star3 ;
	private GameObject chooseUI;

	private void Awake(){
		string s = this.gameObject.name;
		// For example, "LVdian23" gives 23. Parsing in Awake makes thisID ready before any Start
		// runs.
		s = s.Replace ("LVdian" , string.Empty) ;
		thisID = int.Parse (s);
	}

	void Start () {
		chooseUI = (GameObject)Resources.Load("UIN/ChooseTit");

		// Labels restart every 16 levels, with 0 shown as 16: level 17 shows 1 and level 32 shows
		// 16.
		if(thisID % 16 !=0){
			theText.text = (thisID % 16).ToString() ;
		}else{
			theText.text =  16.ToString() ;
		}

		if(thisID == Global.LevelUnlock){
			Lvunlockdian.enabled = true ;
			Lvlockdian.enabled = false ;
			theText.gameObject.SetActive(true) ;

			Lvunlockdian.spriteName = "levelnowIco" ;

		}else if( thisID > Global.LevelUnlock){
			Lvunlockdian.enabled = false ;
			Lvlockdian.enabled = true;
			theText.gameObject.SetActive(false) ;

		}else if( thisID < Global.LevelUnlock){
			Lvunlockdian.enabled = true ;
			Lvlockdian.enabled = false ;
			theText.gameObject.SetActive(true) ;

		}

		this.star1.SetActive(false) ;
		this.star2.SetActive(false) ;
		this.star3.SetActive(false) ;

		// The star count is stored as the string "1", "2" or "3". Any other value leaves all stars
		// hidden.
		if(Global.stars["star"+thisID.ToString()] == "3"){
			this.star1.SetActive(true) ;
			this.star2.SetActive(true) ;
			this.star3.SetActive(true) ;
		}

		if(Global.stars["star"+thisID.ToString()] == "2"){
			this.star1.SetActive(true) ;
			this.star2.SetActive(true) ;
		 
		}
		
		if(Global.stars["star"+thisID.ToString()] == "1"){
			this.star1.SetActive(true) ;
		 
		}
	}

	public void clicked(){
		// Clicks are ignored while a popup has set Global.isUI.
		if(!Global.isUI){

			if(int.Parse( Global.GetItems10(ItemsEnum.Life)) <= 0 ){
				if( thisID == Global.LevelUnlock){
					Lvunlockdian.spriteName = "levelnowIco" ;
				}
				Instantiate(Resources.Load("UI/NomoreCampsTit"));
			}else {

				if( thisID == Global.LevelUnlock){
					Lvunlockdian.spriteName = "levelnowIco" ;
				}
				 
				NGUITools.PlaySound (Global.ADO_Click);
				// LevelNow is set after this call, but dokinggothere waits 0.1 s before reading
				// it, so the arrow still moves to this level.
				mapsCam.mpcam.kinggothere();
				Global.LevelNow = thisID ;
				GameObject go = (GameObject)Instantiate(chooseUI) ;
				ChooseTit spi = go.GetComponent<ChooseTit>() ;
				spi.stageID = Global.LevelNow ; 
			}
		}

	 
	}

}
