/*
 * Flies a bomb to a target point and explodes it there, damaging characters in range. doAttack
 * stores the target and starts the tweens. The X and Z tweens carry the bomb sideways while the Y
 * tween rises and then, through goY or goYL, falls back to the stored target. The Z tween's
 * completion calls doboom, which spawns a ground effect, damages colliders within radius 6, shakes
 * the battle view and deactivates the object two seconds later.
 */
using UnityEngine;
using System.Collections;

public class boomboom : MonoBehaviour {
	public GameObject boom ;
	public ParticleSystem yan ;
	public tk2dSprite boomIco ;
	private Vector3 tat ;
	public GameObject groundBoom ;
	public AudioClip[] boomSD ;
	public AudioClip[] boomFall ;
	CharacterBase targtAttack;
	bool S = true ;
	bool isLocalTat ;
	void Start () {
		// Spins the bomb sprite one full turn each second, looping.
		LeanTween.rotateAround (boom, Vector3.forward, 360, 1f).setLoopClamp ();
	}
	public void doAttack(Vector3 targetVe3 ,bool attackS = true , bool isLocal = false){
		yan.Play (true);
		boomIco.gameObject.SetActive(true);
		S = attackS ;
		 tat = targetVe3 ;
		isLocalTat = isLocal ;
		// In local mode the target is in the battle parent's space, so the bomb is reparented
		// there first. The Y arc rises to 6 above the target in 0.5 s and falls for 0.5 s, so it
		// lands as the 1 s Z tween ends.
		if(isLocal){
			this.transform.parent = BattleManager.chacterInbattlePare.transform ;
			LeanTween.moveLocalX(this.gameObject , targetVe3.x , 1 ) ;
			LeanTween.moveLocalZ(this.gameObject , targetVe3.z , 1 ).setOnComplete(doboom);
			LeanTween.moveLocalY(this.gameObject , targetVe3.y + 6 , 0.5f).setOnComplete(goYL).setEase(LeanTweenType.easeInOutCirc);
		}else{
			LeanTween.moveX(this.gameObject , targetVe3.x , 0.8f ) ;
			LeanTween.moveZ(this.gameObject , targetVe3.z , 1 ).setOnComplete(doboom);
			LeanTween.moveY(this.gameObject , Random.Range(targetVe3.y * 1.4f , targetVe3.y * 1.8f) , 0.5f).setOnComplete(goY).setEase(LeanTweenType.easeInOutCirc);
		}
		// Integer Random.Range excludes its upper bound, so indices 0 to 2 are drawn and boomFall
		// needs at least three clips.
		int sdnum = Random.Range(0 , 3);
		NGUITools.PlaySound (boomFall[sdnum]);
	 
	}

	void goYL(){
		LeanTween.moveLocalY (this.gameObject, tat.y, 0.5f).setEase (LeanTweenType.easeInOutCirc);
	}

	void goY(){
		LeanTween.moveY (this.gameObject, tat.y, 0.5f).setEase (LeanTweenType.easeInOutCirc);
	}

	void doboom(){
		this.transform.parent = BattleManager.chacterInbattlePare.transform ;
		yan.Stop (true);
		boomIco.gameObject.SetActive(false);
		GameObject go = CFX_SpawnSystem.GetNextObject(Global.cardboomGround, true);
		go.transform.position =  new Vector3(this.transform.position.x, this.transform.position.y , this.transform.position.z - 5);
		go.transform.parent = BattleManager.chacterInbattlePare.transform ;
		go.GetComponent<ParticleSystem> ().Play (true);



		float maxATK = Global.Card_BoomAttack ;
		if(isLocalTat){
			// OverlapSphere works in world space, so a local target is converted before the damage
			// query.
			tat = BattleManager.chacterInbattlePare.transform.TransformPoint(tat) ;
		}

		if(S){
					// Queries layers 10 and 12 and skips characters whose thisCharacater is
					// Chacter.Camp. No damage is dealt when Global.Card_BoomAttack is zero or
					// less.
					Collider[] cc = Physics.OverlapSphere (tat , 6, (1 << 10) | (1 << 12));
					foreach (Collider cl in cc) {
						targtAttack = cl.gameObject.GetComponent<CharacterBase> ();
						if (targtAttack != null && maxATK > 0 && targtAttack.thisCharacater != Chacter.Camp) {
							targtAttack.beAttack (maxATK, 0, Chacter.Card_Boom);
						}
					}
				}else{
					// The other side queries layers 11 and 12 and has no camp exclusion.
					Collider[] cc = Physics.OverlapSphere (tat , 6, (1 << 11) | (1 << 12));
					foreach (Collider cl in cc) {
						targtAttack = cl.gameObject.GetComponent<CharacterBase> ();
						if (targtAttack != null && maxATK > 0) {
							targtAttack.beAttack (maxATK, 0, Chacter.Card_Boom);
						}
					}
				}





		iTween.ShakePosition(BattleManager.battleNow.gameObject , new Vector3(0.8f,0.8f,0) , 0.8f)  ;
		// Draws index 0 or 1, so boomSD needs at least two clips.
		int SDNUM = Random.Range(0 , 2);
		NGUITools.PlaySound (boomSD[SDNUM],0.6f);
		StartCoroutine (setfalse());
	}
	/// <summary>
	/// Deactivates the bomb rather than destroying it.
	/// </summary>
	IEnumerator setfalse(){
		yield return new WaitForSeconds(2f);
		this.gameObject.SetActive(false);
	}
}
