/*
 * A swipe-attack item. After init, a demo coroutine sweeps the object left and right until the
 * player first presses the mouse button. From then on the object follows the pointer and raycasts
 * into the scene, damaging each character at most once per swipe direction. The first press also
 * sends doLengque to the originating object and schedules this object's destruction after
 * lengquetime seconds.
 */
using UnityEngine;
using System.Collections;

public class godsfinger : MonoBehaviour {

	float origx;
	float origy;
	
	public tk2dSprite shou;
	
	int maskl;

	public ParticleSystem eff;
	
	GameObject ori;
	
	int lengquetime;

	public bool isshiLi = true;

	float atk;
	
	ItemClass tep;
	
	/// <summary>
	/// Characters already hit in the current stroke; it is cleared whenever the swipe reverses
	/// direction.
	/// </summary>
	BetterList<CharacterBase> hitTep = new BetterList<CharacterBase>(); 
	
	void Start () {
		
	}
	
	/// <summary>
	/// Must be called before the first press, because Update uses ori, lengquetime and tep. It
	/// records the start position that the demo sweeps around.
	/// </summary>
	public void init(GameObject oriObj, int lengqueTime)
	{
		origx = this.transform.position.x;
		origy = this.transform.position.y;
		
		
		maskl = (1 << 11) | (1 << 12);
		
		
		StartCoroutine("startDemo");
		eff.Play();
		
		eff.enableEmission = true;
		ori = oriObj;
		lengquetime = lengqueTime;
		
		tep =  ItemsValues.getData(ItemsEnum.ItemsGodsFinger , Global.getItemsNowLv(ItemsEnum.ItemsGodsFinger));
		atk = tep.attackValue;
	}
	
	float newx;
	float newy;
	
	/// <summary>
	/// Makes four 0.2-second moves that alternate between 8–12 units right and 8–12 units left of
	/// origx, dropping 1 unit lower each time. It then restarts from origy−1, so the zigzag
	/// repeats.
	/// </summary>
	IEnumerator startDemo()
	{

		newx = Random.Range(origx+8.0f,origx+12.0f);
		newy = origy-1.0f;
		LeanTween.move(gameObject, new Vector3(newx,newy,0.0f), 0.2f).setEase(LeanTweenType.easeInOutExpo);
		yield return new WaitForSeconds(0.2f);
		
		newx = Random.Range(origx - 8.0f,origx - 12.0f);
		newy = origy-2.0f;
		LeanTween.move(gameObject, new Vector3(newx,newy,0.0f), 0.2f).setEase(LeanTweenType.easeInOutExpo);
		yield return new WaitForSeconds(0.2f);
		
		newx = Random.Range(origx+8.0f,origx+12.0f);
		newy = origy-3.0f;
		LeanTween.move(gameObject, new Vector3(newx,newy,0.0f), 0.2f).setEase(LeanTweenType.easeInOutExpo);
		yield return new WaitForSeconds(0.2f);
		
		newx = Random.Range(origx - 8.0f,origx - 12.0f);
		newy = origy-4.0f;
		LeanTween.move(gameObject, new Vector3(newx,newy,0.0f), 0.2f).setEase(LeanTweenType.easeInOutExpo);
		yield return new WaitForSeconds(0.2f);
		
		StartCoroutine("startDemo");
		
		
	}
	
	Vector3 lastpos;
	
	Vector3 newpos;
	
	/// <summary>
	/// Records the last swipe direction; true means leftward or not yet moved.
	/// </summary>
	bool isdayu = true;
	
	void Update () {
	
		if(Input.GetMouseButton(0))
		{	
			if(isshiLi)
			{
				ori.SendMessage("doLengque");
				Destroy(gameObject,lengquetime);
				isshiLi = false;
			}
			StopCoroutine("startDemo");
			Destroy(shou);
			newpos = BattleManager.battleCam.ScreenToWorldPoint(Input.mousePosition);
			newpos.z = 0.0f;
			this.transform.position = newpos;
			
			// Starts the ray at z = −100 so that casting along +z for up to 500 units crosses the
			// characters at z = 0.
			newpos.z = -100;

			
			
			
			// Compares truncated x values, so small jitter inside one unit does not count as a
			// reversal. For example, moving from x 3.2 to 4.7 gives 3 to 4, which counts as
			// rightward. A reversal plays a swipe sound and clears hitTep.
			if((int)newpos.x > (int)lastpos.x)
			{
				if(isdayu)
				{
					isdayu = false;
					
					NGUITools.PlaySound(AudioSourceScript.Audiolib.swipeEffSd[0], 0.6f);
					hitTep.Clear();

					
				}
				
			}
			else if((int)newpos.x < (int)lastpos.x)
			{
				if(!isdayu)
				{	
					isdayu = true;
					
					NGUITools.PlaySound(AudioSourceScript.Audiolib.swipeEffSd[1], 0.6f);
					hitTep.Clear();
				}
			}

			
			lastpos = newpos;
			
			
			RaycastHit hit;
			
			if(Physics.Raycast(newpos, Vector3.forward, out hit, 500.0f, maskl))
			{
				
				
				// A hit only counts when the hit object's y is within 1 unit of the pointer's.
				if(Mathf.Abs(hit.transform.position.y -newpos.y ) < 1)
				{
					
					
					CharacterBase csbase = hit.collider.GetComponent<CharacterBase>();
					if(csbase!=null && !hitTep.Contains(csbase))
					{
						// atk is reset for each hit; EGate takes only 10% of the item's attack.
						atk = tep.attackValue;
						if(csbase.thisCharacater == Chacter.EGate)
						{
							atk = atk*0.1f;
						}
						csbase.beAttack(atk, 0, Chacter.Camp);

						AudioSourceScript.Audiolib.playHitSounds(Chacter.ENA);
					
						iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.5f,0.5f, 0.0f), 0.2f);
						
						hitTep.Add(csbase);
					}
				}
				

			}
			
			
		}
	}
	
	
	
	
}
