/*
 * Drives one battle item button. Start reads the item's level data and hides the button if the
 * item is not yet unlocked. OClick runs on a tap, or from the number keys 1 to 5 in Update; it
 * spends one item, fires that item's effect and starts a cooldown. The canuse flag gates every
 * use: it is cleared on use and by checkCount when stock is zero, and set again only by
 * lengquedone when the iTween fill started in doLengque finishes. Every use also starts addtime,
 * which after a delay adjusts Global.TimeGiven by Global.timeKeeper and resets timeKeeper.
 */
using UnityEngine; 
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 点击按钮使用道具。
/// </summary>
public class UIItems : MonoBehaviour {
	public ItemsEnum thisItem;
	public UISprite ico;
	public UISprite icogary;
	public UILabel cot;
	public tk2dClippedSprite zhe;

	/// <summary>
	/// Gate checked by OClick; it is false while cooling down, when out of stock, or when the item
	/// is locked.
	/// </summary>
	private bool canuse ;

	public GameObject godfinger;
	public GameObject bulge;
	public GameObject souls;
	public GameObject heart;
	public GameObject boulder;

	private ItemClass thisdata;
	private int Lv;
	/// <summary>
	/// Cooldown in seconds, 1 until Start copies lengTime from the level data; it sets the fill
	/// tween length and the god's-finger delay in addtime.
	/// </summary>
	private float lengqueTIme=1;

	void Start(){
		ico.spriteName = thisItem.ToString ();
		icogary.spriteName = thisItem.ToString ();
		// Both icons use the item's name as sprite. The tinted one sits behind ico, whose
		// fillAmount shows cooldown progress.
		icogary.color = new Color (0.4f, 0.01f, 0.4f, 1);
		cot.text = Global.GetItems10(thisItem);
		canuse = true;
		// Runs after canuse is set so that a zero stock turns the button off and empties the icon.
		checkCount ();
		Lv = Global.getItemsNowLv (thisItem);
		thisdata = ItemsValues.getData (thisItem,Lv);
		// An item whose unlock wave is above Global.LevelUnlock keeps the default cooldown, stays
		// unusable and has its button object hidden.
		if (thisdata.unlockwv <= Global.LevelUnlock) {
			lengqueTIme = thisdata.lengTime;
		} else {
			canuse = false;
			this.gameObject.SetActive (false);
		}

	}
	
	/// <summary>
	/// 点击监听
	/// </summary>
	public void OClick(){	
		// Every check must pass: cooled down, stock above zero, stage not over and game not
		// paused.
		if (canuse && checkCount() && !waveDonetit.StageOver && !pausedUI.ispaused ) {
			canuse = false;
			
			// The icon empties at once; doLengque refills it from 0 to 1 over the cooldown.
			ico.fillAmount = 0;
			Global.AddItemsCount(thisItem,-1,true);
			
			switch (thisItem)
			{
			case ItemsEnum.ItemsGodsFinger:
				NGUITools.PlaySound(Global.ADO_menuMagic);
				godsfinger tmpgo = ((GameObject)Instantiate (godfinger)).GetComponent<godsfinger>();
				Vector3 tmpv = new Vector3(30,BattleManager.battleNow.transform.position.y+15.5f,0);
				tmpgo.transform.position = tmpv;
				// This branch does not call doLengque. The spawned object gets this button and the
				// cooldown cut to whole seconds, so 2.8 becomes 2.
				tmpgo.init(this.gameObject,(int)lengqueTIme);
				break;
				
			case ItemsEnum.ItemsBugle:
				doBugle();
				doLengque();
				break;
				
			case ItemsEnum.ItemsArrowVolley:
				HeartOfAngel();
				doLengque();
				break;
				
			case ItemsEnum.ItemsSpartansouls:
				doSpartansouls();
				doLengque();
				break;
				
			case ItemsEnum.ItemsBoulder:
				doItemsBoulder();
				doLengque();
				break;
				
			default:
				break;
			}
			StartCoroutine("addtime");   //加时间
		}
	}

