/*
 * Flies a UI projectile in an arc to a battlefield unit, then spawns an effect at the unit that
 * slides 6 units sideways. If the unit is still alive, a fresh copy of its character prefab is
 * created where the effect stops. gothere must run first, because it stores the target that doboom
 * and creat read.
 */
using UnityEngine;

public class Card_Backupstart : MonoBehaviour {
	Vector3 tat;
	public GameObject tgt;
	private float duration;
	public  GameObject Card_BackuEnd0;
	public  GameObject Card_BackuEnd1;
	CharacterBase targtAttack;
	public void gothere(GameObject gobj){
		duration=Random.Range(.4f,1.2f);
		tgt=gobj;
		// The unit's world position goes through the battle camera to screen space and back out
		// through BattleUI_Items.UIcamer, so the projectile tweens in UI space over the unit.
		Vector3 wp=BattleManager.battleCam.WorldToScreenPoint(gobj.transform.position);
		wp=BattleUI_Items.UIcamer.ScreenToWorldPoint(wp);
		
		tat=wp;
		LeanTween.moveX(gameObject,wp.x,duration).setOnComplete(doboom);
		// x runs for the whole duration and finishes in doboom; y rises to 1.4 to 1.8 times the
		// target y during the first half, and goY brings it down during the second half, giving
		// the arc.
		LeanTween.moveY(gameObject,Random.Range(wp.y*1.4f,wp.y*1.8f),duration*.5f).setOnComplete(goY).setEase(LeanTweenType.easeInOutCirc);
	}
	private  void goY(){
		LeanTween.moveY(gameObject,tat.y,duration*.5f).setEase(LeanTweenType.easeInOutCirc);
	}
	GameObject pr;
	private  void doboom(){
		// Recomputed because the unit may have moved during the flight.
		Vector3 wp=BattleManager.battleCam.WorldToScreenPoint(tgt.transform.position);
		wp=BattleUI_Items.UIcamer.ScreenToWorldPoint(wp);
		transform.position=new Vector3(wp.x,wp.y,0);
		tarcha=tgt.GetComponent<CharacterBase>();
		pr=null;
		// Team A or B gets the first effect drifting 6 to the left; any other team gets the
		// second, drifting 6 to the right.
		if (tarcha.thisTeam==TeamEnum.A || tarcha.thisTeam==TeamEnum.B) {
			pr=(GameObject)Instantiate(Card_BackuEnd0,tgt.transform.position,Quaternion.identity);
			pr.transform.parent= BattleManager.chacterInbattlePare.transform;
			float du=UnityEngine.Random.Range(.5f,.8f);
			LeanTween.moveLocalX(pr,pr.transform.localPosition.x-6,du).setOnComplete(creat);
			LeanTween.moveLocalY(pr,pr.transform.localPosition.y+UnityEngine.Random.Range(-.2f,.2f),du);		
		}else {
			pr=(GameObject)Instantiate(Card_BackuEnd1,tgt.transform.position,Quaternion.identity);
			pr.transform.parent= BattleManager.chacterInbattlePare.transform;
			float du=UnityEngine.Random.Range(.5f,.8f);
			LeanTween.moveLocalX(pr,pr.transform.localPosition.x+6,du).setOnComplete(creat);
			LeanTween.moveLocalY(pr,pr.transform.localPosition.y+UnityEngine.Random.Range(-.2f,.2f),du);		
		}
		Destroy(pr,3);
		Destroy(gameObject,3);
	}
	CharacterBase tarcha;
	private void creat(){
		// Skipped if the unit died while the effect was sliding.
		if (tarcha!=null&&tarcha.HPValue>0f) {	
			GameObject enemyObj=(GameObject)Instantiate(BattleManager.AllChacters[tarcha.thisCharacater.ToString()],pr.transform.position,Quaternion.identity);	
			enemyObj.transform.parent=BattleManager.chacterInbattlePare.transform;
			AudioSourceScript.Audiolib.playOutSounds(tarcha.thisCharacater,0);
		}
	}

}
