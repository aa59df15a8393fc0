/*
 * Drives one unit's upgrade card. It reads the unit's comma-separated slot string from
 * Global.CharactersSlot, where fields 0 to 5 hold the attack, defense, HP, speed, crit and odds
 * levels, and turns each level into a value, a cost and a level count through the matching Values
 * class's getData. Start picks the locked or unlocked layout and caches the add buttons that
 * setdata needs. While the card is enabled and unlocked, a coroutine calls setdata once a second
 * so the labels, level bars and button tints follow coin and level changes. The doUpgrade handlers
 * open an upgrade panel from the fields that the last setdata cached in rst.
 */
using UnityEngine;
using System.Collections;

public class ArmyItems : MonoBehaviour {
	public Chacter chacter;
	public LEVELContainer ATKlevelContainer;//声明 四维 
	public LEVELContainer DEFlevelContainer;//声明 四维 
	public LEVELContainer HPlevelContainer;//声明 四维 
	public LEVELContainer SPDlevelContainer;//声明 四维 
	public LEVELContainer CRIlevelContainer;//声明 四维 
	public UISprite ico; 
	public UILabel Chactername;
	public UILabel ATKTxt;
	public UILabel DEFTxt;
	public UILabel HPTxt;
	public UILabel SPDTxt;
	public UILabel CRITxt;
	public UILabel OddsTxt;
	public UILabel ATKvalue;
	public UILabel DEFvalue;
	public UILabel HPvalue;
	public UILabel SPDvalue;
	public UILabel CRIvalue;
	public UILabel Oddsvalue;
	public UISprite OddsTiao;//几率的调整好的图片！
	/// <summary>
	/// Width of the odds bar as laid out. It is captured in Start before setdata first resizes the
	/// bar, so every later resize scales from this value rather than from the current width.
	/// </summary>
	private float  originOddsWidth;//几率的调整 相应的图片的宽度！
	public GameObject unlockcontent;//解锁的物体！
	public UILabel lockatTxt;//上锁的文字！
	private GameObject ATKadBtn;
	private GameObject DEFadBtn;
	private GameObject HPadBtn;
	private GameObject SPDadBtn;
	private GameObject CRIadBtn;
	public UISprite CriIco;
	public UISprite ATKIco;
	/// <summary>
	/// Last slot string and its split fields, refreshed by setdata and read by the doUpgrade
	/// handlers, so those handlers rely on setdata having run at least once.
	/// </summary>
	private string rsr;
	private string[] rst;
	/// <summary>
	/// Runs before Start, so the Chinese-specific spacing and name anchors are in place before any
	/// text is set.
	/// </summary>
	void Awake(){
		if(Localization.language == "Chinese"){
			Chactername.spacingY = 0;
			Chactername.topAnchor.Set(0.3537415f,-8);
			Chactername.bottomAnchor.Set(0.08843537f,-8);
			ATKTxt.spacingX = 2;
			DEFTxt.spacingX = 2;
			HPTxt.spacingX = 2;
			SPDTxt.spacingX = 2;
			CRITxt.spacingX = 2;
			OddsTxt.spacingX = 2;
		}else{
			Chactername.spacingY = 2;
		}
	}
	void Start () { 
		// The slot string is read directly here, and its first field, the attack level, doubles as
		// the lock flag, with -1 meaning locked.
		string slot = Global.CharactersSlot[chacter.ToString()].ToString();
		string[] levels = slot.Split(',');
		int checkUnlock =  int.Parse(levels[0]);
		if(checkUnlock != -1){//说明解锁了！
			lockatTxt.gameObject.SetActive(false);
			unlockcontent.gameObject.SetActive(true);
			originOddsWidth = OddsTiao.width;
			// The add buttons must be cached before setdata, which tints and hides them. The crit
			// button sits under CriIco, not under unlockcontent.
			ATKadBtn = unlockcontent.transform.FindChild("ATKAddBtn").gameObject;
			DEFadBtn = unlockcontent.transform.FindChild("DEFAddBtn").gameObject;
			HPadBtn = unlockcontent.transform.FindChild("HPAddBtn").gameObject;
			SPDadBtn = unlockcontent.transform.FindChild("SPDAddBtn").gameObject;
			CRIadBtn = CriIco.transform.FindChild("CRIAddBtn").gameObject;
			setdata();
			ATKadBtn.GetComponent<UIButton>().CanchangeColor = false;
			DEFadBtn.GetComponent<UIButton>().CanchangeColor = false;
			HPadBtn.GetComponent<UIButton>().CanchangeColor = false;
			SPDadBtn.GetComponent<UIButton>().CanchangeColor = false;
			CRIadBtn.GetComponent<UIButton>().CanchangeColor = false;
			// Anchors the odds bar to this card after setdata has already set its width from
			// originOddsWidth.
			OddsTiao.leftAnchor.Set(transform,0.8065268f,0);
			OddsTiao.rightAnchor.Set(transform,0.9475524f,0);
			OddsTiao.bottomAnchor.Set(transform,0.1020408f,0);
			OddsTiao.topAnchor.Set(transform,0.2857143f,0);
		}else{//还没解锁 
			// A locked card deactivates itself and shows the lock sprite with an "unlock at Stage
			// N" text, where N comes from Global.checkUnlock.
			gameObject.SetActive(false);
			unlockcontent.gameObject.SetActive(false);
			lockatTxt.gameObject.SetActive(true);
			ico.spriteName = "lock";
			lockatTxt.text = Localization.Get("unlockat") + " Stage " + Global.checkUnlock(chacter);
		}
	}
	void OnEnable(){
		// OnEnable fires on every activation, including the first one before Start, and it starts
		// the refresh loop only when Global.checkUnlock returns -1.
		int checkUnlock = Global.checkUnlock(chacter);
		if(checkUnlock == -1){
			StartCoroutine("updateData");	
		}
	}
	void OnDisable(){
		// Stopping by name matches the string-based StartCoroutine, so the loop ends whenever the
		// card is disabled.
		StopCoroutine("updateData");	
	}
	IEnumerator updateData(){
		while(true){
			// Because the loop waits before its first refresh, Start has already cached the
			// buttons by the time setdata runs from here.
			yield return new WaitForSeconds(1);
			setdata();
		}
	}
	
