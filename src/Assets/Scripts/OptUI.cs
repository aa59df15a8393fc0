/*
 * Settings popup. Start raises its own UICamera above every other, disables input on the rest,
 * shows the music and sound toggles from Global and blurs the background. The toggles write Global
 * and persist: music and sound through ES2, the recording flag hints through PlayerPrefs. closeTit
 * shrinks the panel and removes the blur. Once that tween ends, Behitdone re-enables the highest
 * remaining camera, clears the UI flags and destroys the popup.
 */
using UnityEngine; 

/// <summary>
/// 
/// 游戏设置界面
/// 
/// </summary>

public class OptUI : MonoBehaviour {
	public UIWidget container;		//控制界面的显示消失 - 对象
	public UISprite musicb; 		//音乐开关的图标
	public UISprite soundb; 		//音效开关的图标

	public UICamera uic;
	public UICamera [] Array;
	/// <summary>
	/// Highest depth found among UI cameras. It starts at 0, so if every depth is negative the
	/// popup gets depth 1.
	/// </summary>
	private float max;
	private Camera uca;

	private AudioSource _AudioSource;

	public UILabel rectxt;				//录屏栏的文字

	public UISprite  RecBtn;			//录屏图标

	void Awake () {
		//界面缩放至0
		container.transform.localScale = new Vector3(0,0,0.01f);
	}
	
	
	void Start () {
		//打开界面 - 把界面层置顶，禁用其他层
		_AudioSource = GameObject.Find ("AudioSource").GetComponent<AudioSource>();
		
		Array  = (UICamera[])GameObject.FindObjectsOfType(typeof(UICamera));
		foreach(UICamera uicf in Array){
			// This loop also disables uic itself, which is re-enabled below. Example: cameras at
			// depths 0 and 2 put this popup at 3.
			if(uicf.GetComponent<Camera>().depth > max) max = uicf.GetComponent<Camera>().depth;
			uicf.enabled = false;
		}

		uic.enabled = true;
		uca = uic.GetComponent<Camera> ();
		uca.depth = max + 1;
		LeanTween.scale(container.gameObject, new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeOutBack);

		//打开界面时，根据配置音效和背景颜预色
		if (!Global.MusicEff) musicb.color=new Color(0.4f,0.01f,0.4f,1);
		if (!Global.SoundEff) soundb.color=new Color(0.4f,0.01f,0.4f,1);

		Global.blurBg ();            //背景虚化

		RecBtn.gameObject.SetActive (false);
	}
	
	
	public void MusicBtn()
	{
		//音乐背景开闭按钮控制 - 音效开关 音乐背景淡入淡出

		NGUITools.PlaySound(Global.ADO_Click);   		//告诉游戏正在操作
		if (Global.MusicEff) {
			Global.MusicEff=false;
			// The dark purple tint marks a switch as off; white marks it on.
			musicb.color=new Color(0.4f,0.01f,0.4f,1);

			// Fades the background source's volume to 0 almost instantly. Turning music back on
			// sets the map track and plays it at full volume.
			iTween.AudioTo(AudioSourceScript.Audiolib.gameObject, 0, 1, 0.00001f);
		} else {
			Global.MusicEff=true;
			musicb.color=Color.white;
			_AudioSource.clip = AudioSourceScript.Audiolib.map_music; 
			_AudioSource.Play();
			iTween.AudioTo(_AudioSource.gameObject, 1, 1,  0.00001f);
		}
		//保存设置
		ES2.Save(Global.MusicEff, "Global.png?tag=MusicEff"+IndexGreatUUID.jiamistr);
	}
	
