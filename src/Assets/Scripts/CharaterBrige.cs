/*
 * Connects a character's Spine animation events to its CharacterBase gameplay logic, with all
 * state held on chacterBase, which must be assigned before Start runs. Start subscribes Event to
 * the animation state and starts a watchdog that restores a movement state when the animation
 * track goes empty. Event dispatches on the event's name: attack hits go to aniAttack, attack ends
 * to aniAttackend, sound cues to playSd, and "campHdone" sets Idle. aniAttack picks the attack
 * routine for the character kind. aniAttackend either attacks again, walks, or, for two boss
 * kinds, runs a randomized idle through doidle.
 */
using UnityEngine;
using System.Collections;

public class CharaterBrige : MonoBehaviour {
	
	public CharacterBase chacterBase;


	
	
	void Start () {
	
		// The attack, attack-end and sound handlers are only reached through Event, so nothing
		// runs without this subscription.
		chacterBase.anima.state.Event += Event;

		StartCoroutine("checkIsFrozen");
	}
	
	/// <summary>
	/// Every 2 seconds, if track 0 has no current animation and the character is not dead, it sets
	/// a state so the character does not stay frozen. Non-Camp characters go to Walking; Camp goes
	/// to idleNoking or Idle depending on car.hasKing. The loop has no exit and runs until the
	/// coroutine or object is stopped.
	/// </summary>
	IEnumerator checkIsFrozen()
	{
		
		while(true)
		{
			yield return new WaitForSeconds(2.0f);
			
			if(chacterBase.anima.state.GetCurrent(0)==null && !chacterBase.isdeath)
			{
				
				if(chacterBase.thisCharacater!=Chacter.Camp)
				chacterBase._CharecterStates = CStates.Walking;
				else
				{
				if(!car.hasKing)
					chacterBase._CharecterStates = CStates.idleNoking;
				else
					chacterBase._CharecterStates = CStates.Idle;
					
				}
					
			}
		}
	}
	
	/// <summary>
	/// The event name is compared through e.ToString(), and e.Int is passed as the argument. Names
	/// not listed here are ignored.
	/// </summary>
	public void Event (Spine.AnimationState state, int trackIndex, Spine.Event e) {
		
		if(e.ToString()=="aniAttack")
		{
			aniAttack(e.Int);
		}
		else if(e.ToString()=="aniAttackend")
		{
			aniAttackend();
		}
		else if(e.ToString()=="playSd")
		{
			playSd(e.Int);
		}
		else if(e.ToString()=="campHdone")
		{
			chacterBase._CharecterStates = CStates.Idle;
		}

	}
	
