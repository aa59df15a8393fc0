/*
 * Spawns a timed wave of enemies on levels 62 and up. Start splits the total time into Count
 * random gaps. dodelaytime then waits for Global.startFlag and delaytime before it starts doCreat.
 * doCreat waits out each gap in turn, spawns one enemy, and then starts itself again as a new
 * coroutine.
 */
using UnityEngine;
using System;
using System.Collections;

public class wavessetting : MonoBehaviour {
	public int Count;
	public float time;
	public float delaytime;
	public bool isLoop;
	public bool waittingStart=true;
	public Chacter chacters=Chacter.ENA;
	private BetterList<float> goTime = new BetterList<float>();
	public int fudu;
	public Vector2 ATK;
	public int DEF;
	public int HP=30;
	public float SPD = 2.5f;
	public float CRI=2f;
	public int loopCount;
	private int nowTFlag;
	// Use this for initialization
	void Start () {
		if(Global.LevelNow >=62)
		{
			getTimes(Count,time);
			StartCoroutine("dodelaytime");
		}
	}
	
	public IEnumerator dodelaytime()
	{
		if (waittingStart) {
			yield return new WaitForSeconds (0.2f);
		// While the game has not started, the coroutine restarts itself and checks every 0.2 s.
		if(Global.startFlag)
		{
		yield return new WaitForSeconds(delaytime);
		StartCoroutine("doCreat");
		}
		else{
			StartCoroutine("dodelaytime");
		}
		}
		else
		{
			yield return new WaitForSeconds(delaytime);
			StartCoroutine("doCreat");
		}
		
	}

	IEnumerator doCreat()
	{
		if(nowTFlag < goTime.size)
		{
		yield return new WaitForSeconds(goTime[nowTFlag]);

		// The gap is used up even when the checks below spawn nothing.
		nowTFlag += 1;
				float AttackValue =0;
				// If ATK.y is 0 the attack stays 0; otherwise it is a float roll between ATK.x and
				// ATK.y.
				if(ATK.y !=0)
					AttackValue =  UnityEngine.Random.Range(ATK.x ,ATK.y);
				
			if(BattleManager.battleNow.EgateObj.Count>0)
			{
				if(!waveDonetit.StageOver && BattleManager.battleNow.EgateObj[0]!=null)
				{
					// An enemy spawns only while this spawner lies left of the first gate.
					if(transform.position.x< BattleManager.battleNow.EgateObj[0].transform.position.x )
			{
				BattleManager.CreatEnEmy(chacters,AttackValue,DEF,HP,SPD,CRI,0);
			}
				}
			
			}
			StartCoroutine("doCreat");
		}
		else if(isLoop)
		{
			nowTFlag=0;
			loopCount +=1;
			// The same gaps replay on each loop; starting from 0, loopCount allows 5 passes in
			// all.
			if(loopCount <5)
			 StartCoroutine("doCreat");
		}
		else{
			StopCoroutine("doCreat");
		}
	}
	
	private void getTimes(int cnt,float t)
	{
		goTime.Clear();
		float all =0;
		BetterList<float> gos = new BetterList<float>();
		for(int i=0; i<cnt; i++)
		{
			// The integer Range gives a value in [0, fudu), so a fudu of 0 or 1 makes every weight
			// 0.
			float rad = UnityEngine.Random.Range(0,fudu);
			
			gos.Add(rad);
			all  += rad;
			
		}
		foreach(float go in gos)
		{
			float teg=0;
			// Each gap is its weighted share of t; for example, t of 10 with weights 1 and 3 gives
			// gaps of 2.5 and 7.5, and all-zero weights split t evenly.
			if(all >0)
				teg =  t*(go/all) ;
				else teg = t/cnt;
			
			goTime.Add( teg );
			
		}
	
	}
}
