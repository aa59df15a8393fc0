/*
 * Shows one card entry in the upgrade list. Start reads the card's slot string from
 * Global.CharactersSlot and hides the entry when its first comma field, the level, is -1.
 * Otherwise it calls setdata, which fills sprites, labels and colors for the card type held in
 * chacter, and a coroutine repeats that every second so the values follow changes in Global data.
 * For levelled cards setdata also stores the looked-up value in a Global field and keeps the level
 * in levelnow, which Onclick uses to fetch the current and next level's data for the upgrade
 * popup.
 */
using UnityEngine;
using System.Collections;

public class cardsItems : MonoBehaviour {

	/// <summary>
	/// Which card this entry shows. Its ToString() is used as the Global.CharactersSlot key, the
	/// sprite name base and a localization key.
	/// </summary>
	public Chacter chacter;
	public LEVELContainer ATKlevelContainer;
	
	public UILabel Chactername;
	public UISprite card0;
	public UILabel card0Txt;
	public UISprite card1;
	public UILabel card1Txt;
	public UISprite oddsIco;
	public UISprite atkIco;
	public UILabel oddsText;
	public UILabel oddsValue;
	public UILabel atkText;
	public UILabel atkValue;

	/// <summary>
	/// Hidden at the last level and greyed when the player can't afford the next upgrade.
	/// </summary>
	public GameObject addBtn;

	/// <summary>
	/// Level read by the last setdata pass of a levelled card type. It stays 0 for the other types,
	/// and Onclick reads it.
	/// </summary>
	int levelnow;

	void Awake () {
		// Only the Chinese layout moves the name label's top and bottom anchors; other languages
		// keep the prefab's anchors.
		if(Localization.language == "Chinese"){
			Chactername.topAnchor.Set(0.8124999f, -5f);
			Chactername.bottomAnchor.Set(0.08333332f,-5f);
		}
	}

	// Use this for initialization
	void Start () {
		string ss = Global.CharactersSlot[chacter.ToString()].ToString();
		// The slot string is comma-separated, and only the first field, the level, is read here.
		string[] baseCharacterAry = ss.Split(',');
		int level = int.Parse(baseCharacterAry[0]);
		// With level -1 the entry is deactivated before setdata or the coroutine ever run, so
		// nothing is filled in for it.
		if(level==-1){
			gameObject.SetActive(false);
		}else{
			setdata();
			StartCoroutine("updateData");
		}	
	}
	
	/// <summary>
	/// Loops for as long as the object stays active. Unity stops it on deactivation, and Start does
	/// not run again to restart it.
	/// </summary>
	private IEnumerator updateData(){
		while(true){
			yield return new WaitForSeconds(1f);
			setdata();
		}
	}

