/*
 * Runs one battlefield unit, whether player soldier, enemy, neutral unit, gate or camp, from spawn
 * to death. Awake calls setData to set tag, physics layer, facing and, for layer-10 units, stats
 * from the equipped slot levels; Start then scales enemy stats by level and starts the polling
 * coroutines. catchemeny casts rays every few hundredths of a second and sets _CharecterStates,
 * and Update turns each state change into one animation call and moves walking units. Damage and
 * healing reach HPValue through beAttack, while checkisAlive, called from many places, runs the
 * one-time death work, adjusts the Global unit counters and can advance or end the battle. Freeze,
 * knockback and timed item buffs temporarily override movement, animation speed or attack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Other scripts read and write many of these public fields directly; ENHAttack, for example, sets
/// another unit's thisTeam and then calls its setData.
/// </summary>
public class CharacterBase : MonoBehaviour
{

    public Vector3 creatpostionLow;
    public Vector3 creatpostionHight;
    /// <summary>
    /// Move advances 2 × speed × h local units per second; setData overwrites this value for
    /// layer-10 units, and basespeed keeps the boosted value that the flurry buff restores.
    /// </summary>
    public float speed = 3.0f;
    private float basespeed;

    /// <summary>
    /// Multiplies the step in Move: setData and the Walking state set 1 for layer 10 (teams A/B)
    /// and -1 for layer 11 (teams C/D).
    /// </summary>
    public int h = 1;//头的朝向
    public float AttackDistance;
    public float standbyDistance;

    public float HPValue;
    /// <summary>
    /// Maximum HP: refreshblood divides by it for the bar width, healing is clamped to it, and
    /// healers count an ally as wounded while its HPValue is below it.
    /// </summary>
    public float HPValueBase;
    public float AttackValue;
    private float baseAttackValue;
    public float defenseValue;
    public float critical;
    /// <summary>
    /// Integer copy of critical taken in Start; doAttackAnima compares a 0–99 roll against it.
    /// </summary>
    private int criticalTep = 0;

    public CStates _CharecterStates;
    /// <summary>
    /// Update compares this with _CharecterStates so each animation starts once per state change
    /// rather than every frame.
    /// </summary>
    private CStates lastState;

    public Chacter thisCharacater;
    public TeamEnum thisTeam;
    /// <summary>
    /// Single-bit mask of this unit's own layer, used when healers search for allies.
    /// </summary>
    public int mylayer;
    /// <summary>
    /// Mask of the two layers this unit treats as targets: A/B look for 11 and 12, C/D for 10 and
    /// 12, Z for 10 and 11.
    /// </summary>
    public int FindLayer;

    public tk2dSlicedSprite bloodSlot;
    private float bloodSlotWidthOrgin;
    private Color32 Sbloodcolor = new Color32(87, 193, 0, 173);
    private Color32 Ebloodcolor = new Color32(190,0, 0,173);
    /// <summary>
    /// Starts at 10 so the bar stays hidden until the first hit; countTime adds one each second and
    /// hides the bar once it passes 3.
    /// </summary>
    private int bloodShowtime=10;

    private Transform mytrans;


    /// <summary>
    /// Mirrors the GameObject layer chosen in setData and keeps that value after checkisAlive moves
    /// a dead unit to layer 9, so the death slide in Update still knows which side the unit was on.
    /// </summary>
    private int mlayer;
    public SkeletonAnimation anima;
	public GameObject shadow;
    /// <summary>
    /// +transform.right for teams A/B and its opposite for C/D; team Z keeps whatever value is
    /// serialized.
    /// </summary>
    public Vector3 raytas; //射线方向
    /// <summary>
    /// Set once by checkisAlive; guards the one-time death work and stops Move.
    /// </summary>
    public bool isdeath=false;
    /// <summary>
    /// Serves several types: a moving projectile for archer-style attacks, and a template that ENK
    /// and ENJ clone.
    /// </summary>
    public GameObject ArchersJian;
    public ParticleSystem follow;

    

    /// <summary>
    /// Recorded 0.1 s after Start by getoriginPos; shack snaps back to it and Move measures
    /// horizontal travel from it.
    /// </summary>
    public Vector3 originPos;
    public float afterY;
    /// <summary>
    /// With yhightPos, bounds the linear y-to-z mapping in Move; both come from
    /// BattleManager.battleNow.EgateAfter[0] in Start.
    /// </summary>
    public float yLowPos;
    public float yhightPos;

    public Rigidbody r;

    private float baseATK;
    private float baseSPD;
    private float baseHP;

    void Awake()
    {
        r=(Rigidbody)GetComponent(typeof(Rigidbody));
        // Instantiated objects carry the "(Clone)" suffix, and beAttack and checkisAlive compare
        // exact names such as "Egatewood", so the suffix must go before those checks run.
        name = name.Replace("(Clone)",string.Empty);
		
        // Runs before Start, so Start's HPValueBase capture and enemy scaling work on the stats
        // setData set.
        setData();
        mytrans = transform;


        
        

    }

    /// <summary>
    /// Derives layer, masks, facing, bar colour and stats from thisTeam; it can run again at
    /// runtime, as when ENHAttack switches a unit's team.
    /// </summary>
    public void setData()
    {
        

        // The tag is the team name, e.g. "A" or "C".
        gameObject.tag = thisTeam.ToString();
        if (thisTeam == TeamEnum.C || thisTeam == TeamEnum.D)
        {
            // Teams C and D share layer 11, target layers 10 and 12, and face and cast rays toward
            // -x.
            mlayer = 11;
            gameObject.layer = 11;
            mylayer = (1 << 11);
            FindLayer = (1 << 12) + (1 << 10);
            h = -1;
            raytas = transform.right * -1;

            if (anima != null)
            {
                // Turning the Spine child 180° around Y mirrors the sprite so it faces left.
                anima.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            }

            bloodSlot.color = Ebloodcolor;

            if (thisCharacater == Chacter.Archers)
            {
                // The projectile is mirrored and moved to the left-hand side to match the flipped
                // sprite.
                ArchersJian.transform.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                ArchersJian.transform.localPosition = new Vector3(-1.68f, 0.76f, -0.1f);
            }

            if (follow != null)
            {
                follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, follow.transform.localPosition.y,-0.1f);
                follow.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            }


            // Worked example: at LevelNow 20, HP is multiplied by 1 + 0.02 × 20 = 1.4; from level
            // 41 on the factor stays at 1.8, the same value level 40 gives.
            if (thisCharacater == Chacter.ENC1)
            {
                if (Global.LevelNow <= 40)
                {
                    HPValue = (HPValue) * (1 + 0.02f * Global.LevelNow);
                    HPValueBase = HPValue;
                }
                else
                {
                    HPValue = (HPValue) * 1.8f;
                    HPValueBase = HPValue;
                }
            }
            
           
            


        }
        else if (thisTeam == TeamEnum.A || thisTeam == TeamEnum.B)
        {
            // Teams A and B share layer 10, target layers 11 and 12, and face +x.
            mlayer = 10;
            gameObject.layer = 10;
            mylayer = (1 << 10);
            FindLayer = (1 << 12) + (1 << 11);
            h = 1;
            raytas = transform.right;

            bloodSlot.color = Sbloodcolor;

            if (follow != null)
            {
                follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, follow.transform.localPosition.y, -0.1f);
            }
        }
        else if (thisTeam == TeamEnum.Z)
        {
            // Team Z only gets its layer and masks; h, raytas and bar colour keep their serialized
            // values.
            mlayer = 12;
            gameObject.layer = 12;
            mylayer = (1 << 12);
            FindLayer = (1 << 10) + (1 << 11);
        }



        // Only layer-10 units take their stats from the equipped slot levels, replacing the
        // serialized values.
        if (mlayer == 10)
        {
            //获取装备的值
            string slot = Global.CharactersSlot[thisCharacater.ToString()].ToString();

            // The slot string for this character holds comma-separated levels: fields 0 to 4 feed
            // attack, defense, HP, speed and critical, in that order.
            string[] pp = slot.Split(',');
            if (pp.Length > 0)
            {
               
                AttackValue = AttackValues.getData(thisCharacater,int.Parse(pp[0])).x;
                defenseValue = DefenseValues.getData(thisCharacater, int.Parse(pp[1])).x;
                HPValue = HPValues.getData(thisCharacater, int.Parse(pp[2])).x;
                speed= SpeedValues.getData(thisCharacater, int.Parse(pp[3])).x;
                critical = CRIValues.getData(thisCharacater, int.Parse(pp[4])).x;
                // The unboosted values are kept before the video-boost multipliers are applied;
                // defense and critical get no boost.
                baseATK = AttackValue;
                baseSPD = speed;
                baseHP = HPValue;

                // Example: a base attack of 50 with videoBoostATK 1.2 gives AttackValue 60.
                AttackValue = (baseATK) * Global.videoBoostATK;
                HPValue = (baseHP) * Global.videoBoostHP;
                speed = (baseSPD) * Global.videoBoostSPD;

                // The boosted speed and attack are stored as the values that DoitmFlurrydone and
                // DoitmSpartanSoulsdone restore.
                basespeed = speed;
                baseAttackValue = AttackValue;
            }
        }




        // only the player's units are counted, once: a unit that ENH turns is not counted again
        if (mlayer != 10)
        {
            // Teams C, D and Z leave here without touching the counters.
            return;
        }
        //兵种统计
        if (thisCharacater == Chacter.FeudalKnights)////封建骑士
        {
            // Each increment here has a matching decrement in checkisAlive on the unit's first
            // death.
            Global.FeudalKnightsCount++;
        }
        else if (thisCharacater == Chacter.RoyalGuards)///镜像冲锋
        {
            Global.RoyalGuardsCount++;

        }
        else if (thisCharacater == Chacter.Wizards)////异端魔法师
        {
            Global.WizardsCount++;

        }
        else if (thisCharacater == Chacter.RoyalKnights)////兰斯洛特
        {
            Global.RoyalKnightsCount++;

        }
        else if (thisCharacater == Chacter.Pikemen)////名刀
        {
            Global.PikemenCount++;

        }
        else if (thisCharacater == Chacter.EagleWarrior)////金刚
        {
            Global.EagleWarriorCount++;

        }
    }

    // Use this for initialization
    void Start()
    {


        // On low-end devices the trail particles are disabled and the reference is nulled, so
        // every later follow != null check skips them; Camp and EGate also never start catchemeny
        // and react only through beAttack.
        if (Global.isLowDevice)
        {
            if (follow != null)
            {
                follow.gameObject.SetActive(false);
                follow = null;
            }
        }

        //捕获敌人
        if (thisCharacater != Chacter.Camp && thisCharacater != Chacter.EGate)
            StartCoroutine("catchemeny");

        // criticalTep is taken after setData, so player units roll against their slot-based
        // critical value.
        criticalTep = (int)critical;

		// Captured after setData; enemy teams reset it again below after level scaling.
		HPValueBase = this.HPValue;
        // The full bar width is recorded once, and refreshblood scales from it.
        bloodSlotWidthOrgin = bloodSlot.dimensions.x;
        StartCoroutine("countTime");
        //这个要先禁止掉
        if (ArchersJian != null)
            ArchersJian.SetActive(false);

        // originPos is read 0.1 s later, not now.
        StartCoroutine(getoriginPos());

        // If EgateAfter is empty, yLowPos and yhightPos keep their serialized values.
        if (BattleManager.battleNow.EgateAfter.Count > 0)
        {
            yLowPos = BattleManager.battleNow.EgateAfter[0].x;
            yhightPos = BattleManager.battleNow.EgateAfter[0].y;

        }

        if (thisTeam == TeamEnum.C || thisTeam == TeamEnum.D)
        {
            // Example: at level 10 with digitmp 0.03, HP and attack are both multiplied by 1.3; up
            // to level 16 the range is narrowed to 0.025–0.04. ENC1 gets this scaling on top of
            // the one in setData.
            float digitmp = Random.Range(0.018f, 0.04f);

            if (Global.LevelNow <= 16)
            {
                digitmp = Random.Range(0.025f, 0.04f);
            }
            HPValue = (HPValue) * (1 + digitmp * Global.LevelNow);
            HPValueBase = HPValue;
            AttackValue = (AttackValue) * (1 + digitmp * Global.LevelNow);
        }



        if (shadow != null)
		shadow.GetComponent<tk2dSprite>().color = new Color32(0, 0, 0, 158);

        if (follow != null)
        {
            follow.startColor = Global.fllowColor;
        }


        // Warlocks are counted here, and only once the battle has started; the other player types
        // are counted in setData.
        if (thisCharacater == Chacter.Warlock && Global.startFlag)
        {
            Global.WarlockCount++;

        }


    }

    /// <summary>
    /// Polls forever until the object is destroyed; only Idle or Walking units are switched to
    /// Attack by a found target.
    /// </summary>
    public IEnumerator catchemeny()
    {
        while (true)
        {
            if (Global.startFlag)
            {
                if (checkisAlive())
                {

                    // ENboss1 and ENboss4 only look for targets while walking; all other units
                    // also look while idle, which is how a unit goes from standing to attacking.
                    if (thisCharacater == Chacter.ENboss1 || thisCharacater == Chacter.ENboss4)
                    {
                        if (_CharecterStates == CStates.Walking)
                        {
                            doCatchemeny();
                        }
                    }
                    else
                    {


                        if (_CharecterStates == CStates.Idle || _CharecterStates == CStates.Walking)
                        {
                            doCatchemeny();


                        }
                    }
                }
            }
            else
            {
                // Before the battle starts, every unit is held in Idle.
                _CharecterStates = CStates.Idle;
            }

            // The random 0.05–0.1 s interval keeps units from all casting rays on the same frame.
            yield return new WaitForSeconds(Random.Range(0.05f, 0.1f));
        }


    }

    /// <summary>
    /// Returns whether a target or a wounded ally was found; frozen or dead units always return
    /// false.
    /// </summary>
    public bool doCatchemeny()
    {
        if (isFreeZe || isdeath)
        {
            return false;
        }
        if (thisCharacater != Chacter.Warlock && thisCharacater != Chacter.ENG && thisCharacater != Chacter.ENboss3)
        {
            // Checks only for a collider on the target layers within AttackDistance straight
            // ahead, and switches straight to Attack.
            if (Physics.Raycast(transform.position, raytas, AttackDistance, FindLayer))
            {
                _CharecterStates = CStates.Attack;
                return true;
            }
            return false;

        }
        else
        {
            // Healer types (Warlock, ENG, ENboss3) cast from 2 units behind themselves, so allies
            // standing just behind are covered by the ray.
            if (thisTeam == TeamEnum.A || thisTeam == TeamEnum.B)
            {
                Warlocktep = new Vector3(transform.position.x - 2.0f, transform.position.y, transform.position.z);
            }
            else
            {
                Warlocktep = new Vector3(transform.position.x + 2.0f, transform.position.y, transform.position.z);
            }
            // Casts against mylayer, this unit's own side.
            RaycastHit[] hits = Physics.RaycastAll(Warlocktep, raytas, AttackDistance, mylayer);
            int ii = 0;
            foreach (RaycastHit hit in hits)
            {
                targtWarlock = hit.collider.gameObject.GetComponent<CharacterBase>();
                // A wounded ally must be alive and below its maximum; one such ally is enough.
                if (targtWarlock.HPValue > 0 && targtWarlock.HPValue < targtWarlock.HPValueBase)
                {
                    ii++;
                    break;
                }
            }
            // A wounded ally takes priority: the healer switches to Attack, which for these types
            // plays attack1.
            if (ii > 0)
            {
                _CharecterStates = CStates.Attack;
                return true;
            }
            else if (Physics.Raycast(Warlocktep, raytas, AttackDistance, FindLayer))
            {
                // An enemy in range with no one to heal makes the healer stop and hold position.
                _CharecterStates = CStates.Idle;
                return true;
            }
            else
            {
                // With nothing in range, only a Warlock starts walking; ENG and ENboss3 keep their
                // current state.
                if (thisCharacater == Chacter.Warlock)
                {
                    _CharecterStates = CStates.Walking;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// Fires the projectile at the first target straight ahead; damage is applied later by
    /// archerdone.
    /// </summary>
    public void ArchersAttack()
    {
        RaycastHit hit;
        
        if (Physics.Raycast(transform.position, raytas, out hit, AttackDistance, FindLayer))
        {
            if (hit.collider.gameObject != null)
            {
                targtAttack = hit.collider.gameObject.GetComponent<CharacterBase>();
                ArchersJian.SetActive(true);
                if (thisCharacater == Chacter.Archers)
                {
                    // The 0.2 s tween (0.1 s for other users of this method) matches the wait in
                    // archerdone, so damage lands as the projectile arrives at a point 1 unit
                    // above the target.
                    LeanTween.move(ArchersJian, new Vector3(hit.collider.transform.position.x, hit.collider.transform.position.y + 1.0f, hit.collider.transform.position.z), 0.2f).setEase(LeanTweenType.easeInOutBounce);
                }
                else
                {
                    LeanTween.move(ArchersJian, new Vector3(hit.collider.transform.position.x, hit.collider.transform.position.y + 1.0f, hit.collider.transform.position.z), 0.1f).setEase(LeanTweenType.easeInOutBounce);
                }

                StartCoroutine("archerdone");


                
            }
            // The hit sound plays whenever the ray hits something.
            AudioSourceScript.Audiolib.playHitSounds(thisCharacater, 0);
        }
    }
    /// <summary>
    /// Started by name from ArchersAttack; it damages whatever unit targtAttack holds when the wait
    /// ends.
    /// </summary>
    IEnumerator archerdone()
    {
        if (thisCharacater == Chacter.Archers)
            yield return new WaitForSeconds(0.2f);
        else
            yield return new WaitForSeconds(0.1f);
        targtAttack.beAttack(AttackValue, 0, thisCharacater);
        ArchersJian.SetActive(false);

        //回归原位
        if (thisCharacater == Chacter.Archers)
        {
            // The projectile goes back to its resting spot, which differs by side because setData
            // mirrors it for C/D.
            if (thisTeam == TeamEnum.A || thisTeam == TeamEnum.B)
            {
                ArchersJian.transform.localPosition = new Vector3(1.96f, 0.76f, -0.1f);
            }
            else
            {
                ArchersJian.transform.localPosition = new Vector3(-1.68f, 0.76f, -0.1f);

            }
        }
        else
        {
            ArchersJian.transform.localPosition = new Vector3(-1.85f, 1.12f, -0.06f);
        }

    }

    /// <summary>
    /// Damages every target-layer unit along the ray, not only the first; isr 1 marks a critical
    /// hit that deals 1.5× (40 becomes 60) and is passed on so beAttack can knock the target back.
    /// </summary>
    public void Attack(int isr = 0)
    {

        if (checkisAlive())
        {

            RaycastHit[] hits;



          

            // ENF reaches 4 units beyond its AttackDistance.
            if (thisCharacater == Chacter.ENF)
            {
                hits = Physics.RaycastAll(transform.position, raytas, (AttackDistance) + 4, FindLayer);
            }
            else
            {
                hits = Physics.RaycastAll(transform.position, raytas, AttackDistance, FindLayer);

            }
            foreach (RaycastHit hit in hits)
            {
                targtAttack = hit.collider.gameObject.GetComponent<CharacterBase>();
                if (targtAttack != null)
                {
                    if (isr == 1)
                    {
                        targtAttack.beAttack(AttackValue * 1.5f, isr, thisCharacater);
                    }
                    else
                    {
                        targtAttack.beAttack(AttackValue, isr, thisCharacater);
                    }
                }
            }
            // The hit sound plays once per call even if nothing was hit.
            AudioSourceScript.Audiolib.playHitSounds(thisCharacater, isr);
        }

    }


    /// <summary>
    /// Positive atc is damage and negative atc is healing; fromchacater selects the matchup
    /// multipliers, and iscri 1 adds knockback and critical effects.
    /// </summary>
    public void beAttack(float atc, int iscri, Chacter fromchacater)
    {
        // Once the stage is over, no damage or healing is applied.
        if (waveDonetit.StageOver)
        {
            return;
        }


        if (atc > 0)
        {
            // The first positive hit on an ENK, while bianfuable is false, makes it vanish instead
            // of taking damage.
            if (thisCharacater != Chacter.ENK || bianfuable)
            {
                // Example: 100 damage from FeudalKnights on an ENF with defense 10 becomes 100 ×
                // 0.3 − 10 = 20.
                if (thisCharacater == Chacter.ENF)
                {
                    if (fromchacater == Chacter.FeudalKnights || fromchacater == Chacter.RoyalKnights)
                    {
                        atc = atc * 0.3f;
                    }
                }

                // The reverse matchup: an ENF hitting FeudalKnights or RoyalKnights deals five
                // times its attack before defense.
                if (fromchacater == Chacter.ENF)
                {
                    if (thisCharacater == Chacter.FeudalKnights || thisCharacater == Chacter.RoyalKnights)
                    {
                        atc = atc * 5.0f;
                    }
                }
                // Defense is a flat subtraction applied after the multipliers.
                atc = atc - defenseValue;
                HPValue = HPValue - atc;
                // checkisAlive runs the death handling as soon as HP reaches 0; only survivors get
                // the critical knockback and a bar refresh.
                if (checkisAlive())
                {
                    if (iscri == 1)
                    {
                        behit(false, 3);
                    }
                    refreshblood();
                }

                // Ordinary units get a blood effect, one of four normal or two critical variants,
                // placed in the parent's space 1 unit lower in z than this unit.
                if (thisCharacater != Chacter.EGate && thisCharacater != Chacter.Camp)
                {
                    if (iscri == 0)
                    {
                        bloodsmall = CFX_SpawnSystem.GetNextObject(Global.hitObj[Random.Range(0, 4)], true);
                        bloodsmall.transform.parent = transform.parent;
                        bloodsmall.transform.localPosition = new Vector3(mytrans.localPosition.x, mytrans.localPosition.y + Random.Range(1.0f, 2.0f), mytrans.localPosition.z - 1.0f);
                    }
                    else if (iscri == 1)
                    {
                        bloodsmall = CFX_SpawnSystem.GetNextObject(Global.baojiObj[Random.Range(0, 2)], true);
                        bloodsmall.transform.parent = transform.parent;
                        bloodsmall.transform.localPosition = new Vector3(mytrans.localPosition.x, mytrans.localPosition.y + 2.0f, mytrans.localPosition.z - 1.0f);
                    }
                }
                else if (thisCharacater == Chacter.Camp)
                {
                    // SendMessage calls kingbehit on every component of the Camp object that
                    // defines it.
                    SendMessage("kingbehit");
                    anima.state.SetAnimation(0, aniEnum.behit.ToString(), false);
                    bloodsmall = CFX_SpawnSystem.GetNextObject(Global.egateWoodBehit, true);
                    bloodsmall.transform.parent = transform.parent;
                    bloodsmall.transform.localPosition = new Vector3(mytrans.localPosition.x, mytrans.localPosition.y, mytrans.localPosition.z - 0.1f);
                }
                else if (thisCharacater == Chacter.EGate)
                {
                    // Gates shake and pick their hit effect by exact name; a gate whose name is
                    // not listed only shakes.
                    if (!isdeath)
                    {
                        StartCoroutine(shack());
                        if (this.name == "Egatbattle1" || this.name == "Egate1last" || this.name == "EgateWall" || this.name == "Egate2last")
                        {
                            bloodsmall = CFX_SpawnSystem.GetNextObject(Global.egateWallBehit, true);
                            bloodsmall.transform.parent = transform.parent;
                            bloodsmall.transform.localPosition = new Vector3(mytrans.localPosition.x, mytrans.localPosition.y, mytrans.localPosition.z - 0.1f);
                        }
                        else if (this.name == "Egatewood" || this.name == "Egate3last")
                        {
                            bloodsmall = CFX_SpawnSystem.GetNextObject(Global.egateWoodBehit, true);
                            bloodsmall.transform.parent = transform.parent;
                            bloodsmall.transform.localPosition = new Vector3(mytrans.localPosition.x, mytrans.localPosition.y, mytrans.localPosition.z - 0.1f);
                        }
                        else if (this.name == "Egateice" || this.name == "Egate4last")
                        {
                            bloodsmall = CFX_SpawnSystem.GetNextObject(Global.egateiceBehit, true);
                            bloodsmall.transform.parent = transform.parent;
                            bloodsmall.transform.localPosition = new Vector3(mytrans.localPosition.x, mytrans.localPosition.y, mytrans.localPosition.z - 0.1f);
                        }
                    }
                }
            }
            else if (bianfuable == false)
            {

                // The template is activated first so its clone starts active; the clone plays
                // "run" 6 units above, and the unit is moved 500 units along +x out of play until
                // BianFuBack returns it.
                ArchersJian.SetActive(true);
                Vector3 newPose = new Vector3(transform.position.x, transform.position.y + 6, transform.position.z - 1);
                GameObject tep = (GameObject)Instantiate(ArchersJian, newPose, Quaternion.identity);
                tk2dSpriteAnimator tepani = tep.GetComponent<tk2dSpriteAnimator>();
                tepani.Play("run");
                transform.position = new Vector3(transform.position.x + 500, transform.position.y, transform.position.z);
                StartCoroutine(BianFuBack());
                NGUITools.PlaySound(AudioSourceScript.Audiolib.ENKInOutSd[1]);
            }
        }
        else if (atc < 0)
        {
            // Healing only applies to living units: subtracting a negative atc adds HP, so −15
            // adds 15, then the result is clamped to HPValueBase.
            if (checkisAlive())
            {
                HPValue = HPValue - atc;//吸血
                if (HPValue > HPValueBase)
                {
                    HPValue = HPValueBase;
                }
                refreshblood();
            }
        }



    }

    /// <summary>
    /// Shifts the unit by up to ±0.2 in x and y from originPos for 0.05 s, then snaps it back.
    /// </summary>
    public IEnumerator shack()
    {
        float pntx = Random.Range(-0.2f, 0.2f);
        float pnty = Random.Range(-0.2f, 0.2f);

        transform.localPosition = new Vector3(originPos.x - pntx, originPos.y - pnty, transform.localPosition.z);
        yield return new WaitForSeconds(0.05f);
        transform.localPosition = originPos;
        
    }

    /// <summary>
    /// Brings a vanished ENK back after 3 s, unless it died or the stage ended in the meantime.
    /// </summary>
    IEnumerator BianFuBack()
    {
        yield return new WaitForSeconds(3.0f);
        if (isdeath == false && waveDonetit.StageOver == false)
        {
            // Undoes the 500-unit shift, but never places the unit at a smaller x than the Camp;
            // in that case it lands 4 units to the camp's right.
            float dd = transform.position.x - 500.0f;
            if (dd < BattleManager.battleNow.Camp.transform.position.x)
            {
                dd = BattleManager.battleNow.Camp.transform.position.x + 4;
            }
            transform.position = new Vector3(dd, transform.position.y, transform.position.z);

            Vector3 ttt = new Vector3(transform.position.x - 1.0f, transform.position.y + 6, transform.position.z - 1);
            GameObject tepbf = (GameObject)Instantiate(ArchersJian, ttt, Quaternion.identity);
            tk2dSpriteAnimator bg = tepbf.GetComponent<tk2dSpriteAnimator>();
            bg.Play("runback");
            // From now on hits damage the ENK normally; nothing in this class sets the flag back
            // to false.
            bianfuable = true;

            NGUITools.PlaySound(AudioSourceScript.Audiolib.ENKInOutSd[0]);
        }

    }

    /// <summary>
    /// Scales the bar to the remaining fraction: 30 of 120 HP on an 80-wide bar gives a width of
    /// 20. Resetting bloodShowtime to 0 makes countTime keep the bar visible for about four
    /// seconds.
    /// </summary>
    private void refreshblood()
    {
        if (HPValue > 0)
        {
            float tepw = HPValue / HPValueBase;
            bloodSlot.dimensions = new Vector2(tepw * bloodSlotWidthOrgin, bloodSlot.dimensions.y);
            bloodShowtime = 0;
            bloodSlot.gameObject.SetActive(true);
        }
        else
        {
            // At 0 HP or less the bar is hidden at once, and the value 10 keeps countTime from
            // showing it again.
            bloodShowtime = 10;
            bloodSlot.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// These scratch fields are reused on every Move call.
    /// </summary>
    int incresNum = 0;
    float delta=0;
    float x, y, z;
    /// <summary>
    /// Moves a walking unit one frame along x and recomputes its z depth from y; frozen units do
    /// not move.
    /// </summary>
    void Move()
    {
        if (isFreeZe == false)
        {
            // Example: speed 3, h −1 and a 1/60 s frame give x = 3 × −1 × 2/60 = −0.1.
            delta = Time.deltaTime * 2;
            x = speed * h * delta;
            y = mytrans.localPosition.y;
            z = mytrans.localPosition.z;

            // An afterY of 0 means there is no target row, so y stays unchanged.
            if (afterY != 0)
            {
                // The unit only starts drifting toward afterY once it is more than 6 units from
                // originPos in x.
                if (Mathf.Abs(originPos.x - mytrans.localPosition.x) > 6)
                {
                    // y steps by 0.03 per frame until it is within 0.03 of afterY.
                    if (Mathf.Abs(y - afterY) > 0.03f)
                    {
                        if (y < afterY)
                        {

                            y = y + 0.03f;
                            // Maps y linearly onto z, from 1.75 at yLowPos to 30 at yhightPos:
                            // with yLowPos 0, yhightPos 10 and y 5, z = 0.5 × 28.25 + 1.75 =
                            // 15.875.
                            z = (y - yLowPos) / (yhightPos - yLowPos) * (30.0f - 1.75f) + 1.75f;
                            mytrans.localPosition = new Vector3(mytrans.localPosition.x + x, y, z);
                        }
                        else
                        {
                            y = y - 0.03f;
                            z = (y - yLowPos) / (yhightPos - yLowPos) * (30.0f - 1.75f) + 1.75f;
                            mytrans.localPosition = new Vector3(mytrans.localPosition.x + x, y, z);
                        }
                    }
                    else
                    {
                        z = (y - yLowPos) / (yhightPos - yLowPos) * (30.0f - 1.75f) + 1.75f;
                        mytrans.localPosition = new Vector3(mytrans.localPosition.x + x, y, z);
                    }
                }
                else
                {
                    z = (y - yLowPos) / (yhightPos - yLowPos) * (30.0f - 1.75f) + 1.75f;
                    mytrans.localPosition = new Vector3(mytrans.localPosition.x + x, y, z);
                }
            }
            else
            {
                z = (y - yLowPos) / (yhightPos - yLowPos) * (30.0f - 1.75f) + 1.75f;
                mytrans.localPosition = new Vector3(mytrans.localPosition.x + x, y, z);
            }
        }
        
    }


    /// <summary>
    /// Only chooses the attack animation; nothing here applies damage.
    /// </summary>
    public void doAttackAnima()
    {
     
        // The listed types always play attack1 and never roll for a critical.
        if (thisCharacater == Chacter.Archers ||
            thisCharacater == Chacter.Warlock ||
            thisCharacater == Chacter.Wizards ||
            thisCharacater == Chacter.ENG ||
            thisCharacater == Chacter.ENE ||
            thisCharacater == Chacter.ENH ||
            thisCharacater == Chacter.ENJ ||
            thisCharacater == Chacter.ENK ||
            thisCharacater == Chacter.ENL ||
            thisCharacater == Chacter.ENboss3 ||
            thisCharacater == Chacter.ENboss4 ||
            thisCharacater == Chacter.ENboss6
            )
        {
            anima.state.SetAnimation(0, aniEnum.attack1.ToString(), false);
        }
        else
        {

            // Example: critical 20 gives criticalTep 20, so rolls 0 to 20 (21 of 100) choose the
            // critical animation, attack3, or attack2 for ENboss2.
            tepradon = Random.Range(0, 100);
            if (tepradon <= criticalTep)
            {

                if (thisCharacater == Chacter.ENboss2)
                {
                    anima.state.SetAnimation(0, aniEnum.attack2.ToString(), false);

                }
                else
                {
                    anima.state.SetAnimation(0, aniEnum.attack3.ToString(), false);
                }

            }
            else
            {
                if (thisCharacater == Chacter.ENboss2)
                {
                    anima.state.SetAnimation(0, aniEnum.attack1.ToString(), false);
                }
                else
                {
                    // A non-critical attack plays attack1 or attack2 with equal odds, except
                    // ENboss2, which always plays attack1.
                    if (Random.Range(0, 2) == 0)
                    {
                        anima.state.SetAnimation(0, aniEnum.attack1.ToString(), false);

                    }
                    else
                    {
                        anima.state.SetAnimation(0, aniEnum.attack2.ToString(), false);

                    }
                }
            }
        }

    }



    /// <summary>
    /// Reacts only when the state differs from lastState, then moves walking units every frame.
    /// </summary>
    void Update()
    {
        if (lastState != _CharecterStates)
        {



            if (follow != null)
            {
                // Trail emission is switched off on every state change; only Walking with a
                // non-zero speed turns it back on.
                follow.enableEmission = false;
            }
            if (_CharecterStates == CStates.Death)
            {
                if (anima != null)
                {
                    anima.AnimationName = aniEnum.death.ToString();
                    // A random playback speed of 0.5–1.2 keeps units that die together out of
                    // step.
                    anima.timeScale = Random.Range(0.5f, 1.2f);
                }
				// lastState is set before the early return, so the death branch runs only once.
				lastState = _CharecterStates;
                if (thisCharacater == Chacter.ENboss3)
                {
                    enboss3Eff.Stop(true);
                }

                // The corpse slides 3 to 7 units (the int Random.Range leaves out 8) over 0.6 s:
                // layer 10 toward −x, layer 11 toward +x.
                if (mlayer == 10)
                {
                    
                    LeanTween.moveLocalX(gameObject, (transform.localPosition.x - Random.Range(3, 8)), 0.6f); 
                }else if(mlayer ==11)
                {
                    LeanTween.moveLocalX(gameObject, (transform.localPosition.x + Random.Range(3, 8)), 0.6f); 

                }
                // Returning here skips this frame's Move and the ENboss3 effect handling.
                return;
            }
            else if (_CharecterStates == CStates.Walking)
            {
                // h is set again from the side on every entry into Walking.
                if (mlayer == 10)
                {
                    h = 1;
                }
                else if (mlayer == 11)
                {
                    h = -1;
                }

                // The Camp's run and idle animations depend on car.hasKing.
                if (thisCharacater == Chacter.Camp)
                {
                    if (car.hasKing)
                    {
                        anima.state.SetAnimation(0, aniEnum.run.ToString(), true);
                    }
                    else
                    {
                        anima.state.SetAnimation(0, "runNoKing", true);
                    }
                }
                else
                {
                    anima.state.SetAnimation(0, aniEnum.run.ToString(), true);
                }
                if (follow != null)
                {
                    if (speed != 0)
                        follow.enableEmission = true;
                }

                // A walking archer's projectile is put back at its resting spot, in case an attack
                // left it elsewhere.
                if (thisCharacater == Chacter.Archers)
                {
                    //回归原位
                    if (thisTeam == TeamEnum.A || thisTeam == TeamEnum.B)
                    {
                        ArchersJian.transform.localPosition = new Vector3(1.96f, 0.76f, -0.1f);
                    }
                    else
                    {
                        ArchersJian.transform.localPosition = new Vector3(-1.68f, 0.76f, -0.1f);

                    }
                }
            }
            else if (_CharecterStates == CStates.Attack)
            {
                doAttackAnima();

            }
            else if (_CharecterStates == CStates.Idle)
            {
                if (thisCharacater == Chacter.Camp)
                {
                    if (car.hasKing)
                    {
                        anima.state.SetAnimation(0, aniEnum.idle.ToString(), true);
                    }
                    else
                    {
                        anima.state.SetAnimation(0, "idleNoKing", true);
                    }
                }
                else
                {
                    anima.state.SetAnimation(0, aniEnum.idle.ToString(), true);
                }
            }
            else if (_CharecterStates == CStates.Behit)
            {
                // Gates have no hit animation.
                if (thisCharacater != Chacter.EGate)
                {
                    anima.state.SetAnimation(0, aniEnum.behit.ToString(), false);
                }
            }
            else if (_CharecterStates == CStates.Win)
            {
                if (thisCharacater != Chacter.EGate && thisCharacater != Chacter.Camp)
                {
                    anima.state.SetAnimation(0, aniEnum.win.ToString(), true);
                }
            }
            else if (_CharecterStates == CStates.start)
            {
                anima.state.SetAnimation(0, "start", false);
            }
            else if (_CharecterStates == CStates.H)
            {
                // One of the three H animations is chosen at random.
                string[] hString = new string[3];
                hString[0] = "H1";
                hString[1] = "H2";
                hString[2] = "H3";

                anima.state.SetAnimation(0, hString[Random.Range(0, 3)], false);
            }
            else if (_CharecterStates == CStates.idleNoking)
            {
                anima.state.SetAnimation(0, aniEnum.idleNoKing.ToString(), true);
            }
            lastState = _CharecterStates;



            // ENboss3's effect plays only while it is in Attack, with its sound unless the game is
            // over, and stops in every other state.
            if (Global.startFlag)
            {
                if (thisCharacater == Chacter.ENboss3)
                {
                    if (enboss3Eff != null)
                    {
                        if (_CharecterStates == CStates.Attack)
                        {
                            enboss3Eff.Play(true);
                            if (!Global.isGameOver)
                            {
                                NGUITools.PlaySound(AudioSourceScript.Audiolib.ENboss3Sd[1]);
                            }
                        }
                        else
                        {
                            enboss3Eff.Stop(true);
                        }
                    }
                }
            }
        }

		// Every frame a live walking unit moves; a dead unit other than a gate has its animation
		// name forced to death.
		if (_CharecterStates == CStates.Walking &&  !isdeath)
        {
            Move();
            
        }
		else if(isdeath && thisCharacater!=Chacter.EGate)
		{
			anima.AnimationName = aniEnum.death.ToString();

		}
		
    }

   
    /// <summary>
    /// Ticks once per second for the unit's whole life to run the health-bar timeout.
    /// </summary>
    IEnumerator countTime()
    {

        while (true)
        {
            // Example: a hit sets the value to 0; ticks at 0, 1, 2 and 3 keep the bar visible, and
            // the tick at 4 hides it.
            if (bloodShowtime > 3)
            {
                bloodSlot.gameObject.SetActive(false);
            }
            else
            {
                bloodSlot.gameObject.SetActive(true);
            }
            bloodShowtime++;

            yield return new WaitForSeconds(1);
        }

    }


    /// <summary>
    /// Also acts as the death handler: it returns false from the moment HP is 0 or less, and
    /// callers use that result to skip their own work.
    /// </summary>
    public bool checkisAlive()
    {
        if (HPValue <= 0)
        {
            // A unit with HP ≤ 0 while frozen skips all of this and returns false below; doFreeZe
            // calls this method again when the ice breaks.
            if (!isFreeZe)
            {
                _CharecterStates = CStates.Death;

                // A second or later call on a dead unit returns here, before the effects below.
                if (isdeath)
                {
                    return false;
                }

                if (!isdeath)
                {
                    // The 3 s delay leaves time for the death slide and animation; EGate and Camp
                    // are destroyed at once further down.
                    Destroy(gameObject, 3.0f);

                    if (shadow != null)
                        shadow.SetActive(false);
                    if (!isdeath)
                    {
                        AudioSourceScript.Audiolib.playDeathSounds(thisCharacater, 0);
                    }

                    // A destroyed EGate always moves the battle on; each boss does so only on its
                    // own level, at 16, 32, 48, 64, 80 or 96.
                    if (thisCharacater == Chacter.EGate)
                    {
						
                        BattleManager.battleNow.movetonext();
                    }
                    else if (thisCharacater == Chacter.ENboss1)
                    {
                        if (Global.LevelNow == 16)
                        {
                            BattleManager.battleNow.movetonext();
                        }
                    }
					else if (thisCharacater == Chacter.ENboss2)
					{
						if (Global.LevelNow  == 32)
						{
							BattleManager.battleNow.movetonext();
						}
					}
					else if (thisCharacater == Chacter.ENboss3)
					{
						if (Global.LevelNow  == 48)
						{
							BattleManager.battleNow.movetonext();
						}
					}
					else if (thisCharacater == Chacter.ENboss4)
					{
						if (Global.LevelNow  == 64)
						{
							BattleManager.battleNow.movetonext();
						}
					}
					else if (thisCharacater == Chacter.ENboss5)
					{
						if (Global.LevelNow  == 80)
						{
							BattleManager.battleNow.movetonext();
						}
					}
					else if (thisCharacater == Chacter.ENboss6)
					{
						if (Global.LevelNow  == 96)
						{
							BattleManager.battleNow.movetonext();
						}
					}


                }



                isdeath = true;
                ///兵种统计
                if (thisCharacater == Chacter.Warlock)
                {
                    // Counters drop on the first death whatever the unit's current team.
                    Global.WarlockCount--;
                }
                else if (thisCharacater == Chacter.FeudalKnights)////封建骑士
                {
                    Global.FeudalKnightsCount--;
                }
                else if (thisCharacater == Chacter.RoyalGuards)///镜像冲锋
                {
                    Global.RoyalGuardsCount--;

                }
                else if (thisCharacater == Chacter.Wizards)////异端魔法师
                {
                    Global.WizardsCount--;

                }
                else if (thisCharacater == Chacter.RoyalKnights)////兰斯洛特
                {
                    Global.RoyalKnightsCount--;

                }
                else if (thisCharacater == Chacter.Pikemen)////名刀
                {
                    Global.PikemenCount--;

                }
                else if (thisCharacater == Chacter.EagleWarrior)////金刚
                {
                    Global.EagleWarriorCount--; 
                }

            }
            // killed in the ice: it falls, and counts, once the ice breaks (doFreeZe)
            if (isFreeZe)
            {
                return false;
            }
            // The bar is hidden and bloodShowtime set to 10 so countTime does not show it again.
            bloodSlot.gameObject.SetActive(false);
            bloodShowtime = 10;
            // Layer 9 is not in any mask setData builds, so rays stop hitting the corpse.
            gameObject.layer = 9;
            // The buff particles stop on death.
            if (itmSpartanSoulsIco != null)
            {
                itmSpartanSoulsIco.Stop();
            }
            if (itmFlurryIco != null)
            {
                itmFlurryIco.Stop();
            }


            // Gates pick an explosion by exact name, placed at z 21 with a boom sound and a 1.5 s
            // shake of the battle view: rock for Egate, EgateWall, Egatbattle1, Egate1last and
            // Egate2last, wood for Egatewood and Egate3last, ice for Egateice and Egate4last,
            // desert for Egatedesert and Egate5last, and huoshan for Egatehuoshan and Egate6last.
            if (thisCharacater == Chacter.EGate)
            {
                if (name=="Egate")
                {
                    GameObject tep=Instantiate(BattleManager.battlemanager.EgateRockBoom);
                    tep.transform.parent = transform.parent;
                    tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                    iTween.ShakePosition(BattleManager.battleNow.gameObject,new Vector3(0.8f,0.8f,0), 1.5f);
                    Destroy(gameObject);

                }
                else if (name == "EgateWall" || name == "Egatbattle1")
                {
                    GameObject tep = Instantiate(BattleManager.battlemanager.EgateRockBoom);
                    tep.transform.parent = transform.parent;
                    tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                    iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f, 0.8f, 0), 1.5f);
                    Destroy(gameObject);
                }
                else if (name == "Egatewood")
                {
                    GameObject tep = Instantiate(BattleManager.battlemanager.EgateWoodBoom);
                    tep.transform.parent = transform.parent;
                    tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                    iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f, 0.8f, 0), 1.5f);
                    Destroy(gameObject);
                }
                else if (name == "Egateice")
                {
                    GameObject tep = Instantiate(BattleManager.battlemanager.EgateIceBoom);
                    tep.transform.parent = transform.parent;
                    tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                    iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f, 0.8f, 0), 1.5f);
                    Destroy(gameObject);
                }
                else if (name == "Egatedesert")
                {
                    GameObject tep = Instantiate(BattleManager.battlemanager.EgatedesertBoom);
                    tep.transform.parent = transform.parent;
                    tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                    iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f, 0.8f, 0), 1.5f);
                    Destroy(gameObject);
                }
                else if (name == "Egatehuoshan")
                {
                    GameObject tep = Instantiate(BattleManager.battlemanager.EgatehuoshanBoom);
                    tep.transform.parent = transform.parent;
                    tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                    iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f, 0.8f, 0), 1.5f);
                    Destroy(gameObject);
                }
                else if (name == "Egate1last")
                {
                    GameObject tep = Instantiate(BattleManager.battlemanager.EgateRockBoom);
                    tep.transform.parent = transform.parent;
                    tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                    iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f, 0.8f, 0), 1.5f);
                    Destroy(gameObject);
                }
                else if (name == "Egate2last")
                {
                    GameObject tep = Instantiate(BattleManager.battlemanager.EgateRockBoom);
                    tep.transform.parent = transform.parent;
                    tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                    iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f, 0.8f, 0), 1.5f);
                    Destroy(gameObject);
                }
                else if (name == "Egate3last")
                {
                    GameObject tep = Instantiate(BattleManager.battlemanager.EgateWoodBoom);
                    tep.transform.parent = transform.parent;
                    tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                    iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f, 0.8f, 0), 1.5f);
                    Destroy(gameObject);
                }
                else if (name == "Egate4last")
                {
                    GameObject tep = Instantiate(BattleManager.battlemanager.EgateIceBoom);
                    tep.transform.parent = transform.parent;
                    tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                    iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f, 0.8f, 0), 1.5f);
                    Destroy(gameObject);
                }
                else if (name == "Egate5last")
                {
                    GameObject tep = Instantiate(BattleManager.battlemanager.EgatedesertBoom);
                    tep.transform.parent = transform.parent;
                    tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                    iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f, 0.8f, 0), 1.5f);
                    Destroy(gameObject);
                }
                else if (name == "Egate6last")
                {
                    GameObject tep = Instantiate(BattleManager.battlemanager.EgatehuoshanBoom);
                    tep.transform.parent = transform.parent;
                    tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                    iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f, 0.8f, 0), 1.5f);
                    Destroy(gameObject);
                }

            }
            else if(thisCharacater == Chacter.Camp)
            {
                // Losing the Camp ends the battle: the explosion plays, the wave-over screen opens
                // with init(false), input movement stops and Time.timeScale 0.2 slows the whole
                // game.
                GameObject tep = Instantiate(BattleManager.battlemanager.EgateWoodBoom);
                tep.transform.parent = transform.parent;
                tep.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 21);
                NGUITools.PlaySound(AudioSourceScript.Audiolib.egateBoomSd);
                iTween.ShakePosition(BattleManager.battleNow.gameObject, new Vector3(0.8f, 0.8f, 0), 1.5f);

                GameObject tepx = Instantiate(BattleManager.battlemanager.waveOver);
                waveDonetit wavetit = tepx.GetComponent<waveDonetit>();
                wavetit.init(false);
                Global.isGameOver = true;
                Global.canMove = false;
                Time.timeScale = 0.2f;
                Destroy(gameObject);
            }
			// Every unit that dies unfrozen reaches this report exactly once, because later calls
			// return early above.
			BattleManager.addEmenyMaxnum(thisCharacater,false);
			return false;
        }

        return true;
    }

    /// <summary>
    /// Bosses, gates and the Camp ignore knockback, and the distins argument is replaced by a
    /// random 5–11 (the int Random.Range leaves out 12).
    /// </summary>
    public void behit(bool isall=false,int distins=3)
    {
        if (thisCharacater == Chacter.Camp || thisCharacater == Chacter.EGate || thisCharacater == Chacter.ENboss1 ||  thisCharacater == Chacter.ENboss2
            || thisCharacater == Chacter.ENboss3 || thisCharacater == Chacter.ENboss4 || thisCharacater == Chacter.ENboss5 || thisCharacater == Chacter.ENboss6)
        {
            return;
        }
        
        distins = Random.Range(5, 12);
        // With isall the knockback always happens; otherwise it happens when a 0–100 roll is 80 or
        // less, 81 of 101 outcomes.
        if (isall)
        {
            if (!isFreeZe)
            {
                _CharecterStates = CStates.Behit;

                // Enemy teams are pushed toward +x and all others toward −x, over a random 0.6–1.3
                // s, and Behitdone runs when the tween ends.
                if (thisTeam == TeamEnum.C || thisTeam == TeamEnum.D)
                {
                    LeanTween.moveLocalX(gameObject, (transform.localPosition.x + distins), Random.Range(0.6f,1.3f) ).setOnComplete(Behitdone).setEase(LeanTweenType.linear);

                }
                else
                {
                    LeanTween.moveLocalX(gameObject, (transform.localPosition.x - distins), Random.Range(0.6f, 1.3f)).setOnComplete(Behitdone).setEase(LeanTweenType.linear);

                }
                AudioSourceScript.Audiolib.playBehitSounds(thisCharacater, 0);
            }

        }
        else
        {
            if (Random.Range(0, 101) <= 80)
            {
                if (!isFreeZe)
                {
                    _CharecterStates = CStates.Behit;
                    if (thisTeam == TeamEnum.C || thisTeam == TeamEnum.D)
                    {
                        LeanTween.moveLocalX(gameObject, (transform.localPosition.x + distins), Random.Range(0.6f, 1.3f)).setOnComplete(Behitdone).setEase(LeanTweenType.linear);

                    }
                    else
                    {
                        LeanTween.moveLocalX(gameObject, (transform.localPosition.x - distins), Random.Range(0.6f, 1.3f)).setOnComplete(Behitdone).setEase(LeanTweenType.linear);

                    }
                    AudioSourceScript.Audiolib.playBehitSounds(thisCharacater, 0);
                }
            }

        }

    }

    /// <summary>
    /// A unit that survives its knockback goes back to Walking, and catchemeny can then switch it
    /// to Attack again.
    /// </summary>
    private void Behitdone()
    {
        if (checkisAlive())
        {
            _CharecterStates = CStates.Walking;

        }
    }



    /// <summary>
    /// Picks one wounded ally at random within range, then heals every wounded living ally on a
    /// short ray near it by AttackValue.
    /// </summary>
    public void WarlockAddBlood()
    {
        Vector3 tep;
        // As in doCatchemeny, the search starts 2 units behind the healer.
        if (thisTeam == TeamEnum.A || thisTeam == TeamEnum.B)
        {
            Warlocktep = new Vector3(transform.position.x - 2.0f, transform.position.y, transform.position.z);
        }
        else
        {
            Warlocktep = new Vector3(transform.position.x + 2.0f, transform.position.y, transform.position.z);
        }
        // tempi holds indexes into hits, which is why the entries are cast back to int below;
        // clearing it first keeps earlier calls from leaking in.
        tempi.Clear();//移除
        RaycastHit[] hits = Physics.RaycastAll(Warlocktep, raytas, AttackDistance, mylayer);

        int ii = 0;
        for (var i = 0; i < hits.Length; i++)
        {
            hitWarlock = hits[i];
            targtWarlock = hitWarlock.collider.gameObject.GetComponent<CharacterBase>();
            // This check does not require HP above 0, but the heal loop below skips dead allies.
            if (targtWarlock.HPValue < targtWarlock.HPValueBase)
            {
                ii++;
                tempi.Add(i);//添加
            }
        }
        if (ii > 0)
        {
            // The int Random.Range leaves out its upper bound, so any index into tempi can be
            // chosen.
            int pick = Random.Range(0, tempi.Count);

            tmpx = hits[(int)tempi[pick]].transform.position.x;

            if (thisTeam == TeamEnum.A || thisTeam == TeamEnum.B)
            {
                // The heal ray starts 2.1 units behind the chosen ally and 6 units above it, at z
                // 0.
                tep = new Vector3(tmpx - 2.1f, hits[(int)tempi[pick]].transform.position.y + 6, 0.0f);
            }
            else
            {
                tep = new Vector3(tmpx + 2.1f, hits[(int)tempi[pick]].transform.position.y + 6, 0.0f);
            }
            // A 3-unit ray over the healer's own layer; each hit ally that is alive and wounded is
            // healed through beAttack's negative-value path.
            RaycastHit[] tepx = Physics.RaycastAll(tep, raytas, 3.0f, mylayer);
            // Visible only in the Scene view, for 2 s.
            Debug.DrawRay(tep, raytas, Color.blue, 2);
            foreach (RaycastHit hit in tepx)
            {
                targt = hit.collider.gameObject.GetComponent<CharacterBase>();
                if (targt.HPValue > 0 && targt.HPValue < targt.HPValueBase)
                {
                    targt.beAttack((AttackValue * -1), 0, this.thisCharacater);

                }
            }

            // The heal effect is placed at the chosen ally's x and y with z 6, and its colour
            // depends on the healer's side.
            GameObject tepeff = CFX_SpawnSystem.GetNextObject(Global.addBloodEff, true);
            tep = new Vector3(tmpx, hits[(int)tempi[pick]].transform.position.y, 6.0f);
            tepeff.transform.position = tep;
            tepeff.transform.parent = transform.parent;
            ParticleSystem tepptx = tepeff.GetComponent<ParticleSystem>();
            if (thisTeam == TeamEnum.A || thisTeam == TeamEnum.B)
            {
                tepptx.startColor = new Color32(175, 255, 0, 220);
            }
            else
            {
                tepptx.startColor = new Color32(0, 0, 0, 220);
            }


        }
    }




    /// <summary>
    /// Scratch references shared by doCatchemeny, WarlockAddBlood and the attack methods; each call
    /// overwrites them.
    /// </summary>
    private Vector3 Warlocktep;
    private CharacterBase targtWarlock;
    private CharacterBase targtAttack;
    /// <summary>
    /// Starts false, so an ENK's first hit makes it vanish; BianFuBack sets it true.
    /// </summary>
    public bool bianfuable = false;
    private ArrayList tempi = new ArrayList();

    public ParticleSystem enboss3Eff;



    private int tepradon;

    RaycastHit hitWarlock;
    private float tmpx;
    private CharacterBase targt;



    #region 石化

    /// <summary>
    /// While true, the unit neither moves nor searches for targets, knockback is ignored, and
    /// checkisAlive postpones death.
    /// </summary>
    public bool isFreeZe = false;
    /// <summary>
    /// Only a living unit can be frozen.
    /// </summary>
    public void freeZe(int freezeTime)
    {
        if (checkisAlive())
        {
            isFreeZe = true;
            isrunFlag = false;
            // Restarting by name means a new freeze replaces whatever time was left on the old
            // one; stopping by name only works because the coroutine is also started by name.
            StopCoroutine("doFreeZe");
            StartCoroutine("doFreeZe", freezeTime);
        }
    }

    IEnumerator doFreeZe(int freezeTime)
    {
        // Animation time scale 0 pauses the Spine animation.
        anima.timeScale = 0;
        yield return new WaitForSeconds(freezeTime);
        anima.timeScale = 1;
        isFreeZe = false;
        // A unit killed while frozen dies here, once the ice breaks.
        checkisAlive();
    }

    #endregion

    #region 法师攻击特效

    /// <summary>
    /// Applies one hit to the first target after a random 0.2–0.5 s delay, with a light effect 1
    /// unit lower in z than the target.
    /// </summary>
    public IEnumerator WizardsAttack()
    {
        yield return new WaitForSeconds(Random.Range(0.2f, 0.5f));
        RaycastHit hit;
        if (Physics.Raycast(transform.position, raytas, out hit, AttackDistance, FindLayer))
        {
            CharacterBase tr = hit.collider.gameObject.GetComponent<CharacterBase>();
            if (tr != null)
            {
                tr.beAttack(this.AttackValue, 0, thisCharacater);
                GameObject tep = CFX_SpawnSystem.GetNextObject(Global.wizardslightEff, true);
                tep.transform.position = new Vector3(tr.transform.position.x, tr.transform.position.y, tr.transform.position.z - 1);
                AudioSourceScript.Audiolib.playHitSounds(thisCharacater, 0);

            }

        }

    }

    #endregion

	#region 吸血鬼攻怪

	/// <summary>
	/// After 1 s plays the hit sound; if a non-Camp target is in front, marks it with an effect and
	/// after another second may move it to this unit's team.
	/// </summary>
	public IEnumerator ENHAttack()
	{

        yield return new WaitForSeconds(1);
        AudioSourceScript.Audiolib.playHitSounds(thisCharacater, 0);
       
            if (checkisAlive())
            {
                // The int overload of Random.Range returns 0–99, so critical 25 gives a 25%
                // conversion chance.
                float t = Random.Range(0, 100);
                RaycastHit hit;
                if (Physics.Raycast(transform.position, raytas, out hit, AttackDistance, FindLayer))
                {

                    
                    CharacterBase tr = hit.collider.gameObject.GetComponent<CharacterBase>();

                    if (tr.thisCharacater != Chacter.Camp)
                    {
                        GameObject eff = CFX_SpawnSystem.GetNextObject(Global.ENHeff, true);
                        Vector3 newpos = new Vector3(tr.transform.position.x, tr.transform.position.y + 1, tr.transform.position.z - 1);
                        eff.transform.position = newpos;

                        yield return new WaitForSeconds(1);
                        if (t < critical)
                        {
                            // The target may have died during the wait; checkisAlive both checks
                            // this and handles the death.
                            if (tr != null && tr.checkisAlive())
                            {

                                // The captured unit takes this unit's team, and setData re-derives
                                // its layer, masks, facing and bar colour.
                                tr.thisTeam = this.thisTeam;
                                tr.setData();
                                // Dark colour channels of 0.2 mark the captured unit.
                                tr.anima.skeleton.R = 0.2f;
                                tr.anima.skeleton.G = 0.2f;
                                tr.anima.skeleton.B = 0.2f;
                            }
                        }


                    }

                }

            }

		

	}
	#endregion


	/// <summary>
	/// Launches one EN6ShootBall projectile at each of up to three non-Camp, unfrozen units along
	/// the ray.
	/// </summary>
	public void ENJAttack()
	{
        RaycastHit[] hits = Physics.RaycastAll(transform.position, raytas, AttackDistance, FindLayer);
        int tepnum = 0;
        // The template is activated first so its clones start active, and it stays active
        // afterwards.
        ArchersJian.SetActive(true);
        foreach (RaycastHit hit in hits)
        {
            // RaycastAll returns hits in no guaranteed order, so the three targets are not
            // necessarily the nearest.
            if (tepnum < 3)
            {
                CharacterBase tr = hit.collider.GetComponent<CharacterBase>();
                if (tr.thisCharacater != Chacter.Camp)
                {

                    if (tr.isFreeZe == false)
                    {
                        // The projectile's flight and effect are handled by EN6ShootBall.init,
                        // which gets the target and this GameObject.
                        EN6ShootBall ta = ((GameObject)Instantiate(ArchersJian, transform.position, Quaternion.identity)).GetComponent<EN6ShootBall>();
                        ta.init(tr, 0.0f, false, gameObject);
                        tepnum++;


                    }
                }
            }
            else
            {
                break;
            }

        }
        AudioSourceScript.Audiolib.playHitSounds(thisCharacater, 0);

       
	}

    /// <summary>
    /// Waits 0.1 s before reading localPosition, so placement done right after spawning is included
    /// in originPos.
    /// </summary>
    private IEnumerator getoriginPos()
    {
        yield return new WaitForSeconds(0.1f);
        originPos = transform.localPosition;
    }


    /// <summary>
    /// Only units with a flurry particle system are affected: with vl 1.5, speed 4 becomes 6 and
    /// the animation runs 1.5× faster for flurrytim seconds.
    /// </summary>
    public void DoitmFlurry(float vl,int flurrytim)
    {
        if (itmFlurryIco != null)
        {
            flurrytime = flurrytim;
            if (!Global.isLowDevice)
            {

                itmFlurryIco.Play();
            }

            anima.timeScale = vl;
            speed = speed * vl;


            StartCoroutine(DoitmFlurrydone());
        }
    }

    private int flurrytime;
    private IEnumerator DoitmFlurrydone()
    {
        yield return new WaitForSeconds(flurrytime);
        anima.timeScale = 1;
        // Restores speed to basespeed, the value set in setData for layer-10 units, rather than to
        // the speed held before the buff.
        speed = basespeed;
        if (!Global.isLowDevice)
        {
            itmFlurryIco.Stop();
        }

        
    }



    public void DoitmSpartanSouls(float vl,int sptim)
    {
        if (itmSpartanSoulsIco != null)
        {
            sptime = sptim;
            // Example: vl 2 doubles an attack of 60 to 120 until DoitmSpartanSoulsdone resets it.
            AttackValue *= vl;
            if (!Global.isLowDevice)
            {
                itmSpartanSoulsIco.Play();
            }
            StartCoroutine(DoitmSpartanSoulsdone());
        }
    }
    private int sptime;
    private IEnumerator DoitmSpartanSoulsdone()
    {
        yield return new WaitForSeconds(sptime);
        // Resets attack to baseAttackValue, the boosted value from setData, not to the value held
        // before the buff.
        AttackValue = baseAttackValue;
        if (!Global.isLowDevice)
        {
            itmSpartanSoulsIco.Stop();
        }

    }
    public ParticleSystem itmFlurryIco;

    public ParticleSystem itmSpartanSoulsIco;

    private bool isrunFlag = false;

    private Color32 ngreen =new Color32(175, 255, 0, 80);
    private Color32 nblack = new Color32(0, 0, 0, 80);

    /// <summary>
    /// The most recent hit effect taken from CFX_SpawnSystem; beAttack overwrites it on every hit.
    /// </summary>
    private GameObject bloodsmall;

   
}
