/*
 * Drives a boss that starts 8 units left of the first enemy gate at height 41, roars once, then
 * loops forever on a randomly timed cycle. Each cycle roars again, does a fire attack, or does
 * nothing. The fire attack shakes the battle view, spawns a fire effect at the boss and drops a
 * fire-ground object. That object's x comes from a random target on the boss's ray, and it copies
 * the boss's ray direction, layer mask and attack value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ENBoss6 : MonoBehaviour {

	public CharacterBase chacterBase;
	public GameObject panleRock;
	BetterList<Vector2> creatPanlesPos = new BetterList<Vector2>();
	public GameObject fireEff;
	public GameObject fireGround;
	// Use this for initialization
	void Start () {
		transform.localPosition=new Vector3(BattleManager.battleNow.EgatePos[0].x-8.0f,41,transform.localPosition.z);
		StartCoroutine(fst());
	}
	/// <summary>
	/// Opening roar: 3 s after Start the state switches to start and sound 0 or 1 plays, since the
	/// int range excludes its max. After a further 2.1 s the attack loop begins.
	/// </summary>
	IEnumerator fst(){
		yield return new WaitForSeconds(3.0f);
		chacterBase._CharecterStates=CStates.start;
		NGUITools.PlaySound(AudioSourceScript.Audiolib.ENboss6Sd[Random.Range(0,2)]);
		yield return new WaitForSeconds(0.6f);
		yield return new WaitForSeconds(1.5f);
		StartCoroutine(ramhaojiao());
	}
	IEnumerator ramhaojiao(){
		// The int overload waits 4 to 7 whole seconds. The loop restarts itself below even when
		// the boss is dead or the stage is over; only the actions are skipped.
		yield return new WaitForSeconds(Random.Range(4,8));
		if(!chacterBase.isdeath&&!waveDonetit.StageOver){
			// roll is 2 to 9. A 2 (1 in 8) replays the roar, 3 to 8 (6 in 8) attacks, and 9 (1 in
			// 8) does nothing this cycle.
			int roll=Random.Range(2,10);
			if(roll<=2){
				chacterBase._CharecterStates=CStates.start;
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENboss6Sd[Random.Range(0,2)]);
				yield return new WaitForSeconds(0.6f);
				yield return new WaitForSeconds(1.5f);
			}else if(roll<=8){
				chacterBase._CharecterStates=CStates.Attack;
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENboss6Sd[2]);
				yield return new WaitForSeconds(1.3f);
				// Shakes the whole battle object by 0.8 on x and y for 4 s.
				iTween.ShakePosition(BattleManager.battleNow.gameObject,new Vector3(0.8f,0.8f,0),4);
				yield return new WaitForSeconds(0.2f);
				GameObject feff=(GameObject)Instantiate(fireEff,new Vector3(transform.position.x,transform.position.y,transform.position.z-0.38f),Quaternion.identity);
				yield return new WaitForSeconds(2.0f);
				float posx=0;
				posx=BattleManager.battleNow.Camp.transform.position.x+5;
				// Casts up to 30 units along the boss's ray on its target layers, and a random
				// hit's x plus 5 becomes the fire position, never less than camp x plus 5. With
				// the camp at 10 and a hit at 3, 8 is clamped to 15. With no hits the fire lands
				// at the first gate's x.
				RaycastHit[] hits=Physics.RaycastAll(transform.position,chacterBase.raytas,30,chacterBase.FindLayer);
				if(hits.Length>0){
					int randu=Random.Range(0,hits.Length);
					posx=hits[randu].collider.transform.position.x+5;
					if(posx<BattleManager.battleNow.Camp.transform.position.x+5){
						posx=BattleManager.battleNow.Camp.transform.position.x+5;
					}
				}else{
					posx=BattleManager.battleNow.EgatePos[0].x;
				}
				GameObject ground=(GameObject)Instantiate(fireGround,new Vector3(posx,transform.position.y,transform.position.z),Quaternion.identity);
				// After parenting, local y and z are forced to 39 and 1.8, so only the chosen x
				// carries over from the spawn position.
				ground.transform.parent=BattleManager.chacterInbattlePare.transform;
				ground.transform.transform.localPosition=new Vector3(ground.transform.transform.localPosition.x,39,1.8f);
				Boss6fireGround bsf=ground.GetComponent<Boss6fireGround>();
				bsf.raytas=chacterBase.raytas;
				bsf.layerMask=chacterBase.FindLayer;
				bsf.perattck=chacterBase.AttackValue;
			}
		}
		StartCoroutine(ramhaojiao());
	}
	public void crat(){
		creatPanlesPos.Clear();
		int numbers=Random.Range(3,6);
		for(int i=0;i<numbers;i++){
		}
	}

	IEnumerator doPanle(int x,int y){
		yield return new WaitForSeconds(Random.Range(0.0f,0.6f));

	}


}