	public void setdata(){
		Chactername.text = Localization.Get(chacter.ToString()); 
		// The player's coin count, compared below with each level's upgrade cost.
		int coins = int.Parse(Global.GetItems10(ItemsEnum.bsc));

		oddsText.text = Localization.Get("Oddstxt")+":";
		// Odds are always read at level 0, whatever level the card has reached.
		oddsValue.text= gailvValues.getData(chacter,0).x + "%";

		// Each if below handles one card type on its own. A type that none of them matches gets
		// only its name and odds.
		if(chacter == Chacter.Card_Invalid){
			card1.gameObject.SetActive(false);
			card0.spriteName = chacter.ToString();
			card0Txt.text = Localization.Get("Card_InvalidText");
			atkIco.gameObject.SetActive(false);
			ATKlevelContainer.gameObject.SetActive(false);
			addBtn.SetActive(false);
		}
		if(chacter == Chacter.Card_Hourglass){
			card0.spriteName = chacter.ToString()+"0";
			card1.spriteName = chacter.ToString()+"1";
			card0Txt.text = Localization.Get("Card_HourglassText0")+" 1s - 5s";
			card0Txt.color = new Color32(135,255,0,255);
			card1Txt.text = Localization.Get("Card_HourglassText1")+" 1s - 5s";
			card1Txt.color = new Color32(248,0,0,255);
			atkIco.gameObject.SetActive(false);
			ATKlevelContainer.gameObject.SetActive(false);
			addBtn.SetActive(false);
		}
		if(chacter == Chacter.Card_Glod){
			card1.gameObject.SetActive(false);
			card0.spriteName = chacter.ToString();
			card0Txt.text = Localization.Get("Card_GlodText");
			card0Txt.color = new Color32(135,255,0,255);
			atkIco.spriteName = "glodSmall";
			atkText.text = Localization.Get("Card_Glod");

			// Card_Glod takes its level from the Coins slot rather than its own, and writes the
			// result to Global.Coinsper.
			string ss = Global.CharactersSlot[Chacter.Coins.ToString()].ToString();
			string[] baseCharacterAry = ss.Split(',');
			Vector3 v = Vector3.zero;
			if(baseCharacterAry.Length>0){
				 // In AttackValues data, x is the shown value, y the upgrade cost and z the level
				 // count. For example, with z = 7 the button hides at level 6, because 6 + 1 >= 7.
				 v = AttackValues.getData(Chacter.Coins,int.Parse(baseCharacterAry[0]));
				 Global.Coinsper = (int)AttackValues.getData(Chacter.Coins,int.Parse(baseCharacterAry[0])).x;
			}
			atkValue.text = Global.Coinsper.ToString();
			ATKlevelContainer.setLevelTiao(int.Parse(baseCharacterAry[0]),7);
			levelnow = int.Parse(baseCharacterAry[0]);
			if(int.Parse(baseCharacterAry[0])+1>=(int)v.z){
				addBtn.SetActive(false);
			}
            // Cost equal to coins still counts as unaffordable. With a cost of 500 and 500 coins
            // the button turns grey (98,98,98); with 501 coins it is white.
            if((int)AttackValues.getData(Chacter.Coins,int.Parse(baseCharacterAry[0])).y>=coins){
                addBtn.GetComponent<UISprite>().color = new Color32(98,98,98,255);
            }else{
                addBtn.GetComponent<UISprite>().color = Color.white;
            }
		}
		if(chacter == Chacter.Card_Boom){
			card0.spriteName = chacter.ToString()+"0";
			card1.spriteName = chacter.ToString()+"1";
			atkText.text = Localization.Get("ATKtxt");
			card0Txt.text = Localization.Get("Card_BoomText0");
			card1Txt.color = new Color32(135,255,0,255);
			card1Txt.text = Localization.Get("Card_BoomText1");
			card0Txt.color = new Color32(248,0,0,255);

			// Same level, value, button and cost pattern as Card_Glod, using the card's own slot
			// and storing the value in Global.Card_BoomAttack.
			string ss = Global.CharactersSlot[Chacter.Card_Boom.ToString()].ToString();
			string[] baseCharacterAry = ss.Split(',');
			Vector3 v = Vector3.zero;
			if(baseCharacterAry.Length>0){
				 v = AttackValues.getData(Chacter.Card_Boom,int.Parse(baseCharacterAry[0]));
				 Global.Card_BoomAttack = (int)AttackValues.getData(Chacter.Card_Boom,int.Parse(baseCharacterAry[0])).x;
			}
			atkValue.text = Global.Card_BoomAttack.ToString();
			ATKlevelContainer.setLevelTiao(int.Parse(baseCharacterAry[0]),7);
			levelnow = int.Parse(baseCharacterAry[0]);
			if(int.Parse(baseCharacterAry[0])+1>=(int)v.z){
				addBtn.SetActive(false);
			}
            if((int)AttackValues.getData(Chacter.Card_Boom,int.Parse(baseCharacterAry[0])).y>=coins){
                addBtn.GetComponent<UISprite>().color = new Color32(98,98,98,255);
            }else{
                addBtn.GetComponent<UISprite>().color = Color.white;
            }
		}
		if(chacter == Chacter.Card_Trick){
			card0.spriteName = chacter.ToString()+"0";
			card1.spriteName = chacter.ToString()+"1";
			atkText.text = Localization.Get("ATKtxt");
			card0Txt.text = Localization.Get("Card_TrickText0");
			card1Txt.color = new Color32(135,255,0,255);
			card1Txt.text = Localization.Get("Card_TrickText1");
			card0Txt.color = new Color32(248,0,0,255);
			atkIco.gameObject.SetActive(false);
			ATKlevelContainer.gameObject.SetActive(false);
			addBtn.SetActive(false);
		}
		if(chacter == Chacter.Card_Backup){
			card0.spriteName = chacter.ToString()+"0";
			card1.spriteName = chacter.ToString()+"1";
			atkText.text = Localization.Get("Soliderstxt");
			atkIco.spriteName = "peoico";

			string ss = Global.CharactersSlot[Chacter.Card_Backup.ToString()].ToString();
			string[] baseCharacterAry = ss.Split(',');
			Vector3 v = Vector3.zero;
			if(baseCharacterAry.Length>0){
				 v = AttackValues.getData(Chacter.Card_Backup,int.Parse(baseCharacterAry[0]));
				 Global.Card_BackupCount = (int)AttackValues.getData(Chacter.Card_Backup,int.Parse(baseCharacterAry[0])).x;
			}
			atkValue.text = Global.Card_BackupCount.ToString();

			// Both card texts embed the soldier count just stored in Global.Card_BackupCount, with
			// different closing phrases.
			card0Txt.text = Localization.Get("Card_BackupText0")+" "+Global.Card_BackupCount.ToString()+" "+Localization.Get("Card_BackupText0a");
			card0Txt.color = new Color32(135,255,0,255);
			card1Txt.text = Localization.Get("Card_BackupText0")+" "+Global.Card_BackupCount.ToString()+" "+Localization.Get("Card_BackupText1");
			card1Txt.color = new Color32(248,0,0,255);

			ATKlevelContainer.setLevelTiao(int.Parse(baseCharacterAry[0]),7);
			levelnow = int.Parse(baseCharacterAry[0]);
			if(int.Parse(baseCharacterAry[0])+1>=(int)v.z){
				addBtn.SetActive(false);
			}
            if((int)AttackValues.getData(Chacter.Card_Backup,int.Parse(baseCharacterAry[0])).y>=coins){
                addBtn.GetComponent<UISprite>().color = new Color32(98,98,98,255);
            }else{
                addBtn.GetComponent<UISprite>().color = Color.white;
            }
		}
		
		if(chacter == Chacter.Card_Frozen){
			card0.spriteName = chacter.ToString()+"0";
			card1.spriteName = chacter.ToString()+"1";
			atkText.text = Localization.Get("time");
			atkIco.spriteName = "timeico";

			string ss = Global.CharactersSlot[Chacter.Card_Frozen.ToString()].ToString();
			string[] baseCharacterAry = ss.Split(',');
			Vector3 v = Vector3.zero;
			if(baseCharacterAry.Length>0){
				 v = AttackValues.getData(Chacter.Card_Frozen,int.Parse(baseCharacterAry[0]));
				 // Here x is a duration in seconds, shown with an "s" suffix in both card texts.
				 Global.Card_FrozenTime = (int)AttackValues.getData(Chacter.Card_Frozen,int.Parse(baseCharacterAry[0])).x;
			}

			card0Txt.text = Localization.Get("Card_FrozenText0")+Global.Card_FrozenTime.ToString()+"s";
			card1Txt.color = new Color32(135,255,0,255);
			card1Txt.text = Localization.Get("Card_FrozenText1")+Global.Card_FrozenTime.ToString()+"s";
			card0Txt.color = new Color32(248,0,0,255);

			atkValue.text = Global.Card_FrozenTime.ToString();

			// The level bar is drawn with 4 as its second argument here, instead of the 7 used by
			// the other levelled cards.
			ATKlevelContainer.setLevelTiao(int.Parse(baseCharacterAry[0]),4);
			levelnow = int.Parse(baseCharacterAry[0]);
			if(int.Parse(baseCharacterAry[0])+1>=(int)v.z){
				addBtn.SetActive(false);
			}
			
            if((int)AttackValues.getData(Chacter.Card_Frozen,int.Parse(baseCharacterAry[0])).y>=coins){
                addBtn.GetComponent<UISprite>().color = new Color32(98,98,98,255);
            }else{
                addBtn.GetComponent<UISprite>().color = Color.white;
            }
		}
		
		if(chacter == Chacter.Card_Armageddon){
			card1.gameObject.SetActive(false);
			card0.spriteName = chacter.ToString();
			card0Txt.text = Localization.Get("Card_ArmageddonText");
			card0Txt.color = new Color32(214,0,255,255);
			atkIco.gameObject.SetActive(false);
			ATKlevelContainer.gameObject.SetActive(false);
			addBtn.SetActive(false);
		}
		
	}

	/// <summary>
	/// Opens the upgrade popup for this card. It passes the value x at levelnow and at levelnow +
	/// 1, the current cost y cut to int, and this entry's GameObject.
	/// </summary>
	public void Onclick(){
		NGUITools.PlaySound(Global.ADO_Click);

		// The prefab is loaded from Resources at "UIN/UpgradeCardTit" and must carry an
		// UpgradeArmyTit component.
		GameObject UIUpgradeCardTit = (GameObject)Object.Instantiate(Resources.Load("UIN/UpgradeCardTit"));
		UpgradeArmyTit upgradeArmyTit = UIUpgradeCardTit.GetComponent<UpgradeArmyTit>();
		
		Vector3 v = AttackValues.getData(chacter,levelnow);
		Vector3 vnext = AttackValues.getData(chacter,levelnow+1);
		
		upgradeArmyTit.init(UpgradeArmyTitEnmu.ATK,chacter,v.x,vnext.x,(int)v.y,gameObject);
	}
}
