/*
 * Makes a boss throw rocks onto empty slots of the battle item bar. Every 3 or 4 seconds, while
 * the boss lives and the stage is running, ramhaojiao has a 7-in-10 chance to set the start state,
 * play the cue sounds and call crat. crat picks up to three distinct empty slots. For each one,
 * doPanle launches a world rock upward from the boss, replaces it with a UI copy that flies to the
 * slot, and then marks the slot with setRockPanle.
 */
using UnityEngine;
using System.Collections;

public class END : MonoBehaviour {
	public CharacterBase chacterBase;
	public GameObject panleRock;
	public UISprite panleRockUI;
	BattleUI_Items batItems;
	BetterList<int> creatPanlesPos = new BetterList<int> ();

	void Start ()
	{
		batItems = BattleUI_Items.ts;
		StartCoroutine (ramhaojiao());
	}
	public void crat()
	{
		creatPanlesPos.Clear ();
		// Integer Random.Range excludes its maximum, so one to three rocks are attempted.
		int numbers = Random.Range (1, 4);
		BetterList<int> numbersFinal = new BetterList<int>();
		for(int i=0;i<numbers;i++)
		{
			int postrat = -1;
			// Each pass recounts the filled slots and gives up with -2 once all are filled. A
			// newly drawn empty slot is taken and a filled one is redrawn. Drawing a slot already
			// taken ends the search with no rock, so fewer rocks than attempted may fly.
			do
			{
				int nonenumbers = 0;
				foreach(BattleUI_ClickerItem item in batItems.clickItems)
				{
					if(item.ItemsTye!=BaseItemsType.None)nonenumbers++;
				}
				if(nonenumbers>=BattleManager.ITEM_COUNT){postrat=-2;break;}
				int number = Random.Range (0, BattleManager.ITEM_COUNT);
				if(batItems.clickItems[number].ItemsTye==BaseItemsType.None)
				{
					if(!numbersFinal.Contains(number))
					{postrat=number;numbersFinal.Add(postrat);}
					else{break;}
				}

			}while(postrat==-1);
			if(postrat>=0)StartCoroutine(doPanle(postrat));

		}
	}
	IEnumerator doPanle(int x)
	{
		// A random 0 to 0.6 s delay staggers rocks launched by the same call.
		yield return new WaitForSeconds(Random.Range(0f,0.6f));
		GameObject rokgameobject = (GameObject)Instantiate (panleRock);
		Vector3 ss = transform.position;
		rokgameobject.transform.position=new Vector3(ss.x-4f,ss.y+2.5f,0);
		rokgameobject.transform.localScale = new Vector3 (0.4f, 0.4f,1);
		LeanTween.rotateAround (rokgameobject, Vector3.forward, Random.Range (1000, 3000), 2f);
		LeanTween.moveY (rokgameobject, ss.y + 10f, 0.6f).setEase (LeanTweenType.easeOutBack);
		yield return new WaitForSeconds(0.7f);

		Destroy (rokgameobject);
		GameObject rokPanleui = Instantiate(panleRockUI.gameObject) as GameObject;
		rokPanleui.transform.parent = Global.PazzleCam.transform.parent;
		rokPanleui.GetComponent<UISprite>().depth=10;
		// The rock's last world position is mapped through the battle camera to screen space and
		// back through the puzzle camera, so the UI copy starts where the rock was shown.
		ss = BattleManager.battleCam.WorldToScreenPoint(rokgameobject.transform.position);
		ss = Global.PazzleCam.ScreenToWorldPoint(ss);
		rokPanleui.transform.position = ss;
		rokPanleui.transform.localScale = new Vector3 (0.3f, 0.3f, 1);
		LeanTween.rotateAround (rokPanleui, Vector3.forward, Random.Range (1000, 3000), 2f);
		Vector3 endPos = batItems.clickItems [x].transform.position;
		LeanTween.move (rokPanleui, endPos, 0.5f).setEase (LeanTweenType.easeInOutCirc);
		LeanTween.scale (rokPanleui, Vector3.one, 0.5f);
		yield return new WaitForSeconds(0.5f);

		Destroy (rokPanleui, 0.1f);
		batItems.clickItems [x].setRockPanle (panleRockUI);
		NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss2Sd [1]);
	}

	IEnumerator ramhaojiao()
	{
		// Waits 3 or 4 whole seconds. The routine restarts itself at the end, so the check repeats
		// for the component's whole life.
		yield return new WaitForSeconds(Random.Range(3,5));
		if(!chacterBase.isdeath && Random.Range(0,10)<=6 && !waveDonetit.StageOver)
		{
				chacterBase._CharecterStates = CStates.start;
			yield return new WaitForSeconds(0.6f);
			NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss2Sd [0]);
			yield return new WaitForSeconds(0.5f);			
			crat();
			yield return new WaitForSeconds(0.2f);
			NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss2Sd [2]);
			yield return new WaitForSeconds(0.2f);
			NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss2Sd [2]);
			yield return new WaitForSeconds(0.2f);
			NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss2Sd [2]);
			yield return new WaitForSeconds(1.5f);

		}
		StartCoroutine (ramhaojiao());


	}

}