	public void SoundBtn()
	{
		//事效开关控制
		if (Global.SoundEff) {
			Global.SoundEff=false;
			soundb.color=new Color(0.4f,0.01f,0.4f,1);
		} else {
			Global.SoundEff=true;
			soundb.color=Color.white;
		}
		
		//告诉游戏正在操作
		NGUITools.PlaySound(Global.ADO_Click);
		//保存设置
		ES2.Save(Global.SoundEff, "Global.png?tag=SoundEff"+IndexGreatUUID.jiamistr);
	}
	
	
	/// <summary>
	/// 关闭按钮，动画关闭UI界面
	/// </summary>
	public void closeTit()
	{
		NGUITools.PlaySound(Global.ADO_Click);
		LeanTween.scale(container.gameObject, new Vector3(0, 0, 1), 0.2f).setEase(LeanTweenType.easeInBack)
			.setOnComplete (Behitdone);
		
		Global.blurBgCancen();            //背景虚化 - 消除 
	}

	/// <summary>
	/// Behitdone
	/// 动画完成方法 - 界面收缩完成
	/// </summary>
	private void Behitdone(){
		container.gameObject.SetActive (false);
		// Dropping this camera to -1 keeps it out of the search, because a camera must be strictly
		// above the starting depth of -1 to be chosen.
		uic.GetComponent<Camera> ().depth = -1;
		float newDepth = -1;
		UICamera nextui = null;
		foreach (UICamera obji in Array){
			// Skips destroyed cameras and any camera on this object; the deepest remaining camera
			// gets input back.
			if(obji!=null && obji.gameObject.GetInstanceID()!=this.gameObject.GetInstanceID() && newDepth < obji.GetComponent<Camera>().depth){
				newDepth = obji.GetComponent<Camera>().depth;
				nextui = obji;
			}
		}
		if (nextui != null) {
			nextui.enabled = true;
		} 
		Global.isUI = false;
		indexScript.isui = false;
		Destroy (this.gameObject);
	}
	
	/// <summary>
	/// 重置游戏按钮
	/// 打开重置界面
	/// </summary>
	public void restgmae()
	{
		Instantiate(Resources.Load("UI/ResetGameTit"));
	}


	/// <summary>
	/// 录屏按钮
	/// 开启或关闭
	/// </summary>
	public void doRec(){
		NGUITools.PlaySound (Global.ADO_Click);
		// hints 1 means recording is on. Turning it off stops recording and deletes the recorded
		// files 0.1 s later in deltfile.
		if (Global.hints == 1) {
			Global.hints = 0;
			RecBtn.color = new Color (0.4f, 0.01f, 0.4f, 1);
			recText (Localization.Get ("hintsClose"));
			Global.canRec = false;
			Global.StopRec ();
			
			StartCoroutine ("deltfile");
		} else {
			Global.hints = 1;
			RecBtn.color = Color.white;
			recText (Localization.Get ("hintsOn"));
			Global.canRec = true;
			Global.startRec ();
		}
		// Saved as 0 or 1 under the key hints.
		PlayerPrefs.SetInt ("hints", Global.hints);
	}
	

	
	/// <summary>
	/// 删除录屏文件线程
	/// </summary>
	private System.Collections.IEnumerator deltfile () {
		yield return new WaitForSeconds(0.1f);				//等待的时间
		Global.cleanVideoFiles ();
	}

	/// <summary>
	/// 读取是否开启录屏线程
	/// </summary>
	private System.Collections.IEnumerator getShowRec () {
			if (Global.hints == 1) {
				RecBtn.color = Color.white;
			} else {
				RecBtn.color = new Color (0.4f, 0.01f, 0.4f, 1);
			}

			yield return new WaitForSeconds(0.5f);				//等待的时间
			StartCoroutine ("getShowRec");
			
		} 

	/// <summary>
	/// 提示用户 - 线程渐隐文字
	/// </summary>
	public void recText(string txt){
		rectxt.text=txt;
		// Alpha is reset to opaque first so the 3-second fade replays on each press.
		rectxt.color = new Color32(255,255,255,255);
		TweenAlpha.Begin(rectxt.gameObject, 3.0f,0f);
	}
	
}
