/*
 * Plays a one-shot strike across the field. A black backdrop fades in over one second, then 15
 * lightning hits land at random spots with random gaps of 0.05 to 0.3 s. The backdrop then fades
 * out, the cloud particles stop, and the object destroys itself three seconds later.
 */
using UnityEngine;
using System.Collections;

public class Card_ArmageddonScript : MonoBehaviour {
	public ParticleSystem wucloud;
	public tk2dSprite bg;
	public ParticleSystem lightdian;
	// Use this for initialization
	void Start () {
		bg.color= new Color32(0,0,0,0);
		LeanTween.value(bg.gameObject,bgAlpha,0f,1,1f);
		StartCoroutine("step1");
		NGUITools.PlaySound(AudioSourceScript.Audiolib.Card_ArmageddonSdthu);
	}
	private IEnumerator step1(){
		yield return new WaitForSeconds(1f);
		for (int i=0;i<15;i++) {
			doLight();
			yield return new WaitForSeconds(UnityEngine.Random.Range(.05f,.3f));
		}
		LeanTween.value(bg.gameObject,bgAlpha,1f,0f,1f);
		yield return new WaitForSeconds(1f);
		wucloud.Stop(true);
		Destroy(gameObject,3);
	}
	private void bgAlpha(float t){
		bg.color=new Color(0,0,0,t);	
	}
	private void doLight(){
		GameObject obj=Instantiate(lightdian.gameObject);
		obj.SetActive(true);
		obj.transform.parent= BattleManager.chacterInbattlePare.transform;
		// x falls between 5 units past the start position's parent and 5 units short of the first
		// enemy gate; h falls within the EgateGo[0] height range.
		float x=UnityEngine.Random.Range(BattleManager.startpos.transform.parent.localPosition.x+5,BattleManager.battleNow.EgatePos[0].x-5);
		float h=UnityEngine.Random.Range(BattleManager.battleNow.EgateGo[0].x,BattleManager.battleNow.EgateGo[0].y);
		// Depth maps height linearly onto 1.75 to 30: with EgateGo[0] = (0, 10) and h = 5, z = 0.5
		// × 28.25 + 1.75 = 15.875.
		float z=(h-BattleManager.battleNow.EgateGo[0].x)/(BattleManager.battleNow.EgateGo[0].y-BattleManager.battleNow.EgateGo[0].x)*(30f-1.75f)+1.75f;
		obj.transform.localPosition=new Vector3(x,h,z);
		// Every collider within 5 units on layers 10 and 11 is checked; damage of current HP plus
		// 5 is lethal to any living unit other than Camp, EGate or a type whose name contains
		// "boss".
		Collider[] colls = Physics.OverlapSphere(obj.transform.position, 5, (1<<10)|(1<<11));
		foreach (Collider cl in colls) {
		    CharacterBase chc = cl.GetComponent<CharacterBase>();
			if (chc.thisCharacater!=Chacter.Camp&&chc.HPValue>0&&chc.thisCharacater!=Chacter.EGate&&chc.thisCharacater.ToString().IndexOf("boss")==-1) {
				chc.beAttack(chc.HPValue+5f,0,Chacter.Card_Armageddon);

			}
		}
		NGUITools.PlaySound(AudioSourceScript.Audiolib.Card_ArmageddonSdLgiht);
		iTween.ShakePosition(BattleManager.battleNow.gameObject,new Vector3(.8f,.8f,0),.8f);
		Destroy(obj,3);
	}
}
