/*
 * Shows the end-of-stage panel for a win or a loss, settles coins, best score, stars and level
 * progress, and then offers map, upgrade and replay buttons. Awake and Start prepare the panel and
 * take over UI input by disabling the other UICameras and drawing above them. init, given the
 * outcome, does the bookkeeping at once and starts goinit, which plays the staged reveal through
 * LeanTween value callbacks and saves counters. The navigation handlers and Behitdone clear the
 * shared StageOver and Global.isUI flags, and a win posts Global.MaxNum to a per-stage Steam
 * leaderboard.
 */
using UnityEngine;
using System.Collections;
using System;
using Steamworks;

public class waveDonetit : MonoBehaviour {

	/// <summary>
	/// Static so other scripts can see that a result panel is open; it is set in Start and cleared
	/// by closeTit and Behitdone.
	/// </summary>
	public static bool StageOver = false;
	
	public UIWidget container;
	public UICamera uic;
	/// <summary>
	/// Every UICamera found in Start, kept so Behitdone can hand input back to the highest
	/// remaining one.
	/// </summary>
	UICamera[] Array;
	float max;
	Camera uca;
	bool isWin;
	public UISprite blackBg;
	public GameObject caidai;
	public UILabel titText;
	public UILabel titloseText;
	public UILabel coTxt;
	public UILabel AwdTxt;
	public UILabel ToTxt;
	
	int collectCoins;
	int totlCoins;
	public UISprite upbtn;
	public UISprite mapBtn;
	public UISprite replayBtn;
	public GameObject lostHeart;
	public GameObject laba;
	public GameObject labaFail;
	public UILabel defenLabel;
	public UILabel defen;
	
	public UISprite star1;
	public UISprite star2;
	public UISprite star3;
	public GameObject huangguan;
	
	private Vector3 caidaieff;
	public GameObject shizijia;
	public GameObject anweiContainer;
	public UILabel anweijin;
	public GameObject totalContainer;
	/// <summary>
	/// Level that was actually played. init may advance Global.LevelNow on a first clear, so replay
	/// and the leaderboard name use this copy.
	/// </summary>
	int playlevelNow ;
	public UISprite Scorebar;
	public ParticleSystem shanbg;
	public UISprite titSprite;
    public GameObject video;
    public UILabel lostlale;

	CallResult<LeaderboardFindResult_t> LeaderboardFindResult;

