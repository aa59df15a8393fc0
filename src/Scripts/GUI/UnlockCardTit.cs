/*
 * Shows a popup for a newly unlocked card, marks the card unlocked in the saved slot table, and
 * moves on to the next scene once it is dismissed. Awake shrinks the container. Start takes input
 * away from every other UICamera, raises this popup's camera above them and pops the container in.
 * init fills the labels and sprites for the given card type. close shrinks the popup back.
 * Behitdone then re-enables the deepest remaining UI camera, starts the loading camera and loads
 * loadingCamera.nextSense, reusing the camera array that Start collected.
 */
using UnityEngine;
using System;

/// <summary>
/// 卡牌解锁界面
/// </summary>
public class UnlockCardTit : MonoBehaviour {
	public Chacter thischacter;
	public UILabel chacterName;
	public GameObject card0;
	public UISprite card0ico;
	public UILabel card0Txt;
	public UISprite card0smallIco;
	public UILabel card0sxTxt;
	public UILabel car0odds;

	public GameObject card1;
	public UISprite card1ico;
	public UILabel card1Txt;
	public UISprite card1smallIco;
	public UILabel card1sxTxt;
	public UILabel car1odds;
	public UICamera uic;
	private UICamera[] Array;
	private float max;
	private Camera uca;
	public UIWidget container;
	void Awake(){
		// Instantiate appends "(Clone)" to the object's name, and stripping it leaves the prefab's
		// own name.
		gameObject.name=gameObject.name.Replace("(Clone)",string.Empty);
		// Starts almost invisible so the easeOutBack tween in Start can grow it to full size with
		// a slight overshoot.
		container.transform.localScale=new Vector3(0.01f,0.01f,0.01f);
	}
	
	void Start () {
		// Array is kept after Start so Behitdone can pick a camera to restore from the same set.
		Array = (UICamera[])FindObjectsOfType(typeof (UICamera));  
		foreach (var item in Array) {
			// max starts at 0, so it only rises for cameras deeper than 0.
			if(item.GetComponent<Camera>().depth>max){
				max=item.GetComponent<Camera>().depth;
			}
			// Every UICamera is disabled, uic included, and then uic alone is re-enabled so only
			// this popup takes input.
			item.enabled=false;
		}
		uic.enabled=true;
		
		uca=uic.GetComponent<Camera>();
		// With cameras at depths 0 and 5, uic ends at depth 105 and draws on top.
		uca.depth=max+100;	
		
		LeanTween.scale(container.gameObject,new Vector3(1,1,1),0.2f).setEase (LeanTweenType.easeOutBack);

		// Blurs the background behind the popup, and Behitdone undoes it with Global.blurBgCancen.
		Global.blurBg();
	}