	private void doItemsBoulder(){
		GameObject t =(GameObject) Instantiate (boulder, new Vector3(-50,50,0), Quaternion.identity);
		t.transform.position =  new Vector3(BattleManager.startpos.transform.position.x,1000,100);
		t.transform.parent = BattleManager.chacterInbattlePare.transform;
		
		float ri = Random.Range (BattleManager.startpos.transform.parent.localPosition.x + 5, BattleManager.battleNow.EgatePos[0].x-5);
		float y = Random.Range (BattleManager.battleNow.EgateGo[0].x, BattleManager.battleNow.EgateGo[0].y);
		// z maps y linearly from the EgateGo[0] range onto 1.75 to 30: y at EgateGo[0].x gives
		// 1.75, y at EgateGo[0].y gives 28.25 + 1.75 = 30, and halfway gives about 15.9.
		float z = (y - BattleManager.battleNow.EgateGo [0].x) / (BattleManager.battleNow.EgateGo [0].y - BattleManager.battleNow.EgateGo [0].x) * (32.00f - 3.75f) + 1.75f;
		Vector3 vc = new Vector3 (t.transform.localPosition.x, y, z);
		t.transform.localPosition=vc;
	}

	/// <summary>
	/// 天使之心
	/// </summary>
	private void HeartOfAngel(){
		NGUITools.PlaySound (AudioSourceScript.Audiolib.HeartofangelSd);
		StartCoroutine ("arrow");
	}
	
	private IEnumerator arrow () {
		NGUITools.PlaySound (AudioSourceScript.Audiolib.arrowV);
		// Targets are colliders on layers 11 and 12 within 20 units of a fixed point.
		Collider[] suiji = Physics.OverlapSphere(new Vector3(25.73f,13.45f,11.8f),20, (1 << 11) | (1 << 12));
		// Counts aimed arrows per target instance ID.
		Dictionary<int,int> tobj = new Dictionary<int, int>();
		if (suiji.Length > 0) {
			// Ten random picks, repeats allowed. A target gets at most three aimed arrows carrying
			// attackValue; later picks of the same target fire an arrow with no target.
			for (int i = 0; i < 10; i++) {
				int pick = Random.Range (0, suiji.Length);
				// A null slot uses up a pick without firing or waiting.
				if(suiji[pick]!=null){
					GameObject gs = suiji[pick].gameObject;
					if(!tobj.ContainsKey(gs.GetInstanceID()))tobj[gs.GetInstanceID()]=0;
					if(tobj[gs.GetInstanceID()]>=3){
						GameObject arrow =(GameObject) Instantiate (heart, new Vector3 (7.24f, 40.0f, gs.transform.position.z), Quaternion.identity);
						arrowItemsScript ar = arrow.GetComponent<arrowItemsScript> ();
						ar.goattack ();
					}else{
						tobj[gs.GetInstanceID()]+=1;
						GameObject arrow =(GameObject) Instantiate (heart, new Vector3 (7.24f, 40.0f, gs.transform.position.z), Quaternion.identity);
						arrowItemsScript ar = arrow.GetComponent<arrowItemsScript> ();
						ar.goattack (gs,thisdata.attackValue);
					}
					
					yield return new WaitForSeconds (Random.Range (0.2f, 0.5f));
				}
			}
		} else {
			// With no colliders found, ten untargeted arrows fall at a fixed depth.
			for (int i = 0; i < 10; i++) {
				GameObject arrow =(GameObject) Instantiate (heart, new Vector3 (7.24f, 40.0f, 18f), Quaternion.identity);
				arrowItemsScript ar = arrow.GetComponent<arrowItemsScript> ();
				ar.goattack ();
				yield return new WaitForSeconds (Random.Range (0.2f, 0.5f));  
			}
		}
	}

	/// <summary>
	/// 动能风暴
	/// </summary>
	private void doSpartansouls(){
		NGUITools.PlaySound (AudioSourceScript.Audiolib.spartansoulsSd);
		CharacterBase[] ls = (CharacterBase[])FindObjectsOfType (typeof(CharacterBase));
		foreach (CharacterBase ch in ls) {
			// Only alive, non-Camp characters whose mylayer equals the layer-10 mask get the
			// effect, with stime cut to int.
			if(ch.mylayer == 1<<10 && ch.thisCharacater != Chacter.Camp && ch.checkisAlive()){
				ch.DoitmSpartanSouls(thisdata.attackValue,(int)thisdata.stime);
			}
		}
		GameObject t = (GameObject)Instantiate (souls);
		Vector3 tmpv1 = new Vector3(25,BattleManager.battleNow.transform.position.y+25,0);
		t.transform.position = tmpv1;
	}

