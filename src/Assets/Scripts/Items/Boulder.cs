/*
 * A rolling item that moves right at 5 units per second. It shakes the battle view at random
 * intervals and, every 0.1 seconds, casts a short ray ahead to damage characters from an attack
 * budget taken from the item's current level. When the budget runs out on a target, or a target is
 * met with no budget left, it spawns an explosion and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Boulder : MonoBehaviour {

	
	private Vector3 raytas; 
	
	private float useattack;
	
	/// <summary>
	/// Mask selecting layers 11 and 12 for the ray.
	/// </summary>
	private int layerMask = (1 << 11) | (1 << 12);  
	
	
	public GameObject boob;
	public bool isS;
	
	private ItemClass thisdata;
	
	private CharacterBase targt;
	
	private bool isJT;
	
	void Start () {
	
		thisdata =  ItemsValues.getData(ItemsEnum.ItemsBoulder , Global.getItemsNowLv(ItemsEnum.ItemsBoulder));	
		useattack = thisdata.attackValue;
		// The direction is read once, so later rotation of the object does not change it.
		raytas = this.transform.right;
		Debug.Log("boulder"+useattack);
		StartCoroutine(doAttack());
		
		isJT = false;
		if(Global.SoundEff)
		{
			GetComponent<AudioSource>().Play();
		}

		StartCoroutine("shack");
	}
			
	/// <summary>
	/// For each hit within 2 units: if the target's HP fits in the budget, it deals HP plus defense
	/// and subtracts that. For example, with budget 100 and a target with HP 30 and defense 5, it
	/// deals 35 and 65 remains. Otherwise it spends the rest of the budget, explodes and stops. The
	/// pass then waits 0.1 seconds and starts a new one.
	/// </summary>
	IEnumerator doAttack()
	{
		RaycastHit[] hits = Physics.RaycastAll(this.transform.position, raytas, 2.0f, layerMask);
		foreach (RaycastHit jj in hits)
		{

			targt = (CharacterBase) jj.collider.gameObject.GetComponent("CharacterBase");
			if(targt.HPValue <= useattack && useattack>0)
			{
				useattack =  useattack - (targt.HPValue+targt.defenseValue);
				targt.beAttack(targt.HPValue+targt.defenseValue, 0, Chacter.Camp);
			}
			else if(useattack>0)
			{
				targt.beAttack(useattack, 0, Chacter.Camp);
				useattack =0;
				GameObject boom=(GameObject) MonoBehaviour.Instantiate(boob, new Vector3(this.transform.position.x, this.transform.position.y+5.0f, this.transform.position.z-1.0f), Quaternion.identity);
				Destroy(boom, 3.0f);
				
				if(Global.SoundEff)
				{
					NGUITools.PlaySound(AudioSourceScript.Audiolib.boulderBoomSd);
				}
				
				iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.5f,0.5f, 0.0f), 1.0f);
				Destroy(this.gameObject);
				break;
			}		
			else
			{
				GameObject boom=(GameObject) MonoBehaviour.Instantiate(boob, new Vector3(this.transform.position.x, this.transform.position.y+5.0f, this.transform.position.z-1.0f), Quaternion.identity);
				if(Global.SoundEff)
				{
					NGUITools.PlaySound(AudioSourceScript.Audiolib.boulderBoomSd);
				}
				Destroy(boom, 3.0f);
				Destroy(this.gameObject);
				break;
			}

		}	
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(doAttack());
	}
	
	/// <summary>
	/// Repeats a small screen shake every 0.2–0.6 seconds for as long as the boulder exists.
	/// </summary>
	IEnumerator shack()
	{
		yield return new WaitForSeconds(Random.Range(0.2f, 0.6f));
		iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.2f,0.2f, 0.0f), 1.0f);
		StartCoroutine("shack");
	}
	
	void Update()
	{
		this.transform.Translate(new Vector3(5.0f,0,0)*Time.deltaTime);
	}
	


	
}