	void Awake(){
		
		
		playlevelNow = Global.LevelNow;
		
		gameObject.name = gameObject.name.Replace("(Clone)", string.Empty); 
		// Starts almost invisible; goinit later scales it to full size with an elastic tween.
		container.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		
		
		// Flat bonus per level, indexed by Global.LevelNow in init and paid only on a first clear.
		// The array has 200 slots but only these are set, so later levels get 0.
		awards[0] = 0;
		awards[1] = 100;
		awards[2] = 150;
		awards[3] = 200;
		awards[4] = 250;
		awards[5] = 300;
		awards[6] = 400;
		awards[7] = 450;
		awards[8] = 520;
		awards[9] = 600;
		awards[10] = 650;
		awards[11] = 690;
		awards[12] = 760;
		awards[13] = 860;
		awards[14] = 890;
		awards[15] = 950;
		awards[16] = 2000;
		awards[17] = 1150;
		awards[18] = 1250;
		awards[19] = 1480;
		awards[20] = 1550;
		awards[21] = 1670;
		awards[22] = 1790;
		awards[23] = 2500;
		awards[24] = 2080;
		awards[25] = 2130;
		awards[26] = 2180;
		awards[27] = 2230;
		awards[28] = 2280;
		awards[29] = 2800;
		awards[30] = 2380;
		awards[31] = 2440;
		awards[32] = 3200;
		awards[33] = 2560;
		awards[34] = 2620;
		awards[35] = 2680;
		awards[36] = 2760;
		awards[37] = 2840;
		awards[38] = 2930;
		awards[39] = 3000;
		awards[40] = 3080;
		awards[41] = 3160;
		awards[42] = 3240;
		awards[43] = 4020;
		awards[44] = 3400;
		awards[45] = 4290;
		awards[46] = 3580;
		awards[47] = 3670;
		awards[48] = 5000;
		awards[49] = 3850;
		awards[50] = 3940;
		awards[51] = 4030;
		awards[52] = 4080;
		awards[53] = 4130;
		awards[54] = 4180;
		awards[55] = 4230;
		awards[56] = 4280;
		awards[57] = 4330;
		awards[58] = 4380;
		awards[59] = 6000;
		awards[60] = 4480;
		awards[61] = 4530;
		awards[62] = 4580;
		awards[63] = 4630;
		awards[64] = 4680;
		awards[65] = 4730;
		awards[66] = 4780;
		awards[67] = 4830;
		awards[68] = 4880;
		awards[69] = 4930;
		awards[70] = 4980;
		awards[71] = 5030;
		awards[72] = 5080;
		awards[73] = 5130;
		awards[74] = 5180;
		awards[75] = 5230;
		awards[76] = 5280;
		awards[77] = 5330;
		awards[78] = 5380;
		awards[79] = 5430;
		awards[80] = 5480;
		awards[81] = 5530;
		awards[82] = 5580;
		awards[83] = 5630;
		awards[84] = 5680;
		awards[85] = 5730;
		awards[86] = 5780;
		awards[87] = 5830;
		awards[88] = 5880;
		awards[89] = 5930;
		awards[90] = 5980;
		awards[91] = 6030;
		awards[92] = 6080;
		awards[93] = 6130;
		awards[94] = 6180;
		awards[95] = 6230;
		awards[96] = 6280;
		
		lostHeart.SetActive(false);
		// Resets the video boost multipliers to neutral once a stage ends.
		Global.videoBoostSPD = 1f;
		Global.videoBoostATK = 1f;
		Global.videoBoostHP = 1f;
	}
	
	int lvnow;
	int gotCoins;
	int award;
	// Use this for initialization
	void Start () {
	
		lvnow = Global.LevelNow;
		// Finds the deepest UICamera and disables them all, then re-enables only this panel's
		// camera one step above, so it draws on top and receives all UI input.
		Array = (UICamera[])FindObjectsOfType(typeof(UICamera));
		foreach(UICamera uc in Array){
			if(uc.GetComponent<Camera>().depth>max){
				max = uc.GetComponent<Camera>().depth;
			}		
			uc.enabled = false;
		}
		
		uic.enabled = true;
		uca = uic.GetComponent<Camera>();
		uca.depth = max+1f;
		
		StageOver = true;
		// World position eight pixels below the top of the screen, where goinit later drops the
		// ribbon effect.
		caidaieff = uca.ScreenToWorldPoint(new Vector3(0, Screen.height-8 ,0));
		
		huangguan.transform.localPosition = new Vector3(0,-89,0);
		
		if (Global.canRec){
            video.SetActive(true);
        }else{
            video.SetActive(false);
        }
	}
	
