/*
 * Makes a boss fire freezing shots. Four seconds after start, and then every 2 to 7 seconds with a
 * 4-in-10 chance, it sets the start state, roars and calls ENJAttack 0.6 s later.
 */
using UnityEngine;
using System.Collections;

public class boss4 : MonoBehaviour {
	public CharacterBase chacterBase;

	// Use this for initialization
	void Start () {
		StartCoroutine(stt());
		StartCoroutine(ramhaojiao());
	}
	IEnumerator stt()
	{
		yield return new WaitForSeconds(4f);
		if(!chacterBase.isdeath)
		{
			chacterBase._CharecterStates = CStates.start;
			yield return new WaitForSeconds(0.1f);
			NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss4Sd [0]);
			yield return new WaitForSeconds(0.5f);
			 ENJAttack();

		}



	}
	public void ENJAttack()
	{
		// Casts along the character's ray direction out to 10 units past its attack range. Among
		// the first ten hits, each that is not the Camp gets an EN6ShootBall cloned from
		// ArchersJian, launched with zero damage and isright false.
		RaycastHit[] hits = Physics.RaycastAll (transform.position, chacterBase.raytas, chacterBase.AttackDistance + 10f, chacterBase.FindLayer);
		int kk = 0;
		// ArchersJian is made active first, so the clones made from it start active.
		chacterBase.ArchersJian.SetActive (true);
		foreach(RaycastHit jj in hits)
		{
			if(kk<10)
			{
				CharacterBase target=jj.collider.gameObject.GetComponent<CharacterBase>();
				if(target.thisCharacater!=Chacter.Camp)
				{					
					EN6ShootBall ball = ((GameObject)Instantiate(chacterBase.ArchersJian,transform.position,Quaternion.identity)).GetComponent<EN6ShootBall>();
					ball.init(target,0,false,gameObject);
					
				}	
			}

			kk++;
		}
		AudioSourceScript.Audiolib.playHitSounds(chacterBase.thisCharacater,0);

	}

	IEnumerator ramhaojiao()
	{
		yield return new WaitForSeconds(Random.Range(2,8));
		if(!chacterBase.isdeath && Random.Range(0,10)<=3)
		{
			chacterBase._CharecterStates = CStates.start;
			yield return new WaitForSeconds(0.1f);
			NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss4Sd [0]);
			yield return new WaitForSeconds(0.5f);
			ENJAttack();
		}
		StartCoroutine (ramhaojiao());
		
	}

}
