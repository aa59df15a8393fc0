/*
 * Runs the top resource bar. It sizes its container to the screen and refreshes the coin and life
 * counts once a second. Its buttons start a scene change through the loading camera or open the
 * shop.
 */
using UnityEngine;
using System.Collections;
using System;

public class UITop : MonoBehaviour {
	public UILabel conisTxt;
	public UILabel campTxt;
    public UIWidget container;
	public UnityEngine.Camera uitopcam;
	public GameObject getfreeBtn;
	public UISprite addGold;
	public UILabel addGoldTxt;
	bool showaward=false;
	public  UISprite castlBtnSprite;
	public GameObject c1;
	public UISprite goldContainer;
    void Awake()
    {
        // Done in Awake so the container matches the screen before any Start runs.
        container.width = Screen.width;
        container.height = Screen.height;
    }

	void Start () {
		if (Localization.language=="Chinese") {
			castlBtnSprite.spriteName="CastleIcoCN";		
		}else {
			castlBtnSprite.spriteName="CastleIcoEN";		
		}
		Global.PazzleCam=uitopcam;
		// At LevelUnlock 2 or below the whole bar is hidden and the refresh loop never starts.
		if (Global.LevelUnlock<=2) {
			gameObject.SetActive(false);		
		}else {
			StartCoroutine("refresh");
		}
		addGold.gameObject.SetActive(false);
		getfreeBtn.gameObject.SetActive(false);
		// The integer Range(0, 101) yields 0 to 100, so 45 of 101 values set showaward, about
		// 44.6%.
		if (UnityEngine.Random.Range(0,101)<45) {
			showaward=true;
		}else {
			showaward=false;	
		}
		c1.SetActive(false);
		goldContainer.rightAnchor.Set(0,200);
	}
	public void goUpdgrade(){
		// A second click during a transition does nothing, because the loading camera strips
		// "(Clone)" from its name and this lookup then finds it.
		if (GameObject.Find("loadingCamera")==null) {
			NGUITools.PlaySound(Global.ADO_Click);
			loadingCamera.nextSense="upgrade";
			Instantiate(Resources.Load("loadingCamera"));
		}
	}
	public  void getFree(){
		getfreeBtn.gameObject.SetActive(false);
	}
	public void godefault(){
		if (GameObject.Find("loadingCamera")==null) {
			NGUITools.PlaySound(Global.ADO_Click);
			loadingCamera.nextSense="defualt";
			Instantiate(Resources.Load("loadingCamera"));
		}
	}
	bool iswinjili=false;
	int winvideoflag;
	IEnumerator refresh(){
	
		while (true) {
			getDemAndLife();
			yield return new WaitForSeconds(1);
		}

	}
	/// <summary>
	/// The gold popup rises to y 166 over 3 s and starts a 3 s fade after 1 s; it is then reset to
	/// (-61, 0, 0) and hidden.
	/// </summary>
	IEnumerator showgetGold(){
		addGold.gameObject.SetActive(true);
		addGold.alpha=1;
		LeanTween.moveLocalY(addGold.gameObject,166,3);
		yield return new WaitForSeconds(1);
		TweenAlpha.Begin(addGold.gameObject,3,0);
		yield return new WaitForSeconds(3);
		addGold.transform.localPosition=new Vector3(-61,0,0);
		addGold.gameObject.SetActive(false);	
	
	}
	public void getDemAndLife(){
		// The coin text is parsed as an int and grouped, so 1234567 shows as "1,234,567"; text
		// that is not an integer makes int.Parse throw.
		conisTxt.text=int.Parse(Global.GetItems10(ItemsEnum.bsc)).ToString("#,##0");
		// Lives are shown only past level 10; otherwise the label shows "--".
		if (Global.LevelUnlock>10) {
			campTxt.text=Global.GetItems10(ItemsEnum.Life).ToString();
		}else {
			campTxt.text="--";
		}

	
	}
	public void buyCoins(){
		NGUITools.PlaySound(Global.ADO_Click);
		shop sp=((GameObject)Instantiate(Resources.Load("steam/Shop"))).GetComponent<shop>();
		sp.shopType=0;
    }
	public void buyCamps(){
        NGUITools.PlaySound(Global.ADO_Click);
        // Opens the same shop with type 0 as buyCoins.
        shop sp=((GameObject)Instantiate(Resources.Load("steam/Shop"))).GetComponent<shop>();
		sp.shopType=0;
	}
}