	public void init(Chacter chacter){
		NGUITools.PlaySound(AudioSourceScript.Audiolib.unlockSd);
		thischacter=chacter;
		chacterName.text=Localization.Get(thischacter.ToString());
	
		// Every "-1" in the card's slot string becomes "0", so "-1,3" becomes "0,3". The updated
		// table is then saved with ES2.
		string slot=Global.CharactersSlot[chacter.ToString()].ToString();
		slot=slot.Replace("-1","0");
		Global.CharactersSlot[chacter.ToString()]=slot;
		
		ES2.Save(Global.CharactersSlot, "Global.png?tag=CharactersSlot"+IndexGreatUUID.jiamistr);
		
		// Both odds labels read index 0 of gailvValues for this card.
		car0odds.text=Localization.Get ("Oddstxt")+": "+gailvValues.getData(chacter,0).x + "%";
		car1odds.text=Localization.Get ("Oddstxt")+": "+gailvValues.getData(chacter,0).x + "%";

		// Single-face cards hide card1 and use the bare enum name as the sprite. Two-face cards
		// use the name with a "0" or "1" suffix.
		if(thischacter==Chacter.Card_Invalid){
			card1.SetActive(false);

			card0ico.spriteName=thischacter.ToString();				
			card0smallIco.gameObject.SetActive(false);
			
			card0Txt.text=Localization.Get ("Card_InvalidText");
			
		}else if(thischacter==Chacter.Card_Hourglass){
			
			card0smallIco.gameObject.SetActive(false);
			card1smallIco.gameObject.SetActive(false);
			
			
			card0ico.spriteName=thischacter.ToString()+"0";
			card1ico.spriteName=thischacter.ToString()+"1";
			
			card0Txt.text=Localization.Get("Card_HourglassText0")+"1s - 5s";
			card0Txt.color=new Color32(135,255,0,255);
			card1Txt.text=Localization.Get("Card_HourglassText1")+"1s - 5s";
			card1Txt.color=new Color32(248,0,0,255);
		
		}else if(thischacter==Chacter.Card_Glod){

			// The gold card's value comes from the Coins entry, not its own. The first comma field
			// of that slot is a level passed to AttackValues.getData, and x, truncated to int,
			// goes into Global.Coinsper. int.Parse throws if that field is not an integer.
			string s=Global.CharactersSlot[Chacter.Coins.ToString()].ToString();
			string[] barr=s.Split(',');

			if(barr.Length>0){
				Global.Coinsper=(int)AttackValues.getData(Chacter.Coins,int.Parse(barr[0])).x;
			}

			card1.SetActive(false);
			
			card0ico.spriteName=thischacter.ToString();
			
			card0Txt.text=Localization.Get("Card_GlodText");		
			card0smallIco.spriteName="glodSmall";
			card0sxTxt.text=Global.Coinsper.ToString();
			
		}else if(thischacter==Chacter.Card_Boom){
			
			card0ico.spriteName=thischacter.ToString()+"0";
			card1ico.spriteName=thischacter.ToString()+"1";

			// This uses the same level lookup as the gold card, but on this card's own slot, and
			// stores the result globally for both faces.
			string s=Global.CharactersSlot[Chacter.Card_Boom.ToString()].ToString();
			string[] barr=s.Split(',');
			if(barr.Length>0){
				Global.Card_BoomAttack=(int)AttackValues.getData(Chacter.Card_Boom,int.Parse(barr[0])).x;
			}

						
			
			card0sxTxt.text=Global.Card_BoomAttack.ToString();
			card1sxTxt.text=Global.Card_BoomAttack.ToString();
			
			card0Txt.text=Localization.Get("Card_BoomText0");
			card0Txt.color=new Color32(255,0,0,255);
			
			card1Txt.text=Localization.Get("Card_BoomText1");
			card1Txt.color=new Color32(0,255,0,255);
		}else if(thischacter==Chacter.Card_Trick){
			
			card0ico.spriteName=thischacter.ToString()+"0";
			card1ico.spriteName=thischacter.ToString()+"1";
			
			card0smallIco.gameObject.SetActive(false);
			card1smallIco.gameObject.SetActive(false);
			
			card0Txt.text=Localization.Get("Card_TrickText0");
			card0Txt.color=new Color32(255,0,0,255);
			
			card1Txt.text=Localization.Get("Card_TrickText1");
			card1Txt.color=new Color32(0,255,0,255);
		}else if(thischacter==Chacter.Card_Backup){

			string s=Global.CharactersSlot[Chacter.Card_Backup.ToString()].ToString();
			string[] barr=s.Split(',');
			if(barr.Length>0){
				// The backup count appears both as the small number and inside each face's
				// sentence.
				Global.Card_BackupCount=(int)AttackValues.getData(Chacter.Card_Backup,int.Parse(barr[0])).x;
			}
			
			
			card0ico.spriteName=thischacter.ToString()+"0";
			card1ico.spriteName=thischacter.ToString()+"1";
			
			card0sxTxt.text=Global.Card_BackupCount.ToString();
			card1sxTxt.text=Global.Card_BackupCount.ToString();
			
			card0Txt.text=Localization.Get("Card_BackupText0")+" "+Global.Card_BackupCount.ToString()+" "+Localization.Get("Card_BackupText0a");
			card1Txt.color=new Color32(255,0,0,255);
			
			card1Txt.text=Localization.Get("Card_BackupText0")+" "+Global.Card_BackupCount.ToString()+" "+Localization.Get("Card_BackupText1");
			card0Txt.color=new Color32(0,255,0,255);
			
			card0smallIco.spriteName="peoico";
			card1smallIco.spriteName="peoico";
		}else if(thischacter==Chacter.Card_Frozen){
			
			card0ico.spriteName=thischacter.ToString()+"0";
			card1ico.spriteName=thischacter.ToString()+"1";
			
			card0smallIco.spriteName="timeico";
			card1smallIco.spriteName="timeico";

			string s=Global.CharactersSlot[Chacter.Card_Frozen.ToString()].ToString();
			string[] barr=s.Split(',');
			if(barr.Length>0){
				// The frozen time is shown as a bare number and, with an "s" suffix, in both face
				// texts.
				Global.Card_FrozenTime=(int)AttackValues.getData(Chacter.Card_Frozen,int.Parse(barr[0])).x;
			}

			
			card0sxTxt.text=Global.Card_FrozenTime.ToString();
			card1sxTxt.text=Global.Card_FrozenTime.ToString();
			
			card0Txt.text=Localization.Get("Card_FrozenText0")+Global.Card_FrozenTime.ToString()+ "s";
			card1Txt.color=new Color32(0,255,0,255);
			
			card1Txt.text=Localization.Get("Card_FrozenText1")+Global.Card_FrozenTime.ToString() + "s";
			card0Txt.color=new Color32(255,0,0,255);
		}else if(thischacter==Chacter.Card_Armageddon){
			
			card0ico.spriteName=thischacter.ToString();
			card1.SetActive(false);

			card0smallIco.gameObject.SetActive(false);
			
			card0Txt.text=Localization.Get("Card_ArmageddonText");
			card0Txt.color=new Color32(214,0,255,255);

		}
	}
	
