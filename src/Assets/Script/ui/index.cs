/*
 * Runs the title screen. Start registers this camera globally and puts the map music on the shared
 * AudioSource when music is on. It also picks a localized logo, places it by screen aspect ratio
 * and starts a loop that tints the record, sound and music buttons to match the global flags. The
 * toggle buttons flip those flags and save them, while play and doOpt instantiate prefabs from
 * Resources.
 */
using UnityEngine;
using System.Collections;

public class index : MonoBehaviour {

	AudioSource _AudioSource;
	
	public UISprite thelogo;
	public GameObject footBlood;

	public UISprite RecBtn;
	public UILabel rectxt;
	
	public Camera indexcam;
	string item1 = "Coins20000";
	string item2 = "Coins50000";
	string item3 = "Coins250000";
	string item4 = "Coins1200000";
	string item5 = "Life3";
	string item6 = "Life8";
	string item7 = "Life20";
	string item8 = "Life50";
	
	
	public UISprite musicb;
	public UISprite soundb;
	
	
	static bool created = false;
	
	void Start () {
		Global.PazzleCam = indexcam;
		
		
		float aspeRate = (float)Screen.width / (float)Screen.height;
		
		_AudioSource = GameObject.Find("AudioSource").GetComponent<AudioSource>();
		// Comparing the clip lets music that is already the map track keep playing without a
		// break; otherwise the volume is tweened and the clip restarted on loop.
		if(Global.MusicEff && _AudioSource.clip != _AudioSource.GetComponent<AudioSourceScript>().map_music){
		
			iTween.AudioTo(_AudioSource.gameObject, 0.5f, 1f, 0.5f);
			_AudioSource.clip = _AudioSource.GetComponent<AudioSourceScript>().map_music;
			_AudioSource.Play();
			_AudioSource.loop = true;
		}
		
		
		if(Localization.language == SystemLanguage.Chinese.ToString()){
			thelogo.spriteName = "logoCN";
		}else{
			thelogo.spriteName = "logo";
		}
		
		// Taller screens push the logo higher. For 1080x1920 the ratio is 0.5625, which passes all
		// three tests and ends at 328. A 3:4 screen (0.75) takes the else branch, sits at 266 and
		// is shrunk to 0.88.
		if(aspeRate <=0.68f){
			float tep =288f;
			if(aspeRate <=0.63f){
				tep = 300f;
			}
			if(aspeRate <=0.6f){
				tep =328f;
			}
			Debug.Log(tep);
			thelogo.transform.localPosition = new Vector3(thelogo.transform.localPosition.x,tep,thelogo.transform.localPosition.z);	
		}else{
			thelogo.transform.localPosition = new Vector3(thelogo.transform.localPosition.x,266f,thelogo.transform.localPosition.z);
			thelogo.transform.localScale = new Vector3(0.88f,0.88f,1);
		}
		
		
		iTween.ScaleFrom(thelogo.gameObject,new Vector3(1.5f,1.5f,1f),3f);
	
		
		if(!created){
		}
		
		
		// Started by name so it can restart itself: each run repaints the buttons and then
		// schedules the next, giving a refresh every half second while this object lives.
		StartCoroutine("getShowRec");
		
		
		_AudioSource = GameObject.Find("AudioSource").GetComponent<AudioSource>();
		if(!Global.MusicEff){
			musicb.color = new Color(0.4f,0.01f,0.4f,1);
		}
		
		if(!Global.SoundEff){
			soundb.color = new Color(0.4f,0.01f,0.4f,1);
		}
	}
	/// <summary>
	/// Muting tweens the shared player's volume to zero; unmuting reassigns the map clip, restarts
	/// it and tweens back to full volume. The new flag is saved under its own tag so it survives
	/// restarts.
	/// </summary>
	public void MusicBtn(){
		NGUITools.PlaySound(Global.ADO_Click);
		if(Global.MusicEff){
			Global.MusicEff = false;
			musicb.color = new Color(0.4f,0.01f,0.4f,1);
			iTween.AudioTo(AudioSourceScript.Audiolib.gameObject, 0f, 1f, 0.00001f);
		}else{
			Global.MusicEff = true;
			musicb.color = Color.white;
			_AudioSource.clip = AudioSourceScript.Audiolib.map_music;
			_AudioSource.Play();
            iTween.AudioTo(_AudioSource.gameObject, 1f, 1f, 0.00001f);
		}
		ES2.Save(Global.MusicEff,"Global.png"+"?tag=MusicEff"+IndexGreatUUID.jiamistr);
	}
	public void SoundBtn(){		
		if(Global.SoundEff){
			Global.SoundEff = false;
			soundb.color = new Color(0.4f,0.01f,0.4f,1);
		}else{
			Global.SoundEff = true;
			soundb.color = Color.white;
		}
		NGUITools.PlaySound(Global.ADO_Click);
		ES2.Save(Global.SoundEff,"Global.png"+"?tag=SoundEff"+IndexGreatUUID.jiamistr);
	}
		
	
	void createdCallback(bool succeeded){
	}
	
	/// <summary>
	/// Level 1 skips the map and goes straight to the game scene; the loading prefab reads
	/// loading.nextSense to know where to go.
	/// </summary>
	public void play () {
		
		if(Global.LevelNow==1){
			NGUITools.PlaySound(Global.ADO_Click);
			NGUITools.PlaySound(AudioSourceScript.Audiolib.haojiaoSd);
			loading.nextSense = "gameSense";
			Instantiate(Resources.Load("loading"));	
		}else{
			NGUITools.PlaySound(Global.ADO_Click);
			loading.nextSense = "map";
			Instantiate(Resources.Load("loading"));
		}
	}

	/// <summary>
	/// Repaints from the global flags rather than from the button handlers, so flag changes made
	/// outside this class appear within half a second.
	/// </summary>
	IEnumerator getShowRec(){
		if(Global.isRec){
			RecBtn.color = Color.white;
		}else{
			RecBtn.color = new Color(0.4f,0.01f,0.4f,1);
		}
		
		if(Global.SoundEff){
			soundb.color = Color.white;
		}else{
			soundb.color = new Color(0.4f,0.01f,0.4f,1);
		}
		
		if(Global.MusicEff){
			musicb.color = Color.white;
		}else{
			musicb.color = new Color(0.4f,0.01f,0.4f,1);
		}
		
		
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("getShowRec");
	}
	
	public void doOpt(){
		NGUITools.PlaySound(Global.ADO_Click);
		Instantiate(Resources.Load("UI/OptUI"));
	}
	public void doMore(){
	}
	public void doRec(){
		NGUITools.PlaySound(Global.ADO_Click);
	}
	
	/// <summary>
	/// Shows the text fully opaque, then fades it out over three seconds.
	/// </summary>
	public void recText(string txt){
		rectxt.text = txt;
		rectxt.color = new Color32(255,255,255,255);
		TweenAlpha.Begin(rectxt.gameObject, 3, 0.0f);
	}
}
