/*
 * Top bar on the map screen with coin and life counters, which a coroutine refreshes every second.
 * The bar hides itself until more than two levels are unlocked. It still registers its camera as
 * Global.PazzleCam either way. Its buttons load other scenes, open the Steam shop prefab or open
 * store pages in the browser.
 */
using UnityEngine;
using System.Collections;

public class topUI : MonoBehaviour {
	public UILabel conisTxt;		// 图标金币数
	public UILabel campTxt;		// 图标生命数

	public Camera uitopcam;			// Ui摄像机

	public GameObject linkobj;
	
	void Start () 
	{
		if(Global.LevelUnlock<=2){
			// Deactivating the object here means refresh never starts. The lines below still run
			// in this call.
			gameObject.SetActive(false);
		}else{
			StartCoroutine("refresh");
		}
		// 赋值给静态
		Global.PazzleCam=uitopcam;
		
		
		if(Application.isWebPlayer){
			if(Application.webSecurityHostUrl.IndexOf("gregate")==-1){
				linkobj.SetActive(true);
				
			}
		}
	}
	
	// 币按钮事件
	public void goUpdgrade()
	{
		NGUITools.PlaySound(Global.ADO_Click); 
		loading.nextSense="upgrade";
		Instantiate(Resources.Load("loading"));
	}
	
	// == 携程 开始函数

	IEnumerator refresh()
	{
		while(true)
		{
			getDemAndLife();
			yield return new WaitForSeconds(1f);		// 一秒后执行携程
		}
		
	}

	public void getDemAndLife(){

		// Parsed to an int so it can be formatted with separators. For example, "1234567" becomes
		// "1,234,567".
		conisTxt.text =int.Parse(Global.GetItems10(ItemsEnum.bsc)).ToString("#,##0");
		campTxt.text = Global.GetItems10(ItemsEnum.Life).ToString();
	}
	

	// 返回按钮事件
	public void backtoIndex()
	{
		NGUITools.PlaySound(Global.ADO_Click); 
		loading.nextSense="index";
		Instantiate(Resources.Load("loading"));
	}

	public void buyCoins()
	{
		NGUITools.PlaySound(Global.ADO_Click); 
		GameObject TK = Instantiate(Resources.Load("steam/Shop")) as GameObject;
		shop shopTk=TK.GetComponent<shop>();
		shopTk.shopType=0;
	}
	
	// 生命按钮事件
	public void buyCamps()
	{
		NGUITools.PlaySound(Global.ADO_Click); 
		// Opens the same shop with the same type as buyCoins.
		GameObject TK = Instantiate(Resources.Load("steam/Shop")) as GameObject;
		shop shopTk=TK.GetComponent<shop>();
		shopTk.shopType=0;
	}

	//苹果按钮
	public void getApple()
	{
		Application.ExternalEval("window.open('https://itunes.apple.com/app/example-app/id000000000');");
	}
	
	//谷歌点击
	public void getgoogle()
	{
		Application.ExternalEval("window.open('https://play.google.com/store/apps/details?id=com.example.app');");
	}
	
	//window点击
	public void getwin()
	{
		Application.ExternalEval("window.open('http://www.windowsphone.com/s?appid=00000000-0000-0000-0000-000000000000');");
	}
}