	/// <summary>
	/// closeTit is private, so outside callers go through close, which plays the cancel sound
	/// first.
	/// </summary>
	public void close(){
		NGUITools.PlaySound(Global.ADO_menuCancel);
		closeTit();
	}
	private void closeTit(){
		
		// The popup shrinks to zero on x and y. Behitdone runs only when the 0.2 s tween
		// completes, so the popup stays visible while it shrinks.
		LeanTween.scale(container.gameObject,new Vector3(0,0,1),0.2f).setEase (LeanTweenType.easeInBack).setOnComplete(Behitdone);
	}
	private void Behitdone(){
		Global.blurBgCancen();
		
		container.gameObject.SetActive(false);
		
		// Dropping uic to -1 keeps it from being picked below, because the strict comparison
		// starting at -1 only accepts deeper cameras.
		uic.GetComponent<Camera>().depth = -1f;
		var max = -1f;
		UICamera max_cam = null;
		// Picks the deepest camera that is still alive and not on this popup's own object.
		// Destroyed cameras compare equal to null and are skipped.
		foreach (var item in Array) {
			if(item != null){
				if(item.gameObject.GetInstanceID()!=gameObject.GetInstanceID()){
					if(max < item.GetComponent<Camera>().depth)
					{
						max = item.GetComponent<Camera>().depth;
						max_cam = item;
					}
				}
			}
		}
		if(max_cam!=null){
			max_cam.enabled = true;
		}
		Global.isUI=false;
		GameObject lo=GameObject.Find("loadingCamera");
		// GameObject.Find returns null when no "loadingCamera" object exists, and this line then
		// throws.
		loadingCamera l=lo.GetComponent<loadingCamera>();
		l.doout();
		Application.LoadLevel (loadingCamera.nextSense);


		Destroy(gameObject);
		
		
	}
}