	/// <summary>
	/// Rebuilds every label from current data. Each getData result is read as x for the shown
	/// value, y for the cost of the next level and z for the level count. The same steps repeat for
	/// each stat: fill the level bar, show x, hide the add button at the last level, and grey the
	/// button when the cost is not below the coins held.
	/// </summary>
	public void setdata(){
		Chactername.keepCrispWhenShrunk = UILabel.Crispness.Never;
		// The coin balance comes back as a string and is parsed once for all five affordability
		// checks below.
		int coins = int.Parse(Global.GetItems10(ItemsEnum.bsc));
		ATKTxt.text = Localization.Get("ATKtxt") + ":";
		DEFTxt.text = Localization.Get("DEFtxt") + ":";
		HPTxt.text = Localization.Get("HPtxt") + ":";
		SPDTxt.text  = Localization.Get("SPDtxt") + ":";
		CRITxt.text = Localization.Get("CRItxt") + ":";
		OddsTxt.text = Localization.Get("Oddstxt") + ":";
		Chactername.text =  Localization.Get(chacter.ToString());
		ico.spriteName = chacter.ToString() + "112";
		rsr = Global.CharactersSlot[chacter.ToString()].ToString();
		rst = rsr.Split(',');
		//设置攻击力！
		Vector3 atk_now = AttackValues.getData(chacter,int.Parse(rst[0]));
		ATKlevelContainer.setLevelTiao(int.Parse(rst[0]),(int)atk_now.z);
		ATKvalue.text = atk_now.x.ToString();
		// For example, level 4 with z = 5 gives 4 + 1 >= 5, so the button hides because no next
		// level exists. Nothing in this method reactivates a hidden button on later refreshes.
		if(int.Parse(rst[0]) + 1>= (int)atk_now.z){
			ATKadBtn.SetActive(false);//无限等级的自动隐藏了
		}
		// A cost equal to the balance also greys the button: with 100 coins, a cost of 100 shows
		// grey and a cost of 99 shows white.
		if(atk_now.y >=coins){
			ATKadBtn.GetComponent<UISprite>().color = new Color32(98,98,98,255);
		}else{
			ATKadBtn.GetComponent<UISprite>().color = Color.white;
		}
		//设置防御力
		Vector3 def_now  = DefenseValues.getData(chacter,int.Parse(rst[1]));//数值 CP 等级
		DEFlevelContainer.setLevelTiao(int.Parse(rst[1]),(int)def_now.z);
		DEFvalue.text = def_now.x.ToString();
		if(int.Parse(rst[1]) + 1>= (int)def_now.z){
			DEFadBtn.SetActive(false);//无限等级的自动隐藏了
		}
		if(def_now.y >=coins){
			DEFadBtn.GetComponent<UISprite>().color = new Color32(98,98,98,255);
		}else{
			DEFadBtn.GetComponent<UISprite>().color = Color.white;
		}
		//设置HP
		Vector3 hp_now = HPValues.getData(chacter,int.Parse(rst[2]));
		HPlevelContainer.setLevelTiao(int.Parse(rst[2]),(int)hp_now.z);
		HPvalue.text = hp_now.x.ToString();
		if(int.Parse(rst[2]) + 1>= (int)hp_now.z){
			HPadBtn.SetActive(false);//无限等级的自动隐藏了
		}
		if(hp_now.y >=coins){
			HPadBtn.GetComponent<UISprite>().color = new Color32(98,98,98,255);
		}else{
			HPadBtn.GetComponent<UISprite>().color = Color.white;
		}
		//设置SPD
		Vector3 spd_now = SpeedValues.getData(chacter,int.Parse(rst[3]));
		SPDlevelContainer.setLevelTiao(int.Parse(rst[3]),(int)spd_now.z);
		SPDvalue.text = (spd_now.x).ToString();
		if(int.Parse(rst[3]) + 1>= (int)spd_now.z){
			SPDadBtn.SetActive(false);//无限等级的自动隐藏了
		}
		if(spd_now.y >=coins){
			SPDadBtn.GetComponent<UISprite>().color = new Color32(98,98,98,255);
		}else{
			SPDadBtn.GetComponent<UISprite>().color = Color.white;
		}
		//设置Bisha
		Vector3 cri_now = CRIValues.getData(chacter,int.Parse(rst[4]));
		CRIlevelContainer.setLevelTiao(int.Parse(rst[4]),(int)cri_now.z);
		CRIvalue.text = (cri_now.x).ToString() + "%";
		
		if(int.Parse(rst[4]) + 1>= (int)cri_now.z){
			CRIadBtn.SetActive(false);//无限等级的自动隐藏了
		}
		if(cri_now.y >=coins){
			CRIadBtn.GetComponent<UISprite>().color = new Color32(98,98,98,255);
		}else{
			CRIadBtn.GetComponent<UISprite>().color = Color.white;
		}
		//设置概率（不可升级）
		Vector3 guialv_now = gailvValues.getData(chacter,int.Parse(rst[5]));
		Oddsvalue.text = (guialv_now.x).ToString() + "%";
		OddsTiao.width= (int) (guialv_now.x/40 * originOddsWidth);
		//设置把装备栏删掉 弓箭手 等！！！
		if(chacter == Chacter.Archers || chacter == Chacter.Warlock || chacter == Chacter.Wizards){
			CriIco.gameObject.SetActive(false);
			CRIlevelContainer.gameObject.SetActive(false);
		}
		if(chacter == Chacter.Warlock){
			// The Warlock's attack slot is shown as healing with a matching icon, and doUpgradeATK
			// makes the same switch.
			ATKTxt.text = Localization.Get("HealTxt") + ":";
			ATKIco.spriteName = "HPIcoAdd";
		}
	}
	//点击事件 
	public void doUpgradeATK(){
		// Opens the upgrade panel for attack, passing the current and next-level value, the
		// current cost y truncated to int, and this card's object.
		NGUITools.PlaySound(Global.ADO_Click);
		GameObject UIUpgradeArmyTit = (GameObject)GameObject.Instantiate(Resources.Load("UIN/UpgradeArmyTit"));//手动
		UpgradeArmyTit UIUpgradeArmyTitscript = UIUpgradeArmyTit.GetComponent<UpgradeArmyTit>();
		//设置攻击力！
		Vector3 atk_now = AttackValues.getData(chacter,int.Parse(rst[0]));
		// While the button is visible, level + 1 is below z, so the next-level lookup stays under
		// the level count.
		Vector3 atk_next = AttackValues.getData(chacter,int.Parse(rst[0])+1);
		if(chacter == Chacter.Warlock){
			UIUpgradeArmyTitscript.init(UpgradeArmyTitEnmu.Heal,chacter,atk_now.x,atk_next.x,(int)atk_now.y,gameObject);
		}else{
			UIUpgradeArmyTitscript.init(UpgradeArmyTitEnmu.ATK,chacter,atk_now.x,atk_next.x,(int)atk_now.y,gameObject);
		}
	}
	/// <summary>
	/// Same flow as the attack handler, for defense on field 1.
	/// </summary>
	public void doUpgradeDEF(){
		NGUITools.PlaySound(Global.ADO_Click);
		GameObject UIUpgradeArmyTit = (GameObject)GameObject.Instantiate(Resources.Load("UIN/UpgradeArmyTit"));//手动
		UpgradeArmyTit UIUpgradeArmyTitscript = UIUpgradeArmyTit.GetComponent<UpgradeArmyTit>();
		//设置防御力
		Vector3 def_now  = DefenseValues.getData(chacter,int.Parse(rst[1]));//数值 CP 等级
		Vector3 def_next  = DefenseValues.getData(chacter,int.Parse(rst[1])+1);//数值 CP 等级
		UIUpgradeArmyTitscript.init(UpgradeArmyTitEnmu.DEF,chacter,def_now.x,def_next.x,(int)def_now.y,gameObject);
	}
	/// <summary>
	/// Same flow for HP on field 2.
	/// </summary>
	public void doUpgradeHP(){
		NGUITools.PlaySound(Global.ADO_Click);
		GameObject UIUpgradeArmyTit = (GameObject)GameObject.Instantiate(Resources.Load("UIN/UpgradeArmyTit"));//手动
		UpgradeArmyTit UIUpgradeArmyTitscript = UIUpgradeArmyTit.GetComponent<UpgradeArmyTit>();
		Vector3 hp_now = HPValues.getData(chacter,int.Parse(rst[2]));
		Vector3 hp_next = HPValues.getData(chacter,int.Parse(rst[2])+1);
		UIUpgradeArmyTitscript.init(UpgradeArmyTitEnmu.HP,chacter,hp_now.x,hp_next.x,(int)hp_now.y,gameObject);
	}
	/// <summary>
	/// Same flow for speed on field 3.
	/// </summary>
	public void doUpgradeSPD(){
		NGUITools.PlaySound(Global.ADO_Click);
		GameObject UIUpgradeArmyTit = (GameObject)GameObject.Instantiate(Resources.Load("UIN/UpgradeArmyTit"));//手动
		UpgradeArmyTit UIUpgradeArmyTitscript = UIUpgradeArmyTit.GetComponent<UpgradeArmyTit>();
		Vector3 spd_now = SpeedValues.getData(chacter,int.Parse(rst[3]));
		Vector3 spd_next = SpeedValues.getData(chacter,int.Parse(rst[3])+1);
		UIUpgradeArmyTitscript.init(UpgradeArmyTitEnmu.SPD,chacter,spd_now.x,spd_next.x,(int)spd_now.y,gameObject);
	}
	/// <summary>
	/// Same flow for crit on field 4.
	/// </summary>
	public void doUpgradeCRI(){
		NGUITools.PlaySound(Global.ADO_Click);
		GameObject UIUpgradeArmyTit = (GameObject)GameObject.Instantiate(Resources.Load("UIN/UpgradeArmyTit"));//手动
		UpgradeArmyTit UIUpgradeArmyTitscript = UIUpgradeArmyTit.GetComponent<UpgradeArmyTit>();
		Vector3 cri_now = CRIValues.getData(chacter,int.Parse(rst[4]));
		Vector3 cri_next = CRIValues.getData(chacter,int.Parse(rst[4])+1);
		UIUpgradeArmyTitscript.init(UpgradeArmyTitEnmu.CRI,chacter,cri_now.x,cri_next.x,(int)cri_now.y,gameObject);
	}
}
