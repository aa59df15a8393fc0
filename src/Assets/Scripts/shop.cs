/*
 * Steam store window for coin and life packs. Start hides the scene's UI cameras, except tutorial
 * cameras, behind this window's camera and registers the window in Global.BuyitemObj. doBuy looks
 * up a local-currency price and starts a transaction on the shop server, then hands the returned
 * order ID to FinalizeTxn. Dodeal or docancen shows the result and closes the window after 4 s.
 * Closing re-enables the deepest remaining non-tutorial camera and destroys the window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class shop : MonoBehaviour {

	public static Dictionary<string,string> shopItemPrice = new Dictionary<string, string>();
	public static Dictionary<string,string> shopItemPriceLong = new Dictionary<string, string>();

	// 各档位本地货币价格(最小单位)
	private static readonly Dictionary<string,int> price20000 = new Dictionary<string,int>{
		{"GBP",65},{"EUR",83},{"RUB",5900},{"BRL",260},{"CAD",110},{"IDR",1250000},
		{"JPY",11000},{"MYR",400},{"MXN",1400},{"NOK",750},{"PHP",4400},{"SGD",130},
		{"THB",3200},{"TRY",200},{"CNY",600},{"INR",6000},{"HKD",700},{"TWD",3000},
		{"KRW",120000},{"ZAR",1500},{"CLP",70000},{"COP",337000},{"SAR",300},{"AED",300}
	};
	private static readonly Dictionary<string,int> price50000 = new Dictionary<string,int>{
		{"GBP",130},{"EUR",160},{"RUB",11900},{"BRL",530},{"CAD",230},{"IDR",2520000},
		{"JPY",23000},{"MYR",800},{"MXN",2900},{"NOK",1500},{"PHP",8900},{"SGD",260},
		{"THB",6500},{"TRY",450},{"CNY",1200},{"INR",13000},{"HKD",1500},{"TWD",6000},
		{"KRW",240000},{"ZAR",3000},{"CLP",140000},{"COP",673000},{"SAR",600},{"AED",600}
	};
	private static readonly Dictionary<string,int> price250000 = new Dictionary<string,int>{
		{"GBP",500},{"EUR",700},{"RUB",41800},{"BRL",2500},{"CAD",1000},{"IDR",10640000},
		{"JPY",98000},{"MYR",3100},{"MXN",12500},{"NOK",6300},{"PHP",35900},{"SGD",1070},
		{"THB",26900},{"TRY",2100},{"CNY",4800},{"INR",54000},{"HKD",6200},{"TWD",26000},
		{"KRW",960000},{"ZAR",12700},{"CLP",564000},{"COP",2695000},{"SAR",2400},{"AED",2400}
	};
	private static readonly Dictionary<string,int> price1200000 = new Dictionary<string,int>{
		{"GBP",1900},{"EUR",2700},{"RUB",167700},{"BRL",9400},{"CAD",3800},{"IDR",39940000},
		{"JPY",368000},{"MYR",11300},{"MXN",47100},{"NOK",23900},{"PHP",135100},{"SGD",4000},
		{"THB",101200},{"TRY",8000},{"CNY",18000},{"INR",203000},{"HKD",23300},{"TWD",99000},
		{"KRW",3604000},{"ZAR",47800},{"CLP",2114000},{"COP",10107000},{"SAR",11200},{"AED",11200}
	};

	public shopIT it1;					// 20000金币包
	public shopIT it2;					// 50000金币包
	public shopIT it3;					// 生命+3
	public shopIT it4;					// 250000
	public int shopType;

	public UICamera uic;						// uicaks
	public UICamera[] Array;					// 所有uicas数组
	/// <summary>
	/// Starts at 0, so cameras with negative depth never raise it, and this window's camera gets a
	/// depth of at least 1.
	/// </summary>
	private float max;							// uicas最大层

	private Camera uca;							// saps的uca
	
	public UIWidget container;					// uitaker
	private bool ispaying=false;				// 正在购买

	public GameObject tips;						// tipsobj
	public UILabel tipsLable;					// tips信息lable

	public UIWidget contaner;					// 背箱

	private string gamelanguage;
	private string nowbuyItems;
	private string pname;
	private bool isgot;

	void Awake(){
		contaner.width=Screen.width;
		container.height=Screen.height;
		// Removing "(Clone)" gives the instance its prefab name.
		gameObject.name=gameObject.name.Replace("(Clone)","");
		container.transform.localScale = new Vector3(0.001f,0.001f,0.01f);
	}

	void Start(){
		Array=(UICamera[]) FindObjectsOfType(typeof(UICamera));
		foreach( UICamera k in Array){
			// Example: for camera depths -1, 0 and 2, max becomes 2 and this window's camera is
			// set to 3.
			if(k.GetComponent<Camera>().depth>max){
				max=k.GetComponent<Camera>().depth;
			}
			// 屏蔽场景ucaser
			if(k.name.IndexOf("teach") ==-1)									// 教程ucaser不関
			{
				k.enabled=false;
			}
		}

		// 自身ucas打开
		uic.enabled=true;
		uca=uic.GetComponent<Camera>();
		uca.depth=max+1;
		LeanTween.scale(container.gameObject,new Vector3(1,1,1),0.2f).setEase(LeanTweenType.easeOutBack);
		Global.isUI=true;
		// Lets outside code reach this window while it is open. Behitdone clears the reference.
		Global.BuyitemObj=this;

		Global.CloseBanner();		//关闭广告
		Global.blurBg();

		ispaying=false;

		uic.gameObject.SetActive(false);
		// Deactivating and reactivating the camera object runs its disable and enable handlers
		// again after the setup above.
		uic.gameObject.SetActive(true);
	}

	// 购买道具统调函数
	public void doBuy(shopItems buyItems){
		tips.SetActive(true);
		// ispaying is reset only in Start, so each window starts at most one transaction. Later
		// clicks just show the tips panel.
		if(!ispaying){
			tipsLable.text = Localization.Get("Loading");
			ispaying=true;
			pname="";
			switch(buyItems){
				case shopItems.gold20000:
					pname="20,000 "+Localization.Get("Coins");
					break;
				case shopItems.gold50000:
					pname="50,000 "+Localization.Get("Coins");
					break;
				case shopItems.gold250000:
					pname="250,000 "+Localization.Get("Coins");
					break;
				case shopItems.gold1200000:
					pname="1,200,000 "+Localization.Get("Coins");
					break;
			}
			gamelanguage=Steamworks.SteamApps.GetCurrentGameLanguage();
			// The flag is the lowercase enum name, for example "gold50000". PurchaseItem branches
			// on these strings.
			string itemName=buyItems.ToString().ToLower();
			Debug.Log(itemName);
			nowbuyItems=itemName;
			StartCoroutine(PurchaseItem(itemName));
			AudioSourceScript.Audiolib.stopfina();
		}
	}

	// 按当前货币取价格
	int getAmount(Dictionary<string,int> prices,int defaultAmount){
		// Example: with currency "JPY" and price20000, this returns 11000. With a null or unlisted
		// currency, it returns the default, such as 99.
		int amount;
		if(Global.currency!=null && prices.TryGetValue(Global.currency,out amount)){
			return amount;
		}
		return defaultAmount;
	}

	// 发起交易
	IEnumerator PurchaseItem(string flag){
		int itemID=20000;
		int amount=getAmount(price20000,99);
		// "life3" uses item ID 3 but the 50000-coin price tier. Any flag not matched here keeps ID
		// 20000 and the 20000-tier price.
		if(flag=="gold50000" || flag=="life3"){
			if(flag=="gold50000"){
				itemID=50000;
			}else{
				itemID=3;
			}
			amount=getAmount(price50000,199);
		}else if(flag=="gold250000"){
			itemID=250000;
			amount=getAmount(price250000,799);
		}else if(flag=="gold1200000"){
			itemID=1200000;
			amount=getAmount(price1200000,2999);
		}

		// The order ID is the whole number of seconds since the Unix epoch, in UTC.
		System.TimeSpan ts = System.DateTime.UtcNow - new System.DateTime(1970,1,1,0,0,0,0);
		WWWForm ps = new WWWForm();
		ps.AddField("orderid",((int)ts.TotalSeconds).ToString());
		ps.AddField("steamid",Global.SteamId);
		ps.AddField("appid","YOUR_STEAM_APP_ID");
		ps.AddField("itemcount","1");
		ps.AddField("itemcount","1");
		ps.AddField("language","EN");
		ps.AddField("currency",Global.currency);
		ps.AddField("itemid[0]",itemID);
		ps.AddField("qty[0]","1");
		ps.AddField("amount[0]",amount);
		ps.AddField("description[0]",pname);
		ps.AddField("key",Global.Key);
		WWW www = new WWW(Global.shopurl+"/InitTxn/V0002/",ps);
		yield return www;
		if(www.error==null){
			string rst=www.text;
			LitJson.JsonData ddd=LitJson.JsonMapper.ToObject(rst);
			// On "OK", the server's own order ID, not the one sent, goes to FinalizeTxn together
			// with the item ID. Any other result is only logged.
			if(ddd["response"]["result"].ToString()=="OK"){
				StartCoroutine(AudioSourceScript.Audiolib.FinalizeTxn(itemID.ToString(),ddd["response"]["params"]["orderid"].ToString()));
			}else{
				Debug.Log(rst);
			}
		}else{
			Debug.Log(www.error.ToString());
		}
	}

	public void Dodeal(){
		
		tipsLable.text = "Thank You!";
		StartCoroutine("payedClose");
	}
	
	// 支付出错
	public void docancen(string txt){
		tipsLable.text=txt;
		StartCoroutine("payedClose");
	}

	// 关闭按钮
	public void close(){
		NGUITools.PlaySound(Global.ADO_menuCancel);
		closeTit();
	}

	
	// 关闭函数
	void closeTit()
	{
		LeanTween.scale(container.gameObject,new Vector3(0,0,1),0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(Behitdone);
	}
	
	// 窗口动画完成
	void Behitdone(){
		Global.blurBgCancen();
		container.gameObject.SetActive(false);
		uic.GetComponent<Camera>().depth=-1f;
		// This local shadows the field. Starting at -1, it picks the highest-depth camera above
		// -1, leaving out tutorial cameras and any camera on this object.
		float max=-1f;
		UICamera nextCam=null;
		
		// 设置上一个层级的摄像机enabled=true
		foreach( UICamera k in Array){
			if(k.name.IndexOf("teach") ==-1)									// 教程camera不関
			{
			
				if(k!=null && k.gameObject.GetInstanceID()!=gameObject.GetInstanceID()){
					if(max< k.GetComponent<Camera>().depth)
					{
						max=k.GetComponent<Camera>().depth; 
						nextCam = k;		
					}
				}
			}

		}
		
		if(nextCam!=null){
			nextCam.enabled=true;
		}
		
		Global.BuyitemObj=null;
		Global.isUI=false;
		
		// The banner closed in Start comes back only when the map scene is loaded.
		if(Application.loadedLevelName=="maps"){
			Global.ShowBanner();
		}
		Destroy(gameObject);
	}
	
	
	// 协程等待结束
	IEnumerator payedClose()
	{
		// Keeps the thank-you or error text visible for 4 s before the window closes.
		yield return new WaitForSeconds(4f);					// 4秒后执行携程
		closeTit();
	}
}
