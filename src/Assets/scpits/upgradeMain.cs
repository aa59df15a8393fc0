/*
 * Runs the upgrade screen. Four menu buttons each pick one of four content containers, and the
 * shared scroll view is reset on every switch. Start hides all containers and launches sstp, which
 * activates them, repositions their tables and then selects the Army tab without a click sound.
 * Start also switches the shared AudioSource to map music when needed and stores upcam in
 * Global.PazzleCam. back starts loading the "maps" scene and disables every UICamera, and buyCoins
 * opens the shop.
 */
using UnityEngine;
using System.Collections;

public class upgradeMain : MonoBehaviour {
	public UpgradeMenuBtn armyBtn;
	public UpgradeMenuBtn campBtn;
	public UpgradeMenuBtn itemBtn;
	public UpgradeMenuBtn cardsBtn;
	
	public GameObject armyContainer;
	public GameObject campContainer;
	public GameObject itemContainer;
	public GameObject cardsContainer;

	public UIScrollView scview;

	AudioSource _AudioSource;

	public Camera upcam;
	
	public UITable ttbarmy;
	public UITable ttbcamp;
	public UITable ttbitem;
	public UITable ttbcard;
	
	void Awake () {
		// remove " (Clone)"
		gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
	}
	
	
	/// <summary>
	/// All four containers are switched on before their tables are repositioned, with 0.1 s waits
	/// between the steps. After that, setMainMenu leaves only Army visible.
	/// </summary>
	private IEnumerator sstp(){
		yield return new WaitForSeconds(0.1f);
		armyContainer.SetActive(true);
		campContainer.SetActive(true);
		itemContainer.SetActive(true);
		cardsContainer.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		ttbarmy.Reposition();
		ttbcamp.Reposition();
		ttbitem.Reposition();
		ttbcard.Reposition();
		yield return new WaitForSeconds(0.1f);
		setMainMenu(UpgradeMenuenum.Army,true);

		// The tutorial prefab is created only when Global.LevelUnlock is exactly 3.
		if(Global.LevelUnlock==3){
			Object.Instantiate(Resources.Load("teach/teach50"));
		}
	}

	// Use this for initialization
	void Start () {
		armyContainer.SetActive(false);
		campContainer.SetActive(false);
		itemContainer.SetActive(false);
		cardsContainer.SetActive(false);
		
		StartCoroutine("sstp");

		_AudioSource = GameObject.Find("AudioSource").GetComponent<AudioSource>();
		// Music changes only when Global.MusicEff is set and another clip is loaded, so map music
		// that is already playing is not restarted.
		if((Global.MusicEff && (_AudioSource.clip != _AudioSource.GetComponent<AudioSourceScript>().map_music))){
			iTween.AudioTo(_AudioSource.gameObject,0.5f, 1f, 0.5f);
			
			_AudioSource.clip = _AudioSource.GetComponent<AudioSourceScript>().map_music;
			_AudioSource.Play();
			_AudioSource.loop = true;
		}

		Global.PazzleCam = upcam;
	}

	/// <summary>
	/// The four ddodset handlers are the tab click targets, and each plays the click sound because
	/// hasSd is false.
	/// </summary>
	public void ddodseta(){
		setMainMenu(UpgradeMenuenum.Army,false);
	}

	public void ddodsetb(){
		setMainMenu(UpgradeMenuenum.Camp,false);
	}

	public void ddodsetc(){
		setMainMenu(UpgradeMenuenum.Items,false);
	}
	
	public void ddodsetd(){
		setMainMenu(UpgradeMenuenum.Cards,false);
	}
	
	/// <summary>
	/// hasSd true suppresses the click sound. An unlisted value changes no tab, but the scroll view
	/// is still reset.
	/// </summary>
	public void setMainMenu(UpgradeMenuenum mu,bool hasSd = false){
		if(!hasSd){
			NGUITools.PlaySound(Global.ADO_Click);
		}
		
		switch(mu){
			case UpgradeMenuenum.Army:
				armyBtn.setSelected(true);
				campBtn.setSelected(false);
				itemBtn.setSelected(false);
				cardsBtn.setSelected(false);

				armyContainer.SetActive(true);
				campContainer.SetActive(false);
				itemContainer.SetActive(false);
				cardsContainer.SetActive(false);

				break;
			case UpgradeMenuenum.Camp:
				armyBtn.setSelected(false);
				campBtn.setSelected(true);
				itemBtn.setSelected(false);
				cardsBtn.setSelected(false);
				
				armyContainer.SetActive(false);
				campContainer.SetActive(true);
				itemContainer.SetActive(false);
				cardsContainer.SetActive(false);

				break;
			case UpgradeMenuenum.Items:
				armyBtn.setSelected(false);
				campBtn.setSelected(false);
				itemBtn.setSelected(true);
				cardsBtn.setSelected(false);

				armyContainer.SetActive(false);
				campContainer.SetActive(false);
				itemContainer.SetActive(true);
				cardsContainer.SetActive(false);
				break;
			case UpgradeMenuenum.Cards:
				armyBtn.setSelected(false);
				campBtn.setSelected(false);
				itemBtn.setSelected(false);
				cardsBtn.setSelected(true);	

				armyContainer.SetActive(false);
				campContainer.SetActive(false);
				itemContainer.SetActive(false);
				cardsContainer.SetActive(true);

				break;
			default:
				
				break;
		}

		scview.ResetPosition();
	}
	
	public void back(){
		NGUITools.PlaySound(Global.ADO_Click);
		// The target scene name is set before the loading prefab is created.
		loadingCamera.nextSense = "maps";
		Object.Instantiate(Resources.Load("loadingCamera"));
		// Disables every UICamera that FindObjectsOfType returns, so further taps are not handled
		// while loading.
		UICamera[] ugs = (UICamera[])Object.FindObjectsOfType(typeof(UICamera));
		foreach(UICamera ug in ugs){
			ug.enabled = false;
		}
		
	}
	
	public void buyCoins(){
		NGUITools.PlaySound(Global.ADO_Click);
		shop sh = ((GameObject)Object.Instantiate(Resources.Load("steam/Shop"))).GetComponent<shop>();
		// shopType is assigned after Instantiate has already returned the new shop.
		sh.shopType = 0;
	}
	
}
