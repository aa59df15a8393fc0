/*
 * Deals damage along a fixed ray. The ray starts nine units to the +x side of where the object
 * spawned, and it strikes every CharacterBase it hits once every two seconds for four rounds. The
 * object destroys itself after eleven seconds. If sound effects are on, its audio plays and then
 * fades out from eight seconds.
 */
using UnityEngine;
using System.Collections;

public class Boss6fireGround : MonoBehaviour {

	public Vector3 raytas;
	public int layerMask;
	public float perattck;
	public AudioSource ds;


	int i;
	Vector3 pos;
	CharacterBase targt;
	// Use this for initialization
	void Start () {
		if(Global.SoundEff)
		{   ds.Play();
			StartCoroutine(stopmusd());
		}
		pos=new Vector3(transform.position.x+9,transform.position.y,transform.position.z);
		StartCoroutine(doAttack());
		Destroy(gameObject,11);
	}



	IEnumerator stopmusd()
	{
		yield return new WaitForSeconds(8f);
		iTween.AudioTo(gameObject, 0.0f, 1.0f, 1.5f);
	}

	IEnumerator doAttack()
	{
		yield return new WaitForSeconds(2f);
		// i counts rounds, so strikes land at about 2, 4, 6 and 8 seconds, all before the
		// 11-second destroy.
		if(i<4)
		{
			i++;
			RaycastHit[] hits = Physics.RaycastAll (pos, raytas, 15.5f, layerMask);
			foreach(RaycastHit jj in hits)
			{
				targt = jj.collider.gameObject.GetComponent<CharacterBase>();				
				targt.beAttack(perattck,0,Chacter.ENboss6);
			}
			StartCoroutine(doAttack());
		}
		
		
	}

	

}
