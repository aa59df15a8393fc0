/*
 * Shows one item's upgrade card from the ItemClass that ItemsValues.getData returns for the item's
 * current level. The item counts as unlocked once its unlockwv is at or below Global.LevelUnlock.
 * Start then caches the add button and fills the card, and while the card is enabled a coroutine
 * reloads the data every second. Clicking opens a separate item upgrade panel that receives only
 * the item and this card's object.
 */
using UnityEngine;
using System.Collections;

public class ItemItems : MonoBehaviour {
	public ItemsEnum thisItem;
	public UISprite ico; 
	public UILabel Chactername;
	public UISprite ATKIco;
	public UILabel ATKTxt;
	public UILabel ATKvalue;
	public UISprite timeIco;
	public UILabel timetxt;
	public UILabel timeValue;
	public LEVELContainer levelContainer;
	public GameObject unlockcontent;//解锁的物体！
	public UILabel lockatTxt;//上锁的文字！
	public UILabel descriTxt;
	ItemClass thisdata;
	private GameObject adBtn;
	void Awake(){
		if(Localization.language == "Chinese"){
			Chactername.topAnchor.Set(0.3265306f,-5);
			Chactername.bottomAnchor.Set(0.122449f,-5);
		}else{
		}
	}
	void Start () {
		// For example, unlockwv 5 with LevelUnlock 5 counts as unlocked, while with LevelUnlock 4
		// the card shows "unlock at Stage 5" and deactivates itself.
		thisdata = ItemsValues.getData(thisItem,Global.getItemsNowLv(thisItem));
		if(thisdata.unlockwv <= Global.LevelUnlock){
			adBtn = unlockcontent.transform.FindChild("AddBtn").gameObject;
			setdata();
			adBtn.GetComponent<UIButton>().CanchangeColor = false;
		}else{//还没解锁 
			gameObject.SetActive(false);
			unlockcontent.gameObject.SetActive(false);
			lockatTxt.gameObject.SetActive(true);
			ico.spriteName = "lock";
			ico.width = 60;
			ico.height = 60;
			lockatTxt.text = Localization.Get("unlockat") + " Stage " + thisdata.unlockwv;
		}
	}
	void OnEnable(){
		thisdata = ItemsValues.getData(thisItem,Global.getItemsNowLv(thisItem));
		if(thisdata.unlockwv <= Global.LevelUnlock){
			StartCoroutine("updateData");	
		}
	}
	void OnDisable(){
		StopCoroutine("updateData");	
	}
	/// <summary>
	/// Reloads thisdata on each call, so a level gained elsewhere shows within a second. The
	/// generic attack and time labels are set first, then overridden per item.
	/// </summary>
	public void setdata(){
		int coins = int.Parse(Global.GetItems10(ItemsEnum.bsc));
		thisdata = ItemsValues.getData(thisItem,Global.getItemsNowLv(thisItem)); 
		ico.spriteName = thisItem.ToString() + "112";
		Chactername.text = Localization.Get(thisItem.ToString());
		ATKvalue.text = thisdata.attackValue.ToString();
		timeValue.text = thisdata.stime.ToString();
		levelContainer.setLevelTiao(Global.getItemsNowLv(thisItem),thisdata.MAXLV);
		ATKTxt.text = Localization.Get("ATKtxt") + ":";
		timetxt.text = Localization.Get("time") + ":";
		descriTxt.text = Localization.Get(thisItem.ToString() + "des");
		switch(thisItem){
		case ItemsEnum.ItemsBugle://号角 
			ATKIco.spriteName = "SPDIcoAdd";
			// attackValue is shown here as its gain in percent: 2 gives (2 - 1) * 100 = 100%.
			ATKvalue.text =  ((thisdata.attackValue-1)*100).ToString() + "%";
			ATKTxt.text = Localization.Get("SPDtxt") + ":";
			break;
		case ItemsEnum.ItemsArrowVolley://齐射
			ATKTxt.text =  Localization.Get("ATKtxt") + ":";
			ATKvalue.text = thisdata.attackValue.ToString();
			// Volley and Boulder hide the whole time row.
			timeIco.gameObject.SetActive(false);
			timetxt.gameObject.SetActive(false);
			timeValue.gameObject.SetActive(false);
			break;
		case ItemsEnum.ItemsSpartansouls://斯巴达
			ATKIco.spriteName = "AttackIcoAdd";
			ATKvalue.text = ((thisdata.attackValue-1)*100).ToString() + "%";
			break;
		case ItemsEnum.ItemsBoulder://落石
			timeIco.gameObject.SetActive(false);
			timeIco.gameObject.SetActive(false);
			timetxt.gameObject.SetActive(false);
			timeValue.gameObject.SetActive(false);
			break;
		}
		// The button hides when the next level would reach MAXLV, and it greys when NeedCoins is
		// not below the coin balance.
		if(Global.getItemsNowLv(thisItem) + 1>= thisdata.MAXLV){
			adBtn.SetActive(false);//无限等级的自动隐藏了
		}
		if(thisdata.NeedCoins >= coins){
			adBtn.GetComponent<UISprite>().color = new Color32(98,98,98,255);
		}else{
			adBtn.GetComponent<UISprite>().color = Color.white;
		}
	}
	IEnumerator updateData(){
		while(true){
			yield return new WaitForSeconds(1);
			setdata();
		}
	}
	
	//点击事件 
	public void doUpgrade(){
		// Unlike the unit cards, no values or costs are passed to the panel, only the item and
		// this card.
		NGUITools.PlaySound(Global.ADO_Click);
		GameObject UIUpgradeArmyTit = (GameObject)GameObject.Instantiate(Resources.Load("UIN/UpgradeItemsTit"));//手动
		UpgradeItemsTit UIUpgradeItemsTitscript = UIUpgradeArmyTit.GetComponent<UpgradeItemsTit>();
		UIUpgradeItemsTitscript.init(thisItem,gameObject);
	}
}