	/// <summary>
	/// 狂想事物
	/// </summary>
	private void doBugle(){
		NGUITools.PlaySound (AudioSourceScript.Audiolib.haojiaoSd);
		CharacterBase[] ls = (CharacterBase[])FindObjectsOfType (typeof(CharacterBase));
		foreach (CharacterBase ch in ls) {
			if(ch.mylayer == 1<<10 && ch.thisCharacater != Chacter.Camp && ch.checkisAlive()){
				// Same filter as doSpartansouls, applying the flurry effect instead.
				ch.DoitmFlurry(thisdata.attackValue,(int)thisdata.stime);
			}
		}
		GameObject t = (GameObject)Instantiate (bulge);
		Vector3 tmpv1 = new Vector3(25,BattleManager.battleNow.transform.position.y+25,0);
		t.transform.position = tmpv1;
	}

	/// <summary>
	/// 道具 CD
	/// </summary>
	private void doLengque(){
		// Stock is re-read after the decrement in OClick and shown on the label.
		int cur = int.Parse (Global.GetItems10 (thisItem));
		cot.text=cur.ToString();
		// At zero stock no tween runs, so canuse stays false and the icon stays empty.
		if (cur>0) {
			// Fill goes from 0 to 1 over lengqueTIme, calling doalpha on each update and
			// lengquedone at the end to allow the next use.
			iTween.ValueTo(gameObject, iTween.Hash("from",0.0f,"to",1f,"time",lengqueTIme,"onupdate","doalpha","oncomplete","lengquedone"));
		}
	}

	private IEnumerator addtime()
	{
		switch (thisItem)
		{
		// God's finger waits the full cooldown; every other item waits 1 second.
		case ItemsEnum.ItemsGodsFinger:
			yield return new WaitForSeconds(lengqueTIme);
			// Example: TimeGiven 20 and timeKeeper 3 give 21, and timeKeeper then restarts at 0.
			Global.TimeGiven=Global.TimeGiven-Global.timeKeeper+4; //归还四秒及当前冷却时间
			Global.timeKeeper=0;
			break;
			
		case ItemsEnum.ItemsBugle:
			yield return new WaitForSeconds(1);
			Global.TimeGiven=Global.TimeGiven-Global.timeKeeper+6; //归还六秒及当前冷却时间
			Global.timeKeeper=0;
			break;
			
		case ItemsEnum.ItemsArrowVolley:
			yield return new WaitForSeconds(1);
			Global.TimeGiven=Global.TimeGiven-Global.timeKeeper+6; //归还六秒及当前冷却时间
			Global.timeKeeper=0;
			break;
			
		case ItemsEnum.ItemsSpartansouls:
			yield return new WaitForSeconds(1);
			Global.TimeGiven=Global.TimeGiven-Global.timeKeeper+6; //归还六秒及当前冷却时间
			Global.timeKeeper=0;
			break;
			
		case ItemsEnum.ItemsBoulder:
			yield return new WaitForSeconds(1);
			Global.TimeGiven=Global.TimeGiven-Global.timeKeeper+4; //归还四秒及当前冷却时间
			Global.timeKeeper=0;
			break;
		}
	}

	/// <summary>
	/// CD完成
	/// </summary>
	private void lengquedone(){
		canuse = true;
	}
	private void doalpha(float val){
		ico.fillAmount = val;
	}
	
	/// <summary>
	/// 检查数量，为0则禁用按钮
	/// </summary>
	private bool checkCount(){
		bool isb= false;
		// The text from GetItems10 is parsed as an int; a zero or negative stock disables the
		// button and empties the icon.
		if (int.Parse (Global.GetItems10 (thisItem)) > 0) {
			isb = true;
		} else {
			canuse = false;
			ico.fillAmount=0;
		}
		return isb;
	}

	void Update(){
		// Keys 1 to 5 each fire only the button whose item matches, and only with keyboard mode on
		// and the game not over.
		if (!Global.isGameOver && Global.iskeyBoard) {
			if(Input.GetKeyDown(KeyCode.Alpha1) && thisItem==ItemsEnum.ItemsGodsFinger ){
				OClick();
			}else if(Input.GetKeyDown(KeyCode.Alpha2) && thisItem==ItemsEnum.ItemsBugle){
				OClick();
			}else if(Input.GetKeyDown(KeyCode.Alpha3) && thisItem==ItemsEnum.ItemsArrowVolley){
				OClick();
			}else if(Input.GetKeyDown(KeyCode.Alpha4) && thisItem==ItemsEnum.ItemsSpartansouls){
				OClick();
			}else if(Input.GetKeyDown(KeyCode.Alpha5) && thisItem==ItemsEnum.ItemsBoulder){
				OClick();
			}
		}
	}
}
