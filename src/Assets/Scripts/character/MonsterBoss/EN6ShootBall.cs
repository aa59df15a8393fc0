/*
 * Flies a freezing projectile along a curved three-point iTween path to a target, then freezes
 * that target. init must be called after spawning. When the move finishes, stepdone drops a pooled
 * ice block over the target, waits 0.2 s, freezes the target for 6 and destroys the projectile.
 */
using UnityEngine;
using System.Collections;

public class EN6ShootBall : MonoBehaviour {
	public GameObject iceblock;
	public AudioClip shoot;
	public AudioClip[] freeze;
	CharacterBase target;
	GameObject ori;
	BetterList<Vector3> aapath= new BetterList<Vector3> ();
	float x,z,hit;
	// Use this for initialization
	void Start () {
	   
	}

	public void init(CharacterBase tat,float hitblood,bool isright,GameObject oriobj)
	{
		target=tat;
		aapath.Clear ();
		hit = hitblood;
		ori = oriobj;
		aapath.Add (this.transform.position);
		// The midpoint bows out from the straight line. isright gives an x offset of -3 to -1,
		// otherwise 1 to 3. z moves 1 to 3 units further from the target (positive when the ball
		// starts at larger z), and the height rises by 5 to 10.
		if(isright)
			x = Random.Range(-3f,-1f);
		else
			x = Random.Range(1f,3f);

		if(this.transform.position.z>tat.transform.position.z)
		{
			z = Random.Range(1f,3f);
		}else
		{		
			z = Random.Range(-3f,-1f);
		}
		aapath.Add (new Vector3 (this.transform.position.x + x, this.transform.position.y + Random.Range (5f, 10f), this.transform.position.z + z));
		// The end point is the target's position at this moment, so the shot does not follow a
		// target that moves during the 0.25 to 1 s flight.
		aapath.Add (new Vector3(tat.transform.position.x ,tat.transform.position.y,tat.transform.position.z));

		iTween.MoveTo(this.gameObject,iTween.Hash("path",aapath.ToArray(),"time",Random.Range(0.25f,1f),"orienttopath",true,"looktime",0.1f,"easetype",iTween.EaseType.easeInOutCubic,"onComplete","stepdone","onCompleteTarget",this.gameObject));

		NGUITools.PlaySound (shoot);
	}

	IEnumerator stepdone()
	{

		if(target!=null)
		{			
			Vector3 newpos = new Vector3(target.transform.position.x,target.transform.position.y,target.transform.position.z-0.1f);
			GameObject ice = CFX_SpawnSystem.GetNextObject(Global.iceblock,true);
			ice.transform.position = newpos;
			ice.transform.parent = BattleManager.chacterInbattlePare.transform;
			ice.GetComponent<iceBlockBase>().time=6f;
			NGUITools.PlaySound(freeze[Random.Range(0,freeze.Length)]);
			yield return new WaitForSeconds(0.2f);
			// The target is checked again because it can be destroyed during the 0.2 s wait.
			if(target!=null)
			target.freeZe(6);

		} 
		Destroy (this.gameObject);
	}

}
