/*
 * Flies an arrow to a target point in 0.78 s with a cubic ease-in. On arrival it damages the
 * target if one was given, stops its particle trails and removes itself half a second later.
 */
using UnityEngine;
using System.Collections;

public class arrowItemsScript : MonoBehaviour {
	public ParticleSystem pr;
	public ParticleSystem pr1;
	public ParticleSystem pr2;
	GameObject ds;
	float atk;
	public void goattack(GameObject target,float atd){
		atk=atd;
		ds=target;
		Vector3 StackPos=transform.position;
		Vector3 targetPos=target.transform.position;
		// Tilt is z = -(90 - angle between left and the direction): a target straight below gives
		// 0 and one straight left gives -90; Vector3.Angle is unsigned, so points above and below
		// mirror each other.
		transform.rotation=Quaternion.Euler(new Vector3(0,0,0f-(90f-Vector3.Angle(Vector3.left,targetPos-StackPos))));
		LeanTween.move(gameObject,target.transform.position,.78f).setEase(LeanTweenType.easeInCubic).setOnComplete(comd);
	}
	/// <summary>
	/// This overload has no target: it aims at a random point in the same field range as the other
	/// battle effects and copies that point's depth into its own z; ds stays null, so arrival deals
	/// no damage.
	/// </summary>
	public void goattack(){
		transform.parent= BattleManager.chacterInbattlePare.transform;
		float x=UnityEngine.Random.Range(BattleManager.startpos.transform.parent.localPosition.x+5,BattleManager.battleNow.EgatePos[0].x-5);
		float h=UnityEngine.Random.Range(BattleManager.battleNow.EgateGo[0].x,BattleManager.battleNow.EgateGo[0].y);
		float z=(h-BattleManager.battleNow.EgateGo[0].x)/(BattleManager.battleNow.EgateGo[0].y-BattleManager.battleNow.EgateGo[0].x)*(30f-1.75f)+1.75f;
		transform.localPosition=new Vector3(transform.localPosition.x,transform.localPosition.y,z);
		Vector3 StackPos=transform.localPosition;
		Vector3 targetPos=new Vector3(x,h,z);

		transform.rotation=Quaternion.Euler(new Vector3(0,0,0f-(90f-Vector3.Angle(Vector3.left,targetPos-StackPos))));
		LeanTween.moveLocal(gameObject,targetPos,.78f).setEase(LeanTweenType.easeInCubic).setOnComplete(comd);
	}
	IEnumerator arrowd(){
		yield return new WaitForSeconds(.01f);
		pr1.Stop();
	}
	private void comd(){
		StartCoroutine("arrowd");
		transform.parent= BattleManager.chacterInbattlePare.transform;
		if (ds!=null) {
			CharacterBase target=	ds.GetComponent<CharacterBase>();
			if (target.HPValue>0) {
				// Damage is credited to Camp.
				target.beAttack(atk,0,Chacter.Camp);
			}
		}
		pr.Stop(false);
		pr2.Stop();
		Destroy(gameObject,.5f);	
	}
}
