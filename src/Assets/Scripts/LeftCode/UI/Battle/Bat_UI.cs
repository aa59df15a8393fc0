/*
 * Runs the battle HUD. Start resets shared battle flags and launches the coroutines: timer
 * advances Global.timeKeeper once a second, and routineCheck polls every 0.5 s. routineCheck
 * refreshes the remaining-time label and stops movement at timeout. It also counts the label down
 * once the game ends and tweens the shown score, while upscore moves the progress bar and lights
 * stars at thresholds. Level 1 also opens a tutorial overlay anchored to bg.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System.Collections.Generic;
using AppsFlyer;

public class Bat_UI : MonoBehaviour {
	public UILabel timeLabel;          //时间显示
	public BattleUI_Items BattleItems; //4个道具按钮
	public UILabel scoreTxt;
	public UISprite bar;
	public Camera cam;
	/// <summary>
	/// lastscore is the Global.MaxNum last seen by routineCheck; scoreTep is the score currently
	/// shown while a tween runs.
	/// </summary>
	int lastscore;
	int scoreTep;
	public UISprite star1;
	public UISprite star2;
	public UISprite star3;
	public GameObject bg;
	/// <summary>
	/// Each star flag makes that star's effect fire only once per battle.
	/// </summary>
	bool star1got;
	bool star2got;
	bool star3got;
	/// <summary>
	/// Set when the end-of-game countdown tween starts, so the 0.5 s poll doesn't restart it.
	/// </summary>
	bool isd;
	// Use this for initialization
	void Start () {
		Global.canMove=true;
		Global.startFlag = false;
		Global.isGameOver = false;
		waveDonetit.StageOver=false;
		StartCoroutine("routineCheck");
		StartCoroutine("timer");
		StartCoroutine("getglbaltime");
		Global.PazzleCam=cam;
		if(Global.LevelNow==1){
			GameObject ff=(GameObject)Instantiate(Resources.Load("teach/teach1"));
			teach1 tt=ff.GetComponent<teach1>();
			// Anchors the tutorial title's top and bottom to relative heights of bg, with no pixel
			// offset.
			tt.titbg.topAnchor.Set(bg.transform, 1.169761f, 0.0f);
			tt.titbg.bottomAnchor.Set(bg.transform, 0.5251989f, 0.0f);
		}
	}
	IEnumerator ttest(){
		yield return new WaitForSeconds(0.2f);
		GameObject pff=(GameObject)Instantiate(Resources.Load("UI/waveDonetit"));
		waveDonetit  ww=pff.GetComponent<waveDonetit>();
		ww.init(false);
	}
	IEnumerator getglbaltime(){
		yield return new WaitForSeconds(0.03f);
		timeLabel.text=(Global.TimeGiven-Global.timeKeeper).ToString();
	}
	/// <summary>
	/// While a timed game runs, checkTime refreshes the label. After game over the label tweens
	/// from the time left to 0 over 1 s, once. A new MaxNum tweens the shown score from scoreTep to
	/// it over 0.46 s through upscore.
	/// </summary>
	IEnumerator routineCheck(){
		while(true){
			if(!Global.isGameOver){
				if(Global.isTimerGame) {
					checkTime();
				}
			}else{
				if(!isd){
					isd=true;
					LeanTween.value(gameObject,uptime,Global.TimeGiven-Global.timeKeeper,0.0f,1.0f);
				}
			}
			if(lastscore!=Global.MaxNum){
				lastscore=Global.MaxNum;
				LeanTween.value(gameObject,upscore,(float)scoreTep,(float)Global.MaxNum,0.46f);
				iTween.ValueTo(gameObject,iTween.Hash("from",scoreTep,"to",Global.MaxNum,"time",0.46f,"onupdate","upscore","EaseType","easeOutCubic"));

			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	void uptime(float t){
		timeLabel.text=((int)t).ToString();
	}
	void upscore(float val){
		scoreTep=(int)val;
		scoreTxt.text=scoreTep.ToString();
		// Bar fill is relative to the three-star score: 1500 of 3000 fills half.
		bar.fillAmount=(float)scoreTep/(float)BattleManager.score3star;
		if(!star1got&&scoreTep>=BattleManager.score1star){
			star1got=true;
			// Fades the star from grey at 54/255, about 0.21, to white over 0.4 s.
			LeanTween.value(gameObject,(float f1)=>{
				star1.color=new Color(f1,f1,f1,1);
			},((float)54/(float)255),1,0.4f);
			iTween.PunchScale(star1.gameObject,new Vector3(1.5f,1.5f,1.5f),1.0f);
			NGUITools.PlaySound(AudioSourceScript.Audiolib.levelsAudio[0]);
		}
		if(!star2got&&scoreTep>=BattleManager.score2star){
			star2got=true;
			LeanTween.value(gameObject,(float f1)=>{
				star2.color=new Color(f1,f1,f1,1);
			},((float)54/(float)255),1,0.4f);
			iTween.PunchScale(star2.gameObject,new Vector3(1.5f,1.5f,1.5f),1.0f);
			NGUITools.PlaySound(AudioSourceScript.Audiolib.levelsAudio[1]);
			
		}
		if(!star3got&&scoreTep>=BattleManager.score3star){
			star3got=true;
			LeanTween.value(gameObject,(float f1)=>{
				star3.color=new Color(f1,f1,f1,1);
			},((float)54/(float)255),1,0.4f);
			iTween.PunchScale(star3.gameObject,new Vector3(1.5f,1.5f,1.5f),1.0f);
			NGUITools.PlaySound(AudioSourceScript.Audiolib.levelsAudio[2]);
		}
	}
	/// <summary>
	/// Ticks once a second by restarting itself. The &lt;= test lets the count reach TimeGiven+1:
	/// with TimeGiven 60 it goes from 60 to 61, which checkTime shows as 0.
	/// </summary>
	IEnumerator timer() {//更新时间的Timer
		if (!Global.isGameUIZhanting) {
			if (Global.startFlag) {
				if (Global.timeKeeper <= Global.TimeGiven) { //计录游戏经过时间
					Global.timeKeeper++;
				}
			}
		}
		yield return new WaitForSeconds(1.0f);
		StartCoroutine("timer");
	}

	/// <summary>
	/// Once started, movement stops when time runs out, and a negative remainder is shown as 0.
	/// </summary>
	void checkTime() {
		
		if (Global.startFlag) {
			if (Global.TimeGiven <= Global.timeKeeper) {
				Global.canMove=false;
			}
		}
		if (timeLabel != null) {
			if (Global.TimeGiven - Global.timeKeeper >= 0) {
				timeLabel.text = (Global.TimeGiven - Global.timeKeeper).ToString();
			} else {
				timeLabel.text = "0";
			}
		}
	}
}
