/*
 * Drives a camp-type card whose single upgradable stat depends on the unit: Camp shows HP from
 * slot field 2, and Card_Supply shows a time value taken from AttackValues on field 0. Start
 * checks Global.checkUnlock, caches the add button and fills the card. While the card is enabled
 * and unlocked, a coroutine refreshes it every second. doUpgrade opens the shared army upgrade
 * panel from the fields that setdata cached.
 */
using UnityEngine;
using System.Collections;

public class CampItems : MonoBehaviour {
	public Chacter chacter;
	public UISprite ico; 
	public UILabel Chactername;
	public UILabel ATKTxt;
	public UILabel ATKvalue;
	public LEVELContainer levelContainer;
	public GameObject unlockcontent;//解锁的物体！
	public UILabel lockatTxt;//上锁的文字！
	public UILabel descriTxt;
	public UISprite liteIco;
	private GameObject adBtn;
	private string rsr;
	private string[] rst;
	/// <summary>
	/// Only the Chinese layout moves the name anchors.
	/// </summary>
	void Awake(){
		if(Localization.language == "Chinese"){
			Chactername.topAnchor.Set(0.3265306f,-5);
			Chactername.bottomAnchor.Set(0.122449f,-5);
		}else{
		}
	}
	void Start () {
		int checkUnlock = Global.checkUnlock(chacter);
		if(checkUnlock == -1){
			lockatTxt.gameObject.SetActive(false);
			unlockcontent.gameObject.SetActive(true);
			adBtn = unlockcontent.transform.FindChild("AddBtn").gameObject;
			setdata();
			adBtn.GetComponent<UIButton>().CanchangeColor = false;
		}else{//还没解锁 
			unlockcontent.gameObject.SetActive(false);
			lockatTxt.gameObject.SetActive(true);
			ico.spriteName = "lock";
			// The stage shown is the checkUnlock result itself, so any value other than -1 is
			// treated as a stage number.
			lockatTxt.text = Localization.Get("unlockat") + " Stage " + checkUnlock;
		}
	}
	void OnEnable(){
		int checkUnlock = Global.checkUnlock(chacter);
		if(checkUnlock == -1){
			StartCoroutine("updateData");	
		}
	}
	void OnDisable(){
		StopCoroutine("updateData");	
	}
	/// <summary>
	/// Only Camp and Card_Supply get a value, a level bar and a button state, and any other unit
	/// leaves those untouched. getData's x, y and z serve as value, cost and level count.
	/// </summary>
	public void setdata(){
		int coins = int.Parse(Global.GetItems10(ItemsEnum.bsc));
		Chactername.text =  Localization.Get(chacter.ToString());
		ico.spriteName = chacter.ToString() + "112";
		descriTxt.text = Localization.Get(chacter.ToString() + "desc");
		rsr = Global.CharactersSlot[chacter.ToString()].ToString();
		rst = rsr.Split(',');
		switch(chacter){
		case Chacter.Camp://营地：升级HP
			ATKTxt.text = Localization.Get("HPtxt") + "";
			Vector3 hp_now = HPValues.getData(chacter,int.Parse(rst[2]));
			levelContainer.setLevelTiao(int.Parse(rst[2]),(int)hp_now.z);
			ATKvalue.text = hp_now.x.ToString();
			// For example, at level 2 with 3 levels, 2 + 1 >= 3 hides the add button.
			if(int.Parse(rst[2]) + 1>= (int)hp_now.z){
				adBtn.SetActive(false);//无限等级的自动隐藏了
			}
			// A cost equal to the coin balance already greys the button.
			if(hp_now.y >=coins){
				adBtn.GetComponent<UISprite>().color = new Color32(98,98,98,255);
			}else{
				adBtn.GetComponent<UISprite>().color = Color.white;
			}
			break;
		case Chacter.Card_Supply://营地：升级硬币奖励
			liteIco.spriteName = "timeico";
			ATKTxt.text =Localization.Get("time");
			Vector3 coin_now = AttackValues.getData(chacter,int.Parse(rst[0]));
			levelContainer.setLevelTiao(int.Parse(rst[0]),(int)coin_now.z);
			ATKvalue.text = coin_now.x.ToString();
			if(int.Parse(rst[0]) + 1>= (int)coin_now.z){
				adBtn.SetActive(false);//无限等级的自动隐藏了
			}
			if(coin_now.y >=coins){
				adBtn.GetComponent<UISprite>().color = new Color32(98,98,98,255);
			}else{
				adBtn.GetComponent<UISprite>().color = Color.white;
			}
			break;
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
		// Camp upgrades go through the HP type and Card_Supply through the Coins type, each
		// passing the current and next value and the current cost as an int.
		NGUITools.PlaySound(Global.ADO_Click);
		GameObject UIUpgradeArmyTit = (GameObject)GameObject.Instantiate(Resources.Load("UIN/UpgradeArmyTit"));//手动
		UpgradeArmyTit UIUpgradeArmyTitscript = UIUpgradeArmyTit.GetComponent<UpgradeArmyTit>();
		switch(chacter){
		case Chacter.Camp://营地：升级HP
			Vector3 hp_now = HPValues.getData(chacter,int.Parse(rst[2]));
			Vector3 hp_next = HPValues.getData(chacter,int.Parse(rst[2])+1);
			UIUpgradeArmyTitscript.init(UpgradeArmyTitEnmu.HP,chacter,hp_now.x,hp_next.x,(int)hp_now.y,gameObject);
			break;
		case Chacter.Card_Supply://营地：升级硬币奖励
			Vector3 coin_now = AttackValues.getData(chacter,int.Parse(rst[0]));
			Vector3 coin_next = AttackValues.getData(chacter,int.Parse(rst[0])+1);
			UIUpgradeArmyTitscript.init(UpgradeArmyTitEnmu.Coins,chacter,coin_now.x,coin_next.x,(int)coin_now.y,gameObject);
			break;
		}
	}
}
