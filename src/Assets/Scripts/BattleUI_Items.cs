/*
 * Drives the battle's row of clickable unit items. Start builds the list of chosen characters and
 * their draw weights, then deals a character into every slot through getNewItems, which picks
 * characters with ranItems and passes over unit types whose Global counts are past their limits.
 * Update compares the battle timer with Global.TimeGiven: it slides two doors shut and grays the
 * items when time runs out, and reopens them otherwise. It also maps the A, S, D, J, K and L keys
 * onto the first six items. A repeating coroutine re-lays out the UITable when the screen size
 * changes and counts down keyBoard.winSec, which key presses reset to 20.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class BattleUI_Items : MonoBehaviour {
	public BattleUI_ClickerItem orgin;
	private UITable utable;
	/// <summary>
	/// Sum of every weight in gailv; ranItems draws in [0, gailvCount], so this total must be
	/// complete before the first draw.
	/// </summary>
	private float gailvCount=0;
	public  GameObject doorLeft;
	public  GameObject doorRight;
	public UILabel timesup;
	public AudioClip open;
	public AudioClip close;
	public ParticleSystem orginpr;
	public List<BattleUI_ClickerItem> clickItems=new List<BattleUI_ClickerItem>();
	/// <summary>
	/// One weight per entry of BattleManager.InbattleChacter, in the same order, so an index picked
	/// from gailv also indexes the character list.
	/// </summary>
	public List<float> gailv=new List<float>();

	private   int screenW; 
	private   int screenH;	
	public static Camera UIcamer;
	/// <summary>
	/// Assigned to the running instance in Start so other scripts can reach it statically.
	/// </summary>
	public static BattleUI_Items ts;
	// Use this for initialization
	void Start () {
		screenW=Screen.width;
		screenH=Screen.height;
		ts=this;
		// Seeds Unity's generator from the tick count so each battle deals a different sequence.
		UnityEngine.Random.seed= Environment.TickCount;
		timesup.alpha=0;
		isdoorOpen=true;
		utable=GetComponent<UITable>();
		// The shared static lists are emptied first so entries from an earlier battle do not carry
		// over.
		gailv.Clear();
		BattleManager.InbattleChacter.Clear();
		BattleUI_ClickerItem.needreset.Clear();
		// Requires clickItems to hold at least ITEM_COUNT entries; each slot is told its own index
		// through thisNo.
		for (int i=0;i<BattleManager.ITEM_COUNT;i++) {
			clickItems[i].gameObject.SetActive(true);
			clickItems[i].thisNo=i;
		}

		// Each name in Global.ChoosenArmy must match a Chacter member exactly, or Enum.Parse
		// throws.
		foreach (string chs in Global.ChoosenArmy) {
			BattleManager.InbattleChacter.Add((Chacter)Enum.Parse(typeof(Chacter),chs));
		}
		for (int i=0;i<BattleManager.InbattleChacter.Count;i++) {
			CharacterItem ci=new CharacterItem(BattleManager.InbattleChacter[i]);
			gailv.Add(ci.Gailv);		
		}
		
		// Summed after both lists are built and before getNewItems, which relies on the total.
		foreach (float gl in gailv) {
			gailvCount+=gl;	
		}	

		getNewItems(true);
		BattleManager.initBattle();

		StartCoroutine("Reposition");
		StartCoroutine("winCam");
	}
	/// <summary>
	/// Loops for the life of the component at 0.5 s steps: it re-lays out the table when the screen
	/// size differs from the last one seen, and it lowers keyBoard.winSec by one each step, 2 per
	/// second; from 20 it reaches -1 after 21 steps, about 10.5 s.
	/// </summary>
	private IEnumerator winCam(){
		while (true) {
			if (screenH!=Screen.height||screenW!=Screen.width) {
				utable.Reposition();
				screenW=Screen.width;
				screenH=Screen.height;
			}
			keyBoard.winSec-=1;
			yield return new WaitForSeconds(.5f);
		}
	
	}
	/// <summary>
	/// Waits 0.02 s before a single layout pass, so the table arranges the items after Start has
	/// activated and filled them.
	/// </summary>
	private IEnumerator Reposition(){
		yield return new WaitForSeconds(0.02f);
		utable.Reposition();	
	}
	/// <summary>
	/// With needreset empty every slot is dealt again; otherwise only the slot indices it lists
	/// are. isstart is passed straight through to setChacter.
	/// </summary>
	public void getNewItems(bool isstart=false){

		if (BattleUI_ClickerItem.needreset.size==0) {
			for (int i=0;i<BattleManager.ITEM_COUNT;i++) {
				// A capped draw runs i-- and repeats the same slot with a new draw. For example,
				// Warlock is refused while Global.WarlockCount is 10 or more. The limits, tested
				// with >, are 9 for Warlock, 14 for FeudalKnights, RoyalGuards and Wizards, 10 for
				// RoyalKnights, and 13 for Pikemen and EagleWarrior.
				int ranInd= ranItems();
				if (BattleManager.InbattleChacter[ranInd]==Chacter.Warlock) {
					if (Global.WarlockCount>9) {
						i--;
						continue;
					}						
				}
				if (BattleManager.InbattleChacter[ranInd]==Chacter.FeudalKnights) {
					if (Global.FeudalKnightsCount>14) {
						i--;
						continue;
					}						
				}
				if (BattleManager.InbattleChacter[ranInd]==Chacter.RoyalGuards) {
					if (Global.RoyalGuardsCount>14) {
						i--;
						continue;
					}						
				}
				
				if (BattleManager.InbattleChacter[ranInd]==Chacter.Wizards) {
					if (Global.WizardsCount>14) {
						i--;
						continue;
					}						
				}
				
				if (BattleManager.InbattleChacter[ranInd]==Chacter.RoyalKnights) {
					if (Global.RoyalKnightsCount>10) {
						i--;
						continue;
					}						
				}
				if (BattleManager.InbattleChacter[ranInd]==Chacter.Pikemen) {
					if (Global.PikemenCount>13) {
						i--;
						continue;
					}						
				}
				if (BattleManager.InbattleChacter[ranInd]==Chacter.EagleWarrior) {
					if (Global.EagleWarriorCount>13) {
						i--;
						continue;
					}						
				}												
				clickItems[i].setChacter(BattleManager.InbattleChacter[ranInd],isstart);

			}
		}else {
			foreach (int i in  BattleUI_ClickerItem.needreset) {
				// In this branch a capped draw is replaced by exactly one further draw, and that
				// draw goes into the slot without the limits being checked again.
				int ranInd=ranItems();
				if (BattleManager.InbattleChacter[ranInd]==Chacter.Warlock) {
					if (Global.WarlockCount>9) {
						ranInd=ranItems();
						clickItems[i].setChacter(BattleManager.InbattleChacter[ranInd],isstart);
						continue;
					}						
				}
				if (BattleManager.InbattleChacter[ranInd]==Chacter.FeudalKnights) {
					if (Global.FeudalKnightsCount>14) {
						ranInd=ranItems();
						clickItems[i].setChacter(BattleManager.InbattleChacter[ranInd],isstart);
						continue;
					}						
				}
				if (BattleManager.InbattleChacter[ranInd]==Chacter.RoyalGuards) {
					if (Global.RoyalGuardsCount>14) {
						ranInd=ranItems();
						clickItems[i].setChacter(BattleManager.InbattleChacter[ranInd],isstart);
						continue;
					}						
				}
				
				if (BattleManager.InbattleChacter[ranInd]==Chacter.Wizards) {
					if (Global.WizardsCount>14) {
						ranInd=ranItems();
						clickItems[i].setChacter(BattleManager.InbattleChacter[ranInd],isstart);
						continue;
					}						
				}
				
				if (BattleManager.InbattleChacter[ranInd]==Chacter.RoyalKnights) {
					if (Global.RoyalKnightsCount>10) {
						ranInd=ranItems();
						clickItems[i].setChacter(BattleManager.InbattleChacter[ranInd],isstart);
						continue;
					}						
				}
				if (BattleManager.InbattleChacter[ranInd]==Chacter.Pikemen) {
					if (Global.PikemenCount>13) {
						ranInd=ranItems();
						clickItems[i].setChacter(BattleManager.InbattleChacter[ranInd],isstart);
						continue;
					}						
				}
				if (BattleManager.InbattleChacter[ranInd]==Chacter.EagleWarrior) {
					if (Global.EagleWarriorCount>13) {
						ranInd=ranItems();
						clickItems[i].setChacter(BattleManager.InbattleChacter[ranInd],isstart);
						continue;
					}						
				}													
				clickItems[i].setChacter(BattleManager.InbattleChacter[ranInd],isstart);
			
			}		
		}

	}
	/// <summary>
	/// Weighted pick: draws a float in [0, gailvCount], walks the running sum of gailv and returns
	/// the first index whose total reaches the draw. With weights 2, 1, 1 (total 4), a draw of 2.5
	/// passes 2, stops at 3 and returns index 1.
	/// </summary>
	public  int   ranItems(){
 	float  gailvc=0;
	float ra=UnityEngine.Random.Range(0f,gailvCount);
	for (int i=0;i<gailv.Count;i++) {
		gailvc+=gailv[i];
		if (ra<=gailvc) {
			return i;
			}
		}
		return     UnityEngine.Random.Range(0,(int)gailvCount);
	}
	public  void setlizi(){
		for (int i=0;i<BattleManager.ITEM_COUNT;i++) {
			clickItems[i].lizi();		
		}	
	}
	/// <summary>
	/// Spawns a copy of orginpr off screen and reparents it to this object's grandparent at local y
	/// -305. It tweens the copy up to -142 over Global.lockTime, stops its emission, then destroys
	/// it one second later so live particles can fade.
	/// </summary>
	public IEnumerator liziUp(){
		GameObject lizigo= (GameObject) Instantiate(orginpr.gameObject, new Vector3(-2000f,-1000f,0), Quaternion.identity);
		lizigo.transform.parent= transform.parent.parent;
		lizigo.transform.localPosition=new Vector3(0f,-305,0f);
		lizigo.transform.localScale=Vector3.one;
		LeanTween.moveLocalY(lizigo,-142,Global.lockTime);
		yield return new WaitForSeconds(Global.lockTime);
		lizigo.GetComponent<ParticleSystem>().Stop();
		Destroy(lizigo,1);
	}
	/// <summary>
	/// Grays every slot when resetItems is null, or only the listed indices otherwise; door true
	/// skips golengque, so the timer closing grays items without starting golengque.
	/// </summary>
	public  void setGrayAll(bool door=false,BetterList<int> resetItems=null){
		if (resetItems==null) {
			for (int i=0;i<BattleManager.ITEM_COUNT;i++) {	
				clickItems[i].setGary();
				if (!door) {
					clickItems[i].golengque();
				}		
			}			
		}else {
			foreach (int i in resetItems) {
				clickItems[i].setGary();
				if (!door) {
					clickItems[i].golengque();
				}		
			}		
		
		}

	}
	/// <summary>
	/// Items with isLengque set keep their current look.
	/// </summary>
	public  void setNormalAll(){
		for (int i=0;i<BattleManager.ITEM_COUNT;i++) {
			if (!clickItems[i].isLengque) {
				clickItems[i].setNormal();	
			}
		}	
	}
	// Update is called once per frame
	void Update () {
		// Door changes fire once per transition, guarded by the static isdoorOpen, not every
		// frame. While the game runs, time at or past Global.TimeGiven closes and grays; otherwise
		// the doors open and the items are restored. After game over the doors only close.
		if (!Global.isGameOver) {
			if (Global.TimeGiven<=Global.timeKeeper) {
				if (isdoorOpen) {
					closeDoor();
					setGrayAll(true);
				}
			}else {
				if (!isdoorOpen) {
					openDoor();
					setNormalAll();
				}
			}
		}else {
			if (isdoorOpen) {
				closeDoor();
			}		
		
		}
		// Fixed key-to-slot mapping that needs at least six clickItems.
		if (Global.iskeyBoard) {
			if (Input.GetKeyDown(KeyCode.A)) {
				clickItems[0].OnPress(true);
			}
			if (Input.GetKeyDown(KeyCode.S)) {
				clickItems[1].OnPress(true);
			}
			if (Input.GetKeyDown(KeyCode.D)) {
				clickItems[2].OnPress(true);
			}
			if (Input.GetKeyDown(KeyCode.J)) {
				clickItems[3].OnPress(true);
			}
			if (Input.GetKeyDown(KeyCode.K)) {
				clickItems[4].OnPress(true);
			}
			if (Input.GetKeyDown(KeyCode.L)) {
				clickItems[5].OnPress(true);
			}

			// Only keyboard presses reset the hint timer; a press while a mouse button is held or
			// a touch is active does not.
			if (Input.anyKeyDown&&!Input.GetMouseButton(0)&&!Input.GetMouseButton(1)&&!Input.GetMouseButton(2)&&Input.touchCount==0) {
				keyBoard.winSec=20;
			}
		}
	}	

	/// <summary>
	/// Static, so it outlives this instance and is shared; Start sets it back to true.
	/// </summary>
	public static bool isdoorOpen=true;
	private void closeDoor(){
		
		if (Global.startFlag) {
			NGUITools.PlaySound(close);
		}
		isdoorOpen=false;
		// Running door tweens are cancelled first so an unfinished opening tween cannot pull
		// against the close.
		LeanTween.cancel(doorLeft);
		LeanTween.cancel(doorRight);
		LeanTween.moveLocalX(doorLeft,0,.8f).setEase(LeanTweenType.easeInOutElastic);
		// Only the right door reports completion; closeDoorCom then brings in the timesup label.
		LeanTween.moveLocalX(doorRight,0,.8f).setEase(LeanTweenType.easeInOutElastic).setOnComplete(closeDoorCom);

	
	}
	private void closeDoorCom(){
		// Label fades in over 0.5 s and springs from scale 0.8 to 1 over 1.5 s with overshoot.
		TweenAlpha.Begin(timesup.gameObject,.5f,1);
		timesup.gameObject.transform.localScale=  new Vector3(.8f,.8f,1);
		LeanTween.cancel(timesup.gameObject);
		LeanTween.scale(timesup.gameObject ,new Vector3(1,1,1),1.5f).setEase(LeanTweenType.easeOutBack);
	
	}
	private void openDoor(){
		if (Global.startFlag) {
			NGUITools.PlaySound(open);
		}
		
		// Scale is reset to 1 before tweening to 1.5 while alpha drops to 0 in 0.3 s, so the label
		// grows as it vanishes.
		timesup.gameObject.transform.localScale=  Vector3.one;
		isdoorOpen=true;
		TweenAlpha.Begin(timesup.gameObject,.3f,0);
		LeanTween.scale(timesup.gameObject ,new Vector3(1.5f,1.5f,1),.3f).setEase(LeanTweenType.easeInBack);
		
		LeanTween.cancel(doorLeft);
		LeanTween.cancel(doorRight);
		// Doors slide apart to local x -888 and 888 in 0.5 s.
		LeanTween.moveLocalX(doorLeft,-888,.5f).setEase(LeanTweenType.easeInBack);
		LeanTween.moveLocalX(doorRight,888,.5f).setEase(LeanTweenType.easeInBack);
	}
}