	int[] awards = new int[200];
	
	
	/// <summary>
	/// Entry point for the outcome, with isw true for a win. Bookkeeping and saves happen here at
	/// once; the visual reveal is left to goinit.
	/// </summary>
	public void init(bool isw){
		upbtn.alpha = 0;
		mapBtn.alpha = 0;
		replayBtn.alpha = 0;
		isWin = isw;
		
		laba.SetActive(false);
		laba.transform.localScale = new Vector3(0.5f,0.5f,1);
		labaFail.SetActive(false);
		if(isWin){
			titSprite.spriteName = "winTit";
			
			int totalget = 0;
			
			int httnow = int.Parse( Global.GetItems10(ItemsEnum.Life)) +1;
			if(httnow<=BattleManager.lifetep){
			}
			
			
			titText.text = Localization.Get("win");
			CharacterBase[] units = (CharacterBase[])FindObjectsOfType(typeof(CharacterBase));
			for(int j = 0; j < units.Length; j ++){
				// Clears the remaining enemy units on layer 2048, except the gate and first boss,
				// by dealing ten times their base HP; ENK units are flagged and hit a second time.
				if(units[j].mylayer == 2048 &&  units[j].thisCharacater != Chacter.EGate && units[j].thisCharacater != Chacter.ENboss1){ 
					if( units[j].thisCharacater == Chacter.ENK){
						units[j].bianfuable = true;
						units[j].beAttack(units[j].HPValueBase * 10,0,Chacter.Camp);
					}
					units[j].beAttack(units[j].HPValueBase * 10,0,Chacter.Camp);
				}
			}
			
			
			// Leftover time becomes bonus score at 100 per unit, so 12 remaining adds 1200.
			if(Global.TimeGiven-Global.timeKeeper>0){
				Global.increaseMaxnum((int)(Global.TimeGiven-Global.timeKeeper)*100);
			}
			// Best score and run score each carry a digest keyed by level. On a mismatch the value
			// is zeroed and the game is halted, and for the run score no coins are credited.
			if(Global.MaxNumT!= Global.Items_getMd5(Global.MaxNum.ToString(),""+Global.LevelNow.ToString())){
				Global.MaxNum = 0;	
				Application.Quit();
				Time.timeScale = 0f;
			}
			if(BattleManager.scoreSig!= Global.Items_getMd5(BattleManager.score.ToString(),Global.LevelNow.ToString()+"sc")){
				BattleManager.score = 0;
				Time.timeScale = 0f;
			}else{
				
			gotCoins = BattleManager.score;
			award = awards[Global.LevelNow];
			
			// Replaying a level below the unlocked one pays no bonus and scales the score. Level 4
			// with level 8 unlocked and a score of 1000 gives 500 coins, while a first clear of
			// level 4 gives 1000 plus awards[4], which is 250.
			if(Global.LevelUnlock!=Global.LevelNow){
				award = 0;
				gotCoins =(int) (((float)Global.LevelNow/(float)Global.LevelUnlock ) * gotCoins *1f);
			}
			
			totalget = gotCoins+award;
			
			Global.AddItemsCount(ItemsEnum.bsc,totalget,true);
			}
			
			Umeng.GA.FinishLevel(Global.LevelNow.ToString());
			
			if(Global.MusicEff){
				iTween.AudioTo( AudioSourceScript.Audiolib.player.gameObject,1,1f, 1f);
			}
			NGUITools.PlaySound(AudioSourceScript.Audiolib.waveWinSd);
			
			
			// Best score and stars change only when this run beats the stored best, and the star
			// count comes from the highest threshold reached. A best below the one-star threshold
			// updates the score but leaves the star entry as it was.
			bool realsavestar = false;
			if(Global.MaxNum > int.Parse(Global.stars["maxnum"+Global.LevelNow.ToString()])){
				Global.stars["maxnum"+Global.LevelNow.ToString()] = Global.MaxNum.ToString();
				realsavestar = true;
				if(Global.MaxNum>=BattleManager.score3star){
					Global.stars["star"+Global.LevelNow.ToString()] = "3";
				}else{
					
			
					if(Global.MaxNum>=BattleManager.score2star){
						Global.stars["star"+Global.LevelNow.ToString()] = "2";
					}else{
						
					if(Global.MaxNum>=BattleManager.score1star){
						Global.stars["star"+Global.LevelNow.ToString()] = "1";
					
					}
					}
				}
			}
				
			
			
			// Only a first clear of the newest level advances both counters, so LevelNow points at
			// the next level for the rest of this panel's logic.
			if(Global.LevelUnlock == Global.LevelNow){
				Global.LevelUnlock ++;
				Global.LevelNow ++;
				ES2.Save(Global.LevelNow,"Global.png"+"?tag=LevelNow"+IndexGreatUUID.jiamistr);
				ES2.Save(Global.LevelUnlock,"Global.png"+"?tag=LevelUnlock"+IndexGreatUUID.jiamistr);				
			}
			
			Umeng.GA.Bonus(gotCoins,Umeng.GA.BonusSource.玩家赠送);
			Umeng.GA.Bonus(award,Umeng.GA.BonusSource.Source2);
			
			// The stars table is written only when it changed; a save failure is logged and
			// otherwise ignored.
			if(realsavestar){
				try {
				    ES2.Save(Global.stars, "logo.gif" + "?tag=stars" + IndexGreatUUID.jiamistr);
				
				} catch (Exception ex) { 
					Debug.Log(ex);
				}
				
			}
			
			titloseText.transform.parent.gameObject.SetActive(true);
			titloseText.text = Localization.Get("win");
			
			Global.fallTimes = 0;	
			ES2.Save(Global.fallTimes, "Global.png" + "?tag=fallTimes" + IndexGreatUUID.jiamistr);
		}else{
			titSprite.spriteName = "failTit";
			titloseText.transform.parent.gameObject.SetActive(true);
			defen.gameObject.SetActive(false);
			laba.gameObject.SetActive(false);
			lostHeart.SetActive(true);
			
			lostlale.text = Localization.Get("badluck");
			
			
			titText.text = Localization.Get("lose");		
			titloseText.text = Localization.Get("lose");	

			// This local hides the field, so the lose path fills the coin labels directly rather
			// than through the animated counters.
			int gotCoins = 0;
			
			CharacterBase[] units = (CharacterBase[])FindObjectsOfType(typeof(CharacterBase));
			for(int j = 0; j < units.Length; j ++){
				// Removes the player's units on layer 1024 other than the camp.
				if(units[j].mylayer == 1024 && units[j].thisCharacater != Chacter.Camp){ 
					units[j].beAttack(units[j].HPValueBase * 10,0,Chacter.Camp);
				}
			}
			
			
			if(BattleManager.scoreSig!= Global.Items_getMd5(BattleManager.score.ToString(),Global.LevelNow.ToString()+"sc")){
				BattleManager.score = 0;
				Time.timeScale = 0f;
			}else{
			
			Global.fallTimes += 1;	
			ES2.Save(Global.fallTimes, "Global.png" + "?tag=fallTimes" + IndexGreatUUID.jiamistr);
		
			gotCoins = BattleManager.score;
				
			// Loss pay is the score scaled by LevelNow over LevelUnlock, with no bonus; on the
			// newest level the ratio is 1 and the full score is paid.
			gotCoins =(int) (((float)Global.LevelNow/(float)Global.LevelUnlock ) * gotCoins *1f);
			
			
			coTxt.text = gotCoins.ToString();
			AwdTxt.text = "0";
			ToTxt.text = gotCoins.ToString();

			
			Global.AddItemsCount(ItemsEnum.bsc,gotCoins,true);
            }
			
			if(Global.MusicEff){
				AudioSourceScript.Audiolib.playerSource.Stop();
			}
			NGUITools.PlaySound(AudioSourceScript.Audiolib.waveLoseSd);
			
			Umeng.GA.Bonus(gotCoins,Umeng.GA.BonusSource.玩家赠送);
			Umeng.GA.FailLevel(Global.LevelNow.ToString());
		}
		StartCoroutine("goinit");
		// Checked after a possible advance, so a first clear of level 2 leaves LevelNow at 3 and
		// the upgrade button visible.
		if(Global.LevelNow<3){
			upbtn.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Staged reveal. At 0.4 s the survivors on the winning side play their win animation at random
	/// speeds. Three seconds later the panel scales in, then the score bar, stars and coin counters
	/// run on timed tweens before the buttons fade in and the counters are saved.
	/// </summary>
	IEnumerator goinit(){
		yield return new WaitForSeconds(0.4f);
		if(isWin){
			caidai.SetActive(true);
			caidai.transform.position = new Vector3(caidai.transform.position.x,caidaieff.y,caidai.transform.position.z);
			CharacterBase[] Array = (CharacterBase[])FindObjectsOfType(typeof(CharacterBase));
			foreach(CharacterBase ttt in Array){
				if(ttt.mylayer==1024 && ttt.thisCharacater!= Chacter.Camp && ttt.HPValue>0){
					ttt._CharecterStates = CStates.Win;
					ttt.anima.timeScale = UnityEngine.Random.Range(0.6f,1.2f);
				}
			}
		}else{
			CharacterBase[] Array = (CharacterBase[])FindObjectsOfType(typeof(CharacterBase));
			foreach(CharacterBase ttt in Array){
				if(ttt.mylayer==2048 && ttt.thisCharacater!= Chacter.EGate && ttt.HPValue>0){
					ttt._CharecterStates = CStates.Win;
					ttt.anima.timeScale = UnityEngine.Random.Range(0.6f,1.2f);
				}
			}
		}
		
		// Restores normal speed; WaitForSeconds counts scaled time, so the waits below would not
		// finish while the time scale is 0.
		Time.timeScale = 1f;
		
		
		if(Global.isShowBan && Global.LevelUnlock>=5){
		
		}
		
		
		blackBg.alpha = 0;
		
		
		yield return new WaitForSeconds(3f);
		
		
		Global.blurBg();
		LeanTween.scale(container.gameObject,new Vector3(1,1,1),0.5f).setEase(LeanTweenType.easeInOutElastic);
		if(isWin){
			laba.SetActive(true);
			LeanTween.moveLocalY(laba,0,1f).setEase(LeanTweenType.easeInOutElastic);
			LeanTween.scale(laba,Vector3.one,1f).setEase(LeanTweenType.easeInOutElastic);
			yield return new WaitForSeconds(0.5f);
			TweenAlpha.Begin(blackBg.gameObject, 1, 0.6f);
			
			
			// These checks see the advanced LevelNow. After a first clear of level 2 it is 3, so
			// map and replay are hidden and the upgrade button appears 0.8 s later.
			if(Global.LevelNow==1 || Global.LevelNow==2){
				replayBtn.gameObject.SetActive(false);
			}
			if(Global.LevelNow==3){
				mapBtn.gameObject.SetActive(false);
				replayBtn.gameObject.SetActive(false);
			}			
			
			NGUITools.PlaySound(AudioSourceScript.Audiolib.ENKInOutSd[0]);
			
			LeanTween.moveLocalY(huangguan,57.4f,0.5f).setEase(LeanTweenType.easeOutElastic);

			yield return new WaitForSeconds(0.5f);
		
			float tepstarg = 0;		

			// Bar fill is the best score divided by the three-star threshold, capped at 1, so a
			// best of 1500 against 3000 fills half the bar.
			if(Global.MaxNum>=BattleManager.score3star){
				tepstarg = 1;
			}else{
				tepstarg = Global.MaxNum/(float)BattleManager.score3star;	
			}
			
			// LeanTween.value calls these methods each frame with the interpolated number;
			// upbarText also pops stars as it passes each threshold.
			LeanTween.value(gameObject, upscoreBar , 0, tepstarg, 2f).setEase(LeanTweenType.easeInOutCubic);
			LeanTween.value(gameObject, upbarText , 0, Global.MaxNum, 2f).setEase(LeanTweenType.easeInOutCubic);
			
			yield return new WaitForSeconds(0.5f);
			
			LeanTween.value(gameObject, coTxtUp , 0, gotCoins,1f);
			// The "#,###" format renders 0 as an empty string, so a zero bonus is written as a
			// literal 0 instead of being animated.
			if(award>0){
				yield return new WaitForSeconds(0.5f);
				LeanTween.value(gameObject, AwdTxtUp , 0, award,1f);
			}else{
				AwdTxt.text = "0";
			}
			yield return new WaitForSeconds(0.5f);
			LeanTween.value(gameObject, ToTxtUp , 0, gotCoins+award,1f);
			
			yield return new WaitForSeconds(1f);
			
			shanbg.enableEmission = true;
			shanbg.Play(true);
			
			
			// Reached after a first clear of level 2, which sets both counters to 3.
			if(Global.LevelNow==3 && Global.LevelUnlock==3){
				Instantiate(Resources.Load("teach/teach40"));
			}
		}else{
			labaFail.SetActive(true);
			LeanTween.moveLocalY(labaFail,0,1f).setEase(LeanTweenType.easeInOutElastic);
			LeanTween.scale(labaFail,Vector3.one,1f).setEase(LeanTweenType.easeInOutElastic);
			yield return new WaitForSeconds(0.5f);
			TweenAlpha.Begin(blackBg.gameObject, 1, 0.6f);
			huangguan.GetComponent<UISprite>().spriteName = "failHead";
			LeanTween.moveLocalY(huangguan,57.4f,4f);
		}
		TweenAlpha.Begin(upbtn.gameObject, 1, 1);
		TweenAlpha.Begin(mapBtn.gameObject, 1, 1);
		TweenAlpha.Begin(replayBtn.gameObject, 1, 1);
		LeanTween.moveLocalX(upbtn.gameObject, -130f , 1f);
		LeanTween.moveLocalX(mapBtn.gameObject, 130f , 1f);
		
		if(Global.LevelNow==3){
		yield return new WaitForSeconds(0.8f);
		upbtn.gameObject.SetActive(true);
		}
		
		
		 if(Global.canRec){
        }else{
            video.SetActive(false);
        }
        
        
        // Adds this stage's tap count to the running total and saves it with the other item
        // counters.
        Global.tapps += BattleUI_ClickerItem.tappsper;
        ES2.Save(Global.tapps, "other.db" + "?tag=tapps" + IndexGreatUUID.jiamistr);
		
		ES2.Save(Global.bombs, "other.db" + "?tag=bombs" + IndexGreatUUID.jiamistr);
		ES2.Save(Global.times, "other.db" + "?tag=times" + IndexGreatUUID.jiamistr);
		ES2.Save(Global.tricks, "other.db" + "?tag=tricks" + IndexGreatUUID.jiamistr);
		ES2.Save(Global.backup, "other.db" + "?tag=backup" + IndexGreatUUID.jiamistr);
		ES2.Save(Global.frozen, "other.db" + "?tag=frozen" + IndexGreatUUID.jiamistr);
		
		
		Global.checkAchievementsiOs();
		
		
		// The leaderboard is named after playlevelNow, since LevelNow may already point at the
		// next level.
		if(isWin){
			SteamAPICall_t handle = SteamUserStats.FindOrCreateLeaderboard("Stage "+playlevelNow,ELeaderboardSortMethod.k_ELeaderboardSortMethodDescending, ELeaderboardDisplayType.k_ELeaderboardDisplayTypeNumeric);
			
			// we want to set the apicallback to run when this call is completed
			// this extra step is required because only certain API calls return a handle
			LeaderboardFindResult.Set(handle, null);
		}
	}
	

	
	bool starshan1,starshan2,starshan3;
	public void doPlayLastRecording()
	{
	}
	/// <summary>
	/// Receives tweened floats and truncates them for display; with "#,###" a value under 1 shows
	/// as an empty label.
	/// </summary>
	void ToTxtUp(float t){
		ToTxt.text = ((int)t).ToString("#,###");
	}
	void AwdTxtUp(float t){

		AwdTxt.text =	((int)t).ToString("#,###");
	}
	void coTxtUp(float t){
		coTxt.text = ((int)t).ToString("#,###");
	}
	
	void upscoreBar(float t){
		Scorebar.fillAmount = t;
	}
	/// <summary>
	/// Each star fires at most once per panel: its flag latches when the counted score first
	/// reaches that star's threshold, which triggers the pop and its sound.
	/// </summary>
	void upbarText(float t){
		defenLabel.text = ((int)t).ToString("#,###");
		
		
		if(!starshan1){
			if(t>=BattleManager.score1star){
				starshan1 = true;
				StarShow star1n = star1.GetComponent<StarShow>();
					star1n.Do_show();
				NGUITools.PlaySound(AudioSourceScript.Audiolib.levelsAudio[0]);
			}
		}
		
		if(!starshan2){
			if(t>=BattleManager.score2star){
				starshan2 = true;
				StarShow star2n = star2.GetComponent<StarShow>();
					star2n.Do_show();
				NGUITools.PlaySound(AudioSourceScript.Audiolib.levelsAudio[1]);
			}
		}
		
		if(!starshan3){
			if(t>=BattleManager.score3star){
				starshan3 = true;
				StarShow star3n = star3.GetComponent<StarShow>();
					star3n.Do_show();
				NGUITools.PlaySound(AudioSourceScript.Audiolib.levelsAudio[2]);
			}
		}
		
	}
	
	
	void doalphad(float t){
		camblur.blurSize = t;
	}

	bool isclicked;
	UnityStandardAssets.ImageEffects.BlurOptimized camblur;
	
	/// <summary>
	/// isclicked guards all three navigation buttons, so a double tap cannot start two scene loads.
	/// </summary>
	public void gomap(){
		if(!isclicked){
			isclicked = true;
			NGUITools.PlaySound(Global.ADO_Click);	
			loadingCamera.nextSense = "maps";
			Instantiate(Resources.Load("loadingCamera"));	
            closeTit();
		}
	}
	public void goUpgrade(){
		if(!isclicked){
			isclicked = true;
			NGUITools.PlaySound(Global.ADO_Click);	
			loadingCamera.nextSense = "upgrade";
			Instantiate(Resources.Load("loadingCamera"));	
			closeTit();
		}
	}
	
	public void replaydo(){
		if(!isclicked){
			isclicked = true;
			// Undoes the advance made in init, so replay runs the level just finished.
			Global.LevelNow = playlevelNow;
			NGUITools.PlaySound(Global.ADO_Click);
			Global.ChoosenArmy.Remove("Coins");
			// With no lives left, the replay request goes to the map instead of the game scene.
			if(int.Parse(Global.GetItems10(ItemsEnum.Life))<=0){
				loadingCamera.nextSense = "maps";
			}else{
				loadingCamera.nextSense = "gameSenseTEST";
			}
			
			Instantiate(Resources.Load("loadingCamera"));	
            closeTit();
		}
	}
	void closeTit(){
		Global.isUI = false;
		StageOver = false;
		if(Global.MusicEff){
		}
	}
	
	/// <summary>
	/// Tears the panel down and returns input to the other UI cameras.
	/// </summary>
	void Behitdone(){
		Instantiate(Resources.Load("loading"));
		container.gameObject.SetActive(false);

		// Dropping its own camera to -1 first keeps it from being picked below, since curMax
		// starts at -1 and only greater depths win. Destroyed entries are skipped, and the
		// remaining camera with the greatest depth is re-enabled.
		uic.GetComponent<Camera>().depth = -1;
		
		float curMax = -1;
		UICamera nextone = null;
		foreach(UICamera uc in Array){
			if(uc!=null && uc.gameObject.GetInstanceID()!=gameObject.GetInstanceID()){			
				if(curMax < uc.GetComponent<Camera>().depth){				
					curMax = uc.GetComponent<Camera>().depth;
					nextone = uc;
				}
			}
		}
		if(nextone!=null){
			nextone.enabled = true;
		}
		Global.isUI = false;
		StageOver = false;
		Destroy(gameObject);
	}



	/// <summary>
	/// Registers the result handler on enable, which runs before Start, so it is ready before
	/// goinit arms it.
	/// </summary>
	void OnEnable()
    {
		LeaderboardFindResult = CallResult<LeaderboardFindResult_t>.Create(OnLeaderboardFindResult);
    }
	void OnLeaderboardFindResult(LeaderboardFindResult_t pCallback, bool bIOFailure) {
		Debug.Log("[" + LeaderboardFindResult_t.k_iCallback + " - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);
		// Uploads only if Steam found or created the board; KeepBest leaves a higher stored score
		// in place.
		if (pCallback.m_bLeaderboardFound != 0) {
			// leaderboard uploading
			SteamUserStats.UploadLeaderboardScore(pCallback.m_hSteamLeaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, Global.MaxNum, null, 0);
		}
	}
}
