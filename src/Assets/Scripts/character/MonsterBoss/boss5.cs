/*
 * Moves a boss away and back to land at a chosen spot. Start places it 8 units left of the first
 * enemy gate at height 41. Every 2 to 7 seconds, with a 5-in-10 chance while alive, not already
 * away and the stage running, ramhaojiao sets isgo, spawns a double-size departing clone and
 * shifts the boss 500 units right. BianFuBack then lands it at a chosen x, waits 4.5 s, leaves
 * again and after 3 s returns near the gate.
 */
using UnityEngine;
using System.Collections;

public class boss5 : MonoBehaviour {

	public CharacterBase chacterBase;
	/// <summary>
	/// isgo is true from the first departure until the final return, which blocks a second trip. It
	/// is cleared only when the last return runs.
	/// </summary>
	public bool isgo;
	// Use this for initialization
	void Start () {			
		transform.localPosition=new Vector3(BattleManager.battleNow.EgatePos[0].x-8f,41,transform.localPosition.z);
		StartCoroutine(ramhaojiao());
	}
															

	IEnumerator ramhaojiao()
	{
		yield return new WaitForSeconds(Random.Range(2,8));
		if(!chacterBase.isdeath  && !isgo&& !waveDonetit.StageOver &&Random.Range(0,10)<=4)
		{
			isgo=true;
			chacterBase._CharecterStates = CStates.start;
			NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss5Sd [0]);
			yield return new WaitForSeconds(0.25f);
			chacterBase.ArchersJian.SetActive (true);
			Vector3 ff = new Vector3(transform.position.x,transform.position.y+10,transform.position.z-1);
			GameObject ee = (GameObject)Instantiate (chacterBase.ArchersJian,ff,Quaternion.identity);
			ee.transform.localScale=new Vector3(2,2,2);
			tk2dSpriteAnimator ww = ee.GetComponent<tk2dSpriteAnimator>();
			ww.Play("run");
			// The boss waits 500 units to the right until BianFuBack sets its x again.
			transform.position = new Vector3(transform.position.x+500f,transform.position.y,transform.position.z);
			StartCoroutine(BianFuBack());
			NGUITools.PlaySound(AudioSourceScript.Audiolib.ENKInOutSd[1]);

		}
		StartCoroutine (ramhaojiao());
	}

	IEnumerator BianFuBack()
	{
		yield return new WaitForSeconds(3);
		if(!waveDonetit.StageOver)
		{
			// Each check against StageOver stops the sequence if the stage ends during a wait.
			float posx = 0;

				posx = BattleManager.battleNow.Camp.transform.position.x + 7;


				// One time in four the landing x is 7 units right of the Camp. Otherwise a random
				// ray hit within 600 units is chosen and the boss lands 7 right of it, never left
				// of Camp+7. For example, with the Camp at 10 and the hit at 2, 9 is raised to 17.
				// With no hits, it lands 4 units left of the first gate.
				if (Random.Range(0,4) == 0)
				{
					posx = BattleManager.battleNow.Camp.transform.position.x + 7;
				}
				else
				{
					RaycastHit[] hits = Physics.RaycastAll (transform.position, chacterBase.raytas, 600f, chacterBase.FindLayer);
					if (hits  !=  null  &&  hits.Length > 0)
					{
						int mu = Random.Range(0, hits.Length);
						posx = hits[mu].collider.transform.position.x + 7;

						if (posx < BattleManager.battleNow.Camp.transform.position.x + 7)
						{
							posx = BattleManager.battleNow.Camp.transform.position.x + 7;
						}
					}
					else
					{
						posx = BattleManager.battleNow.EgatePos[0].x - 4;
					}
				}
									
				transform.position = new Vector3(posx,transform.position.y,transform.position.z);		
				// The returning clone plays "runback" from 1 unit left and 6 units above the
				// landing point.
				Vector3 ff = new Vector3(transform.position.x-1,transform.position.y+6,transform.position.z-1);
				GameObject ee = (GameObject)Instantiate (chacterBase.ArchersJian,ff,Quaternion.identity);
				tk2dSpriteAnimator ww = ee.GetComponent<tk2dSpriteAnimator>();
				ww.Play("runback");
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENKInOutSd[0]);



			yield return new WaitForSeconds(4.5f);
			if(!waveDonetit.StageOver)
			{
				chacterBase._CharecterStates = CStates.start;
				NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss5Sd [0]);
				yield return new WaitForSeconds(0.25f);
				
				ff = new Vector3(transform.position.x,transform.position.y+10,transform.position.z-1);
				GameObject ee2 = (GameObject)Instantiate (chacterBase.ArchersJian,ff,Quaternion.identity);
				ee2.transform.localScale=new Vector3(2,2,2);
				tk2dSpriteAnimator ww2 = ee2.GetComponent<tk2dSpriteAnimator>();
				ww2.Play("run");
				transform.position = new Vector3(transform.position.x+500f,transform.position.y,transform.position.z);
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENKInOutSd[1]);
				yield return new WaitForSeconds(3f);
				if(!waveDonetit.StageOver)
				{
					// The final return sets local position 4 units left of the first gate at
					// height 41, closer in than Start's 8.
					transform.localPosition=new Vector3(BattleManager.battleNow.EgatePos[0].x-4f,41,transform.localPosition.z);
					ff = new Vector3(transform.position.x-1,transform.position.y+6,transform.position.z-1);
					GameObject ee1 = (GameObject)Instantiate (chacterBase.ArchersJian,ff,Quaternion.identity);
					tk2dSpriteAnimator ww1 = ee1.GetComponent<tk2dSpriteAnimator>();
					ww1.Play("runback");
					NGUITools.PlaySound(AudioSourceScript.Audiolib.ENKInOutSd[0]);
					isgo = false;
				}
			}
					
		}

		}
		

	// Update is called once per frame
	void Update () {
	
	}
}
