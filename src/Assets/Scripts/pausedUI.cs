/*
 * Pause panel for gameplay. Opening it blurs the background, sets the static ispaused flag and
 * scales the panel in. Time is almost stopped only after that scale-in finishes. Every way out
 * goes through closeTit: it restores time, shrinks the panel, then Behitdone clears the flags,
 * re-enables UI cameras and destroys the panel. The music and sound toggles save their state with
 * ES2, and the recording toggle saves its state to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;


public class pausedUI : MonoBehaviour 
{
	
	public static bool ispaused=false;
	public UIWidget container; 						// 玻璃板容器

	public UISprite musicb;							// 音乐按钮
	public UISprite soundb;							// 音效按钮

	public UILabel rectxt;							// 录像信息
	public UISprite RecBtn;							// 录像开关
	

	void Awake(){
		// The panel starts at zero size so that Start can tween it up from nothing.
		container.transform.localScale = new Vector3(0f,0f,0.01f);
	}
	
	void Start () {
		Global.blurBg();
		ispaused=true;
		// 玻璃板变大(从0到1)
		LeanTween.scale(container.gameObject,new Vector3(1,1,1),0.2f).setEase(LeanTweenType.easeOutBack).setOnComplete(stcom);
		// 根据设置初始化按钮的颜色
		if(!Global.MusicEff){
			musicb.color=new Color(0.4f,0.01f,0.4f,1f);
		}
		if(!Global.SoundEff){
			soundb.color=new Color(0.4f,0.01f,0.4f,1f);
		}
		
		RecBtn.gameObject.SetActive(false);
	}
	/// <summary>
	/// Runs only when the scale-in completes, so the opening tween plays before time is nearly
	/// frozen.
	/// </summary>
	void stcom(){
	  Time.timeScale=0.00001f;
	}

	// 点击返回按钮
	public void Back()
	{
		NGUITools.PlaySound(Global.ADO_menuCancel); 
		if(Global.startFlag){
			// During a started level, an unlock count above 10 shows the lost-heart prompt instead
			// of leaving. At 10 or below, the player returns straight to the map.
			if(Global.LevelUnlock>10)                //新手引导关卡
			{
				Instantiate(Resources.Load("UI/LostHeartTit"));
			}else{
				
				if(Global.MusicEff){
					// Fades the music to silence over 1 s before the map scene loads.
					iTween.AudioTo(AudioSourceScript.Audiolib.gameObject,0f,1f,1);
				}
				
				loadingCamera.nextSense="maps";
				Instantiate(Resources.Load("loadingCamera"));
				closeTit();
				Global.isUI=false;
				// Records the level as failed in analytics, because quitting from pause counts as
				// a failure.
				Umeng.GA.FailLevel (Global.LevelNow.ToString());
			}
		}else{
			
			if(Global.MusicEff){
				iTween.AudioTo(AudioSourceScript.Audiolib.gameObject,0f,1f,1);
			}
			
			loadingCamera.nextSense="maps";
			Instantiate(Resources.Load("loadingCamera"));
			closeTit();
			Global.isUI=false;
			// Only this branch, when no level has started, also stops recording.
			Global.StopRec();
			Umeng.GA.FailLevel (Global.LevelNow.ToString());
		}
	}
	
	// 点击音乐按钮
	public void MusicBtn()
	{
		if(Global.MusicEff){
			Global.MusicEff = false;
			musicb.color=new Color(0.4f,0.01f,0.4f,1f);
			// The near-zero duration sets the volume almost at once, unlike the 1 s fade in Back.
			iTween.AudioTo(AudioSourceScript.Audiolib.gameObject,0,1,0.00001f);

		}else{
			Global.MusicEff = true;
			musicb.color=Color.white;
			// Reassigns the background clip and restarts it, because muting only lowered the
			// volume.
			AudioSourceScript.Audiolib.playerSource.clip=AudioSourceScript.Audiolib.bgm;
			AudioSourceScript.Audiolib.playerSource.Play();
			iTween.AudioTo(AudioSourceScript.Audiolib.gameObject,1,1,0.00001f);
			
		}
		NGUITools.PlaySound(Global.ADO_Click);
		// The save key is the tag plus IndexGreatUUID.jiamistr, and other readers must build the
		// same key.
		ES2.Save(Global.MusicEff,"Global.png?tag=MusicEff"+IndexGreatUUID.jiamistr);
	}
	
	// 点击音效按钮
	public void SoundBtn()
	{
		if(Global.SoundEff){
			Global.SoundEff = false;
			soundb.color=new Color(0.4f,0.01f,0.4f,1f);
		}else{
			Global.SoundEff = true;
			soundb.color=Color.white;
		}
		NGUITools.PlaySound(Global.ADO_Click);
		ES2.Save(Global.SoundEff,"Global.png?tag=SoundEff"+IndexGreatUUID.jiamistr);
	}
	
	// 点击播放按钮
	public void PlayBtn()
	{
		NGUITools.PlaySound(Global.ADO_Click); 
		closeTit();

	}
	
	// 关闭函数
	void closeTit()
	{
		// Time is restored before the closing tween starts.
		Time.timeScale=1f;
		LeanTween.scale(container.gameObject,new Vector3(0,0,1),0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(Behitdone);
	}
	
	//玻璃板动画结算后
	void Behitdone(){
		Global.blurBgCancen();
		ispaused=false;
		Global.isUI=false;
		UICamera[] Array =(UICamera[]) FindObjectsOfType(typeof(UICamera));
		foreach( UICamera k in Array){
			// Re-enables every UI camera except any camera on this panel's own object.
			if(k!=null && k.gameObject.GetInstanceID()!=gameObject.GetInstanceID()){
				k.enabled=true;
			}
		}
		Destroy(gameObject);
	}
	
	public void doRec(){
		NGUITools.PlaySound(Global.ADO_Click);
		// hints switches between 1 and 0. Turning it off also stops recording and deletes the
		// video files.
		if(Global.hints==1){
			Global.hints=0;
			RecBtn.color=new Color(0.4f,0.01f,0.4f,1f);
			recText(Localization.Get("hintsClose"));
			Global.canRec=false;
			Global.StopRec();
			// The file cleanup runs 0.1 s after StopRec instead of in the same frame.
			StartCoroutine("deltfile");
		}else{
			Global.hints=1;
			RecBtn.color=Color.white;
			recText(Localization.Get("hintsOn"));
			Global.canRec=true;
			Global.startRec();
		}
		PlayerPrefs.SetInt("hints",Global.hints);
	}
	
	IEnumerator deltfile(){
		yield return new WaitForSeconds(0.1f);
		Global.cleanVideoFiles();
	}

	IEnumerator getShowRec(){
		if(Global.hints==1){
			RecBtn.color=Color.white;
		}else{
			RecBtn.color=new Color(0.4f,0.01f,0.4f,1f);
		}
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("getShowRec");
	}
	
	public void recText(string txt){
		rectxt.text = txt;
		// Resets the label to full opacity, then fades it to zero over 3 s, so repeated toggles
		// restart the fade.
		rectxt.color = new Color32(0xff,0xff,0xff,0xff);
		TweenAlpha.Begin(rectxt.gameObject,3,0f);
	}
	
}