	/// <summary>
	/// iscri comes from the event's integer. Only ENboss1 tests it (1 gives the special slam); the
	/// other default-path kinds just forward it to Attack.
	/// </summary>
	public void aniAttack(int iscri=0)
	{
		
		if(chacterBase.thisCharacater == Chacter.Archers || chacterBase.thisCharacater == Chacter.ENE)
		{
			chacterBase.ArchersAttack();
		}
		else if(chacterBase.thisCharacater == Chacter.Warlock || chacterBase.thisCharacater == Chacter.ENG || chacterBase.thisCharacater == Chacter.ENboss3)
		{
			
			chacterBase.WarlockAddBlood();
			
			if(chacterBase.thisCharacater == Chacter.ENboss3)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[12]);
				StartCoroutine("boss3Atk");	
			}
		}
		else if(chacterBase.thisCharacater == Chacter.Wizards )
		{
			
			StartCoroutine(chacterBase.WizardsAttack());
		}	
		else if(chacterBase.thisCharacater == Chacter.ENH )
		{
			StartCoroutine(chacterBase.ENHAttack());
		}
		else if(chacterBase.thisCharacater == Chacter.ENJ )
		{
			chacterBase.ENJAttack();
		}
		else if(chacterBase.thisCharacater == Chacter.ENboss1 )
		{
			if(iscri==1)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENboss1Sd[2]);
				
				// Casts along raytas up to AttackDistance on FindLayer, so every character in that
				// line is hit, not only the nearest. Each hit that has a CharacterBase takes 10
				// damage plus a behit call.
				RaycastHit[] hits = Physics.RaycastAll(this.transform.position, chacterBase.raytas, chacterBase.AttackDistance, chacterBase.FindLayer);
				foreach (RaycastHit jj in hits)
				{
										
					CharacterBase  enemyInFront = jj.collider.gameObject.GetComponent<CharacterBase>();
					
					if(enemyInFront != null)
					{
						enemyInFront.beAttack(10,0,Chacter.ENboss1);
						enemyInFront.behit(true,10);
					}
				}
								// After the slam it shakes the battle view, spawns a copy of
								// ArchersJian that is destroyed after 5 seconds, and starts seyes
								// on the boss1 component, which must exist on the same object.
								iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f,0.8f, 0.0f), 1.5f);
				GameObject obijian=(GameObject) MonoBehaviour.Instantiate(chacterBase.ArchersJian, this.transform.position, Quaternion.Euler( 67.54697f,-1.525879e-05f,0));
				obijian.SetActive(true);
				Destroy(obijian,5);
				
				StartCoroutine(chacterBase.GetComponent<boss1>().seyes());
			}
			else
			chacterBase.Attack(iscri);
			
			
		}	
		else
		{
			chacterBase.Attack(iscri);
		}
	}
	
	/// <summary>
	/// Stops the ENboss3 effect, waits 0.4 seconds, then replays it only if the character is still
	/// alive.
	/// </summary>
	IEnumerator boss3Atk()
	{

		chacterBase.enboss3Eff.Stop(true);
		
		yield return new WaitForSeconds(0.4f);
		if(chacterBase.checkisAlive())
		{
			chacterBase.enboss3Eff.Play(true);
		}
		else
		{
			chacterBase.enboss3Eff.Stop(true);
		}
		
				
	}

	
	/// <summary>
	/// For ENboss1 and ENboss4, doidle is stopped before it is restarted so only one delayed idle
	/// is pending. Other kinds attack again if doCatchemeny succeeds, or else switch to Walking;
	/// Warlock keeps its current state.
	/// </summary>
	public void aniAttackend()
	{
		if(chacterBase.thisCharacater == Chacter.ENboss1 || chacterBase.thisCharacater == Chacter.ENboss4)
		{
			
			StopCoroutine("doidle");
			StartCoroutine("doidle");
			
		}
		else
		{
			if(chacterBase.doCatchemeny())
			{
				chacterBase.doAttackAnima();
				
			}
			else
			{
				
				if(chacterBase.thisCharacater != Chacter.Warlock)
				{
					
					chacterBase._CharecterStates = CStates.Walking;
				}
			}
				
		}
	}
	
	/// <summary>
	/// Sets Idle, then waits 5–10 seconds for ENboss4 or 1–3 seconds for the others. If the
	/// character is not dead after the wait, it makes the same attack-or-walk choice as
	/// aniAttackend.
	/// </summary>
	IEnumerator doidle()
	{
		chacterBase._CharecterStates = CStates.Idle;
		if(chacterBase.thisCharacater == Chacter.ENboss4)
		{
			yield return new WaitForSeconds(Random.Range(5.0f,10.0f));	
		}
		else
		{
			yield return new WaitForSeconds(Random.Range(1.0f,3.0f));	
		}
		
		if(!chacterBase.isdeath)
		{
			if(chacterBase.doCatchemeny())
			{
				chacterBase.doAttackAnima();
				
			}
			else
			{
				
				if(chacterBase.thisCharacater != Chacter.Warlock)
				{
					chacterBase._CharecterStates = CStates.Walking;
				}
					
			}
		}
		
	}

	/// <summary>
	/// Only flag 0 does anything. Each character kind maps to one clip index, kinds not listed play
	/// nothing, and Wizards spawn a pooled effect instead of playing a sound.
	/// </summary>
	public void playSd(int flag=0)
	{
		if(flag==0) // attack
		{
			if(chacterBase.thisCharacater == Chacter.Peasants)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.PeasantsbeHitSd[2]);
			}
			else if(chacterBase.thisCharacater == Chacter.Swordsmen)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.SwordsmenbeHitSd[3]);
			}					
			else if(chacterBase.thisCharacater == Chacter.SergeantSwordsmen)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[3]);
			}
			else if(chacterBase.thisCharacater == Chacter.ENA || chacterBase.thisCharacater == Chacter.ENA1)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENAHitSd[2]);
			}
			else if(chacterBase.thisCharacater == Chacter.ENB || chacterBase.thisCharacater == Chacter.ENB1)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[0]);
			}
			else if(chacterBase.thisCharacater == Chacter.ENC)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[1]);
			}
			else if(chacterBase.thisCharacater == Chacter.ENC1)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[2]);
			}
			else if(chacterBase.thisCharacater == Chacter.EagleWarrior)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[4]);
			}
			else if(chacterBase.thisCharacater == Chacter.Pikemen)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[5]);
			}
			else if(chacterBase.thisCharacater == Chacter.ArmouredSwordsmen)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[6]);
			}
			else if(chacterBase.thisCharacater == Chacter.Warlock)
			{
				AudioSourceScript.Audiolib.Play_WarlockHit();
			}
			else if(chacterBase.thisCharacater == Chacter.FeudalKnights)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[8]);
			}
			else if(chacterBase.thisCharacater == Chacter.RoyalKnights)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[9]);
			}
			else if(chacterBase.thisCharacater == Chacter.Wizards)
			{
				GameObject obg=CFX_SpawnSystem.GetNextObject(Global.wizardsBallEff,true);
				
				Vector3 newPos;
				// Teams A and B place the ball 2.15 units to the right; any other team places it
				// 2.0 units to the left. Both are 3.16 units up and 1 unit toward the camera on z.
				if(chacterBase.thisTeam == TeamEnum.A || chacterBase.thisTeam == TeamEnum.B)
				{
					newPos = new Vector3(this.transform.position.x +2.15f,	this.transform.position.y+3.16f	, this.transform.position.z-1.0f);
				}
				else
				{
					newPos = new Vector3(this.transform.position.x -2.0f,	this.transform.position.y+3.16f	, this.transform.position.z-1.0f);
				}
				
				obg.transform.position=newPos;
				
				obg.transform.parent = BattleManager.chacterInbattlePare.transform;
			}
			else if(chacterBase.thisCharacater == Chacter.RoyalGuards)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[10]);
			}
			else if(chacterBase.thisCharacater == Chacter.END)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[11]);
			}
			else if(chacterBase.thisCharacater == Chacter.ENG)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[12]);
			}
			else if(chacterBase.thisCharacater == Chacter.ENF)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[13]);
			}

			else if(chacterBase.thisCharacater == Chacter.ENI)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENbaojiSd[14]);
			}
			else if(chacterBase.thisCharacater == Chacter.ENboss1)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENboss1Sd[1]);
			}
			else if(chacterBase.thisCharacater == Chacter.ENboss4)
			{
				NGUITools.PlaySound(AudioSourceScript.Audiolib.ENboss4Sd[1]);
			}
		}
	}
	
	
	
	
	
	
	
}
