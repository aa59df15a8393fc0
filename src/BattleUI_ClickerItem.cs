/*
 * Drives one clickable card slot in the battle item bar. setChacter deals a card into the slot,
 * picks its sprite variant "0" or "1" and, for hourglass cards, a signed time value. OnPress plays
 * that card when the slot is ready and BattleUI_Items.isdoorOpen is set. It spawns the character
 * through BattleManager, then runs the card's effect on colliders found by Physics.OverlapSphere
 * around one fixed point. Then the nextGet coroutine asks the parent BattleUI_Items to gray out
 * and refill this slot plus a few random others. golengque and lengqueOK run the cooldown fill
 * animation that makes the slot usable again. A slot covered by a rock panel (ItemsTye 1) takes
 * presses that chip the rock away instead of playing the card.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleUI_ClickerItem : MonoBehaviour {
    /// <summary>
    /// Card currently dealt into this slot; set by setChacter and read by OnPress to choose the
    /// effect branch.
    /// </summary>
    public Chacter thisChacter;
    /// <summary>
    /// Every UISprite under this slot, including the slot's own object, except any on an object
    /// named "gougou"; filled once in Start.
    /// </summary>
    public List<UISprite> allchild = new List<UISprite>();
    /// <summary>
    /// Every UILabel under this slot except any on an object named "GailvLabel"; filled once in
    /// Start.
    /// </summary>
    public List<UILabel> allLabel = new List<UILabel>();
    public UISprite ICO;
    public UISprite ICOGray;
    BattleUI_Items btitems;
    UIButton uibutton;
    public UILabel labelTxt;
    /// <summary>
    /// Signed seconds for an hourglass card: positive for the "0" variant, negated for the "1"
    /// variant. Set in setChacter and applied in OnPress.
    /// </summary>
    public int Card_HourglassTime;
    public Camera UIcam;
    public GameObject iceblock;
    /// <summary>
    /// Index of this slot; nextGet adds it to needreset alongside indexes drawn from 0 to
    /// BattleManager.ITEM_COUNT, so it shares the range used by btitems.clickItems.
    /// </summary>
    public int thisNo;
    /// <summary>
    /// Shared across all slots; holds -1 until the first Card_Boom slot pressed on level 1 while
    /// Global.startFlag is set, then keeps that slot's thisNo.
    /// </summary>
    public static int teach1clickd = -1;
    /// <summary>
    /// True while the slot is locked. OnPress sets it as soon as a card is played, golengque sets
    /// it again, lengqueOK clears it, and setNormal only restores the slot when it is false.
    /// </summary>
    public bool isLengque;
    /// <summary>
    /// Targets chosen for backup effects; may hold the same object more than once because picks are
    /// drawn with replacement.
    /// </summary>
    private BetterList<GameObject> BackUptarget = new BetterList<GameObject>();
    /// <summary>
    /// Candidate pool that passed the variant's filter, from which BackUptarget is sampled.
    /// </summary>
    private BetterList<GameObject> BackUptargetTep = new BetterList<GameObject>();
    public GameObject Card_Backupstart0;
    public GameObject Card_Backupstart1;
    public GameObject Card_Armageddon;
    /// <summary>
    /// BaseItemsType.None means a normal card; setRockPanle sets it to 1 while a rock panel covers
    /// the slot, and OnPress returns it to None when the rock is cleared.
    /// </summary>
    public int ItemsTye;
    /// <summary>
    /// Static press counter shared by every slot; each slot's Start resets it to 0, and it grows on
    /// every accepted card press or rock hit.
    /// </summary>
    public static int tappsper = 0;

    void Start() {
        // Runs once per slot, so with several slots the shared counter is zeroed several times
        // during scene start.
        tappsper = 0;
        isLengque = false;
        // Tint for the gray duplicate icon; ICO is drawn over it with a fill amount during
        // cooldown, so this tint shows through the unfilled part.
        ICOGray.color = new Color(0.4f, 0.01f, 0.4f, 1);
        // The slot expects to be a direct child of a BattleUI_Items; nextGet depends on btitems
        // for clickItems, setGrayAll and getNewItems.
        btitems = transform.parent.GetComponent<BattleUI_Items>();
        uibutton = GetComponent<UIButton>();
        // GetComponentsInChildren includes this transform itself, so the slot's own sprite or
        // label is collected too.
        Transform[] tmsall = this.GetComponentsInChildren<Transform>();
        foreach (Transform tms in tmsall) {
            UISprite go = tms.gameObject.GetComponent<UISprite>();
            if (go != null && tms.gameObject.name != "gougou") allchild.Add(go);
            UILabel gos = tms.gameObject.GetComponent<UILabel>();
            if(gos!=null && tms.gameObject.name != "GailvLabel") allLabel.Add(gos);
        }
        // Publishes this slot's UI camera through a static on BattleUI_Items; every slot writes
        // it, so the last slot to start wins.
        BattleUI_Items.UIcamer = UIcam;
        // Effect prefabs are loaded once here so that OnPress can instantiate them without going
        // back to Resources each time.
        Card_Backupstart0 =  (GameObject)Resources.Load("lizi/Card_Backupstart0");
        Card_Backupstart1 = (GameObject)Resources.Load("lizi/Card_Backupstart1");
        Card_Armageddon = (GameObject)Resources.Load("lizi/Card_Armageddon");
    }

    /// <summary>
    /// Records the 0 or 1 variant chosen in setChacter for boom, trick, backup and frozen cards;
    /// OnPress reads the variant back from ICO.spriteName instead.
    /// </summary>
    int flagi = 0;
    /// <summary>
    /// Deals a card into the slot. Hourglass, boom, trick, backup and frozen cards get a coin-flip
    /// variant whose sprite name is the card name plus "0" or "1". Any other card uses its plain
    /// name. OnPress compares ICO.spriteName with strings such as "Card_Boom0", so those names must
    /// stay in step with Chacter.ToString(). isstart is not read.
    /// </summary>
    public void setChacter(Chacter chacter, bool isstart=false) {
        flagi = 0;
        thisChacter = chacter;
        if (thisChacter==Chacter.Card_Hourglass) {
            // Integer Random.Range excludes the upper bound, so num is 0 to 100 (101 values). The
            // ladder gives 1 s for 0–34 (35 values), 2 s for 35–59 (25), 3 s for 60–74 (15), 4 s
            // for 75–89 (15) and 5 s for 90–100 (11).
            int num = Random.Range(0, 101);
            if (num<35) {
                Card_HourglassTime = 1;
            } else if (num < 60) {
                Card_HourglassTime = 2;
            } else if (num < 75) {
                Card_HourglassTime =3 ;
            } else if (num < 90) {
                Card_HourglassTime = 4;
            } else if (num <= 100) {
                Card_HourglassTime = 5;
            }
            // Variant 0 keeps the time positive and shows it as "+N" with a white-to-yellow
            // gradient. Variant 1 negates it, for example 3 becomes -3, shown as "-3" in
            // gray-to-white.
            if (Random.Range(0,2) == 0) {
                ICO.spriteName = chacter.ToString() + "0";
                ICOGray.spriteName = chacter.ToString() + "0";
                labelTxt.text = "+"+Card_HourglassTime.ToString();
                labelTxt.gradientTop = new Color32(255, 255, 255, 255);
                labelTxt.gradientBottom = new Color32(255, 237, 0, 255);
                labelTxt.effectColor = new Color32(55, 60, 0, 198);
            } else {
                ICO.spriteName = chacter.ToString() + "1";
                ICOGray.spriteName = chacter.ToString() + "1";
                Card_HourglassTime = Card_HourglassTime * -1;
                labelTxt.text = Card_HourglassTime.ToString();
                labelTxt.gradientTop = new Color32(150, 150, 150, 255);
                labelTxt.gradientBottom = new Color32(255, 255, 255, 255);
                labelTxt.effectColor = new Color32(17, 0, 0, 165);

            }
            // Only hourglass cards show the label on the slot; every other branch hides it.
            labelTxt.gameObject.SetActive(true);
        } else if (thisChacter == Chacter.Card_Boom) {
            if (Random.Range(0, 2) == 0) {
                ICO.spriteName = chacter.ToString() + "0";
                ICOGray.spriteName = chacter.ToString() + "0";
                flagi = 0;
            } else {
                ICO.spriteName = chacter.ToString() + "1";
                ICOGray.spriteName = chacter.ToString() + "1";
                flagi = 1;
            }
            labelTxt.gameObject.SetActive(false);
        } else if (thisChacter == Chacter.Card_Trick) {
            if (Random.Range(0, 2) == 0) {
                ICO.spriteName = chacter.ToString() + "0";
                ICOGray.spriteName = chacter.ToString() + "0";
                flagi = 0;
            } else {
                ICO.spriteName = chacter.ToString() + "1";
                ICOGray.spriteName = chacter.ToString() + "1";
                flagi = 1;
            }
            labelTxt.gameObject.SetActive(false);
        } else if (thisChacter == Chacter.Card_Backup) {
            if (Random.Range(0, 2) == 0) {
                ICO.spriteName = chacter.ToString() + "0";
                ICOGray.spriteName = chacter.ToString() + "0";
                flagi = 0;
            } else {
                ICO.spriteName = chacter.ToString() + "1";
                ICOGray.spriteName = chacter.ToString() + "1";
                flagi = 1;
            }
            labelTxt.gameObject.SetActive(false);
        } else if (thisChacter == Chacter.Card_Frozen) {
            if (Random.Range(0, 2) == 0) {
                ICO.spriteName = chacter.ToString() + "0";
                ICOGray.spriteName = chacter.ToString() + "0";
                flagi = 0;
            } else {
                ICO.spriteName = chacter.ToString() + "1";
                ICOGray.spriteName = chacter.ToString() + "1";
                flagi = 1;
            }
            labelTxt.gameObject.SetActive(false);
        } else {
            // Cards without variants use the bare enum name as their sprite, with no "0" or "1"
            // suffix.
            ICO.spriteName = chacter.ToString();
            ICOGray.spriteName = chacter.ToString();
            labelTxt.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Slot indexes to gray out and refill after a play; static, so all slots share one list, which
    /// nextGet clears and rebuilds each time.
    /// </summary>
    public static BetterList<int> needreset = new BetterList<int>();


    /// <summary>
    /// Press handler called with isPressed true on press and false on release; only presses do
    /// anything, and nothing happens once the game is over or while Global.isUI is set. A normal
    /// card is played only when the slot is not locked. A rock-covered slot only takes rock hits.
    /// </summary>
    public void OnPress(bool isPressed) {
        if (!isPressed || Global.isGameOver || Global.isUI) {
            return;
        }
        if (ItemsTye == BaseItemsType.None && BattleUI_Items.isdoorOpen) {
            if (!isLengque && BattleUI_Items.isdoorOpen) {
                tappsper++;
                // Remembers which slot the player first used for a Card_Boom in the level-1
                // opening, and only while teach1clickd is still -1.
                if (Global.LevelNow == 1 && Global.startFlag && teach1clickd == -1  && thisChacter == Chacter.Card_Boom) { teach1clickd = thisNo; }
                // Locks the slot at once so repeat presses before nextGet and the cooldown take
                // effect are ignored by the check above.
                isLengque = true;

                // ctemp is a detached copy of the icon used for the fly-out animation. Its anchors
                // are cleared so it no longer stretches to the slot, and it is drawn above the
                // slot at depth 18.
                GameObject ctemp = Instantiate(ICO.gameObject) as GameObject;
                // The card is handed to BattleManager before any branch runs, so every card type,
                // including the effect cards below, goes through CreatCharacater.
                BattleManager.battlemanager.CreatCharacater(thisChacter);
                lizi();
                var uisTep = ctemp.GetComponent<UISprite>();
                uisTep.leftAnchor.Set(null, 0f, 0f);
                uisTep.rightAnchor.Set(null, 0f, 0f);
                uisTep.bottomAnchor.Set(null, 0f, 0f);
                uisTep.topAnchor.Set(null, 0f, 0f);
                uisTep.depth = 18;
                ctemp.transform.parent = this.transform;
                ctemp.transform.localScale = new Vector3(0.8F, 0.8F, 1);
                ctemp.transform.localPosition = new Vector3(0, 130, 0);
                // ctemp2 is a second icon copy parented under ctemp, offset and tinted translucent
                // black at depth 17 so it reads as a drop shadow. Destroying ctemp later also
                // removes it.
                GameObject ctemp2 = Instantiate(ICO.gameObject) as GameObject;
                ctemp2.transform.parent = ctemp.transform;
                ctemp2.transform.localPosition = new Vector3(9.3F, -20.0F, 7.4F);
                ctemp2.transform.localScale = new Vector3(1.03f, 1.03f, 1);
                var uis2 = ctemp2.GetComponent<UISprite>();
                uis2.leftAnchor.Set(null, 0f, 0f);
                uis2.rightAnchor.Set(null, 0f, 0f);
                uis2.bottomAnchor.Set(null, 0f, 0f);
                uis2.topAnchor.Set(null, 0f, 0f);
                uis2.depth = 17;
                uis2.color= new Color32(0, 0, 0, 168);
                if (thisChacter==Chacter.Card_Invalid) {
                    iTween.PunchScale(ctemp, new Vector3(0.83F, 0.83F, 1), 0.6f);
                    AudioSourceScript.Audiolib.Play_Card_Invalid();
                    uisTep.spriteName = "Card_InvalidIco";
                    ctemp2.SetActive(false);


                    // Tutorial popups in this method fire only while their PlayerPrefs-backed
                    // counter is below 2; each play increments and saves it, so each popup appears
                    // on at most two plays.
                    if (Global.Card_InvalidTeach < 2) {

                        GameObject teachCardgo = (GameObject)Instantiate(Resources.Load("teach/teachCard"));
                        teachCard tcard = teachCardgo.GetComponent<teachCard>();
                        
				       tcard.thiscard = Chacter.Card_Invalid;
                        Global.Card_InvalidTeach++;
                        PlayerPrefs.SetInt("Card_InvalidTeach", Global.Card_InvalidTeach);
                    }
                } else if (thisChacter == Chacter.Card_Hourglass) {
                    // Replaces the elapsed keeper value with the card's signed time and restarts
                    // the keeper. For example, TimeGiven 60, timeKeeper 12.5 and a +3 card give
                    // TimeGiven 50.5 with timeKeeper 0.
                    Global.TimeGiven = Global.TimeGiven - Global.timeKeeper + Card_HourglassTime;
                    Global.timeKeeper = 0f;
                    // Positive and negative hourglass cards differ only in icon, sound and, for
                    // the negative one, the tutorial popup.
                    if (Card_HourglassTime>0) {
                        uisTep.spriteName = "Card_Hourglass0Ico";
                        uis2.spriteName = "Card_Hourglass0Ico";
                        NGUITools.PlaySound(AudioSourceScript.Audiolib.Card_Hourglass0);
                    } else {
                        uisTep.spriteName = "Card_Hourglass1Ico";
                        uis2.spriteName = "Card_Hourglass1Ico";
                        NGUITools.PlaySound(AudioSourceScript.Audiolib.Card_Hourglass1);
                        if (Global.cardloudouTeach < 2) {
                            GameObject teachCardgo = (GameObject)Instantiate(Resources.Load("teach/teachCard"));
                            teachCard tcard = teachCardgo.GetComponent<teachCard>();
                            tcard.thiscard = Chacter.Card_Hourglass;
                            Global.cardloudouTeach++;
                            PlayerPrefs.SetInt("cardloudouTeach", Global.cardloudouTeach);
                        }
                    }
                    uisTep.width = 93;
                    uisTep.height = 137;
                    uis2.width = 93;
                    uis2.height = 137;
                    ctemp.transform.localPosition = new Vector3(50, 50, 0);
                    ctemp.transform.localScale = new Vector3(0.6F, 0.6F, 1);
                    ctemp2.transform.localScale = new Vector3(0.9f, 0.9f, 1);

                    LeanTween.rotateAround(ctemp, Vector3.forward, 720, 0.8F).setEase(LeanTweenType.easeOutCubic);
                    LeanTween.moveLocalY(ctemp, 220, 0.6F).setEase(LeanTweenType.easeOutBack);

                    // The floating "+N"/"-N" text is a clone of labelTxt, so it carries the text
                    // and colors set in setChacter; it is destroyed with the icon after 0.6 s.
                    GameObject ctemp3 = Instantiate(labelTxt.gameObject) as GameObject;
                    var uisTep3 = ctemp3.GetComponent<UILabel>();
                    uisTep3.leftAnchor.Set(null, 0f, 0f);
                    uisTep3.rightAnchor.Set(null, 0f, 0f);
                    uisTep3.bottomAnchor.Set(null, 0f, 0f);
                    uisTep3.topAnchor.Set(null, 0f, 0f);
                    uisTep3.depth = 18;
                    ctemp3.transform.parent = this.transform;
                    ctemp3.transform.localPosition = new Vector3(-30, 50, 0);
                    ctemp3.transform.localScale = new Vector3(1, 1, 1);
                    LeanTween.moveLocalY(ctemp3, 220, 0.6F).setEase(LeanTweenType.easeOutBack);
                    iTween.PunchScale(ctemp3, new Vector3(3.1f, 3.1f, 1), 1);
                    Destroy(ctemp3, 0.6f);


                    // Adds the signed seconds to a running total, so a negative card lowers
                    // Global.times.
                    Global.times += Card_HourglassTime;
                } else if (thisChacter == Chacter.Card_Glod) {
                    ctemp2.SetActive(false);
                    BattleManager.increaseGlod();
                    uisTep.spriteName = "Card_GlodIco";
                    uisTep.width = 90;
                    uisTep.height = 90;
                    ctemp.transform.localPosition = new Vector3(50, 50, 0);
                    ctemp.transform.localScale = new Vector3(0.8F, 0.8F, 1);
                    LeanTween.moveLocalY(ctemp, 220, 0.6F).setEase(LeanTweenType.easeOutBack);

                    GameObject ctemp3 = Instantiate(labelTxt.gameObject) as GameObject;
                    var uisTep3 = ctemp3.GetComponent<UILabel>();
                    ctemp3.SetActive(true);
                    uisTep3.gradientTop = new Color32(255, 255, 255, 255);
                    uisTep3.gradientBottom = new Color32(255, 237, 0, 255);
                    uisTep3.effectColor = new Color32(55, 60, 0, 198);
                    uisTep3.text = Global.Coinsper.ToString();
                    uisTep3.leftAnchor.Set(null, 0f, 0f);
                    uisTep3.rightAnchor.Set(null, 0f, 0f);
                    uisTep3.bottomAnchor.Set(null, 0f, 0f);
                    uisTep3.topAnchor.Set(null, 0f, 0f);
                    uisTep3.depth = 18;
                    // The second depth assignment overrides the first, leaving the floating coin
                    // label at depth 19.
                    uisTep3.depth = 19;
                    ctemp3.transform.parent = this.transform;
                    ctemp3.transform.localPosition = new Vector3(-20, 50, 0);
                    ctemp3.transform.localScale = new Vector3(1, 1, 1);
                    LeanTween.rotateAround(ctemp, Vector3.forward, 720, 0.8F).setEase(LeanTweenType.easeOutCubic);
                    LeanTween.moveLocalY(ctemp3, 220, 0.6F).setEase(LeanTweenType.easeOutBack);
                    iTween.PunchScale(ctemp3, new Vector3(2.1f,2.1f, 1), 1);
                    Destroy(ctemp3, 0.6f);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.pikeupCoins);
                } else if (thisChacter == Chacter.Card_Boom) {
                    // Bomb cards hide both icon copies and show a pooled bomb object instead.
                    ctemp.SetActive(false);
                    ctemp2.SetActive(false);
                    GameObject boomTemp = CFX_SpawnSystem.GetNextObject(Global.cardboom);
                    boomboom bom = boomTemp.GetComponent<boomboom>();
                    boomTemp.transform.parent = this.transform;
                    boomTemp.transform.localPosition = new Vector3(0, 130, 0);
                    // Moves the bomb from UI space into battle space: its UI world position goes
                    // to a screen point through UIcam, then back to the world through
                    // BattleManager.battleCam. It is then unparented so it stays in the battle
                    // world, and pinned to z = -1.
                    Vector3 heretem = UIcam.WorldToScreenPoint(boomTemp.transform.position);
                    Vector3 lasttem = BattleManager.battleCam.ScreenToWorldPoint(heretem);
                    boomTemp.transform.position = lasttem;
                    boomTemp.transform.parent = null;
                    boomTemp.transform.position = new Vector3(boomTemp.transform.position.x, boomTemp.transform.position.y, -1);
                    if (ICO.spriteName == "Card_Boom0") {
                        bom.boomIco.SetSprite("Card_Boom0");
                        // Variant 0 searches radius 13 around the fixed battle point with layer
                        // mask 5120 and strikes a random hit collider's position.
                        Collider[] bet= Physics.OverlapSphere(new Vector3(25.73F, 13.45F, 11.80F), 13, 5120);
                        if (bet.Length > 0) {
                            Vector3 poss = bet[Random.Range(0, bet.Length)].transform.position;
                            bom.doAttack(poss, true, false);
                        } else {
                            // With nothing in range, the bomb lands at a random spot: x is 5 to 30
                            // past the start position's parent, y is inside the range stored in
                            // EgateGo[0], and z is y mapped linearly from that range onto 1.75 to
                            // 30. For example, with range 10 to 20 and y = 15, z = 0.5 × 28.25 +
                            // 1.75 = 15.875.
                            float xset = Random.Range(BattleManager.startpos.transform.parent.localPosition.x + 5, BattleManager.startpos.transform.parent.localPosition.x + 30);
                            float yset = Random.Range(BattleManager.battleNow.EgateGo[0].x, BattleManager.battleNow.EgateGo[0].y);
                            float zset = ((((yset - BattleManager.battleNow.EgateGo[0].x) / (BattleManager.battleNow.EgateGo[0].y - BattleManager.battleNow.EgateGo[0].x)) * (30F - 1.75F)) + 1.75F);
                            bom.doAttack(new Vector3(xset, yset, zset), true, true);
                        }
                        if (Global.cardBombTeach < 2) {

                            GameObject teachCardgo = (GameObject)Instantiate(Resources.Load("teach/teachCard"));
                            teachCard tcard = teachCardgo.GetComponent<teachCard>();
                            tcard.thiscard = Chacter.Card_Boom;
                            Global.cardBombTeach++;
                            PlayerPrefs.SetInt("cardBombTeach", Global.cardBombTeach);
                        }
                    } else {
                        bom.boomIco.SetSprite("Card_Boom1");
                        // Variant 1 uses a wider radius of 18 and layer mask 6144, and passes
                        // false as the second doAttack argument.
                        Collider[] bet = Physics.OverlapSphere(new Vector3(25.73F, 13.45F, 11.80F), 18, 6144);
                        if (bet.Length > 0) {
                            Vector3 poss = bet[Random.Range(0, bet.Length)].transform.position;
                            bom.doAttack(poss, false, false);
                        } else {
                            float xset = Random.Range(BattleManager.startpos.transform.parent.localPosition.x + 5, BattleManager.startpos.transform.parent.localPosition.x + 30);
                            float yset = Random.Range(BattleManager.battleNow.EgateGo[0].x, BattleManager.battleNow.EgateGo[0].y);
                            float zset = ((((yset - BattleManager.battleNow.EgateGo[0].x) / (BattleManager.battleNow.EgateGo[0].y - BattleManager.battleNow.EgateGo[0].x)) * (30F - 1.75F)) + 1.75F);
                            bom.doAttack(new Vector3(xset, yset, zset), false, true);
                        }
                    }
                    // Global.bombs, Global.tricks, Global.backup and Global.frozen count how many
                    // cards of each kind were played.
                    Global.bombs++;
                } else if (thisChacter == Chacter.Card_Trick) {
                    ctemp.SetActive(false);
                    ctemp2.SetActive(false);
                    // Trick variant 0 plays its effect above the slot and calls behit(true, 3) on
                    // every collider within radius 20 on mask 5120; every hit collider is expected
                    // to carry a CharacterBase.
                    if (ICO.spriteName == "Card_Trick0") {
                        GameObject ticj0 = CFX_SpawnSystem.GetNextObject(Global.Card_Trick0Pr);
                        ticj0.transform.parent = this.transform;
                        ticj0.transform.localScale = new Vector3(0.8F, 0.8F, 1);
                        ticj0.transform.localPosition = new Vector3(0, 160, 0);
                        Collider[] hittemp = Physics.OverlapSphere(new Vector3(25.73F, 13.45F, 11.80F), 20, 5120);
                        if (hittemp.Length > 0) {
                            foreach (Collider hit in hittemp) {
                                CharacterBase mychartor = hit.gameObject.GetComponent<CharacterBase>();
                                mychartor.behit(true, 3);
                            }
                        }
                        NGUITools.PlaySound(AudioSourceScript.Audiolib.Card_Trick0);


                        if (Global.cardTickTeach < 2) {

                            GameObject teachCardgo = (GameObject)Instantiate(Resources.Load("teach/teachCard"));
                            teachCard tcard = teachCardgo.GetComponent<teachCard>();
                            
				       tcard.thiscard = Chacter.Card_Trick;
                            Global.cardTickTeach++;
                            PlayerPrefs.SetInt("cardTickTeach", Global.cardTickTeach);
                        }
                    } else {
                        GameObject ticj1 = CFX_SpawnSystem.GetNextObject(Global.Card_Trick1Pr);
                        ticj1.transform.parent = this.transform;
                        ticj1.transform.localScale = new Vector3(0.8F, 0.8F, 1);
                        ticj1.transform.localPosition = new Vector3(0, 160, 0);
                        // Trick variant 1 does the same with mask 6144 and a different effect
                        // prefab and sound.
                        Collider[] hittemp = Physics.OverlapSphere(new Vector3(25.73F, 13.45F, 11.80F), 20, 6144);
                        if (hittemp.Length > 0) {
                            foreach (Collider hit in hittemp) {
                                CharacterBase mychartor = hit.gameObject.GetComponent<CharacterBase>();
                                mychartor.behit(true, 3);
                            }
                        }
                        NGUITools.PlaySound(AudioSourceScript.Audiolib.Card_Trick1);
                    }
                    Global.tricks++;
                } else if (thisChacter == Chacter.Card_Backup) {
                    ctemp.SetActive(false);
                    ctemp2.SetActive(false);
                    // The target lists are fields reused between plays, so they are emptied before
                    // each backup play.
                    BackUptarget.Clear();
                    BackUptargetTep.Clear();
                    if (ICO.spriteName == "Card_Backup0") {
                        // Backup variant 0 gathers living characters that are not Camp within
                        // radius 25 on mask 5120.
                        Collider[] cards0 = Physics.OverlapSphere(new Vector3(25.73F, 13.45F, 11.80F), 25, 5120);
                        int mylength = 0;
                        if (cards0.Length > 0) {
                            foreach (Collider c0 in cards0) {
                                var charater0 = c0.gameObject.GetComponent<CharacterBase>();
                                if(charater0.HPValue>0 && charater0.thisCharacater != Chacter.Camp) { 
                                    BackUptargetTep.Add(c0.gameObject);
                                    mylength++;
                                }
                            }
                        }
                        int rs = 0;
                        // Draws Global.Card_BackupCount targets with replacement, so one target
                        // can be picked several times. For example, with 2 candidates and a count
                        // of 3, three picks are made among those two. With no candidates, no picks
                        // are made.
                        for (int i = 0; i < Global.Card_BackupCount; i++) {
                            if (mylength > 0) {
                                rs = Random.Range(0, mylength);
                                BackUptarget.Add(BackUptargetTep[rs]);
                            }
                        }
                        // Each chosen target gets its own effect that starts at a random x just
                        // above the slot and is sent to the target through
                        // Card_Backupstart.gothere.
                        foreach (GameObject go in BackUptarget) {
                            GameObject lizigo = Instantiate(Card_Backupstart0) as GameObject;
                            lizigo.transform.parent = this.transform;
                            lizigo.transform.localPosition = new Vector3(Random.Range(-30, 30), 120, 0);
                            Card_Backupstart gobackup = lizigo.GetComponent<Card_Backupstart>();
                            gobackup.gothere(go);
                        }
                        // With no candidates, one untargeted effect is launched so the play still
                        // shows feedback. It rises to a random height of 250 to 400 over 0.6 to 1
                        // s.
                        if (mylength > 0) {
                        } else {
                            GameObject lizigo = (GameObject)Instantiate(Resources.Load("lizi/Card_Backupstart0"));
                            lizigo.transform.parent = this.transform;
                            lizigo.transform.localPosition = new Vector3(Random.Range(-30, 30), 120, 0);
                            LeanTween.moveLocalY(lizigo, Random.Range(250, 400), Random.Range(0.6f, 1));
                        }
                        NGUITools.PlaySound(AudioSourceScript.Audiolib.Card_Backup0);
                    } else {
                        BackUptarget.Clear();
                        BackUptargetTep.Clear();
                        // Backup variant 1 uses radius 20 on mask 6144 and leaves out EGate and
                        // any character whose enum name contains "boss".
                        Collider[] cards0 = Physics.OverlapSphere(new Vector3(25.73F, 13.45F, 11.80F), 20, 6144);
                        int mylength = 0;
                        if (cards0.Length > 0) {
                            foreach (Collider c0 in cards0) {
                                var charater0 = c0.gameObject.GetComponent<CharacterBase>();
                                if (charater0.HPValue > 0 && charater0.thisCharacater != Chacter.EGate && charater0.thisCharacater.ToString().IndexOf("boss") == -1) {
                                    BackUptargetTep.Add(c0.gameObject);
                                    mylength++;
                                } 
                            }
                        }
                        int rs = 0;
                        for (int i = 0; i < Global.Card_BackupCount; i++) {
                            if (mylength > 0) {
                                rs = Random.Range(0, mylength);
                                BackUptarget.Add(BackUptargetTep[rs]);
                            }
                        }
                        foreach (GameObject go in BackUptarget) {
                            GameObject lizigo = Instantiate(Card_Backupstart1) as GameObject;
                            lizigo.transform.parent = this.transform;
                            lizigo.transform.localPosition = new Vector3(Random.Range(-30, 30), 120, 0);
                            Card_Backupstart gobackup = lizigo.GetComponent<Card_Backupstart>();
                            gobackup.gothere(go);
                        }
                        // The untargeted fallback here reuses the variant-0 prefab, not
                        // Card_Backupstart1.
                        if (mylength == 0) {
                            GameObject lizigo = Instantiate(Card_Backupstart0) as GameObject;
                            lizigo.transform.parent = this.transform;
                            lizigo.transform.localPosition = new Vector3(Random.Range(-30, 30), 120, 0);
                            LeanTween.moveLocalY(lizigo, Random.Range(250, 400), Random.Range(0.6f, 1));
                        }
                        NGUITools.PlaySound(AudioSourceScript.Audiolib.Card_Backup1);
                        if (Global.cardBackUpTeach < 2) {
                            GameObject teachCardgo = (GameObject)Instantiate(Resources.Load("teach/teachCard"));
                            teachCard tcard = teachCardgo.GetComponent<teachCard>();
                            tcard.thiscard = Chacter.Card_Backup;
                            Global.cardBackUpTeach++;
                            PlayerPrefs.SetInt("cardBackUpTeach", Global.cardBackUpTeach);
                        }
                    }
                    Global.backup++;
                } else if (thisChacter == Chacter.Card_Frozen) {
                    // Frozen variant 0 targets living characters that are not Camp within radius
                    // 25 on mask 5120 and are not already frozen, so no target gets a second ice
                    // block.
                    if (ICO.spriteName == "Card_Frozen0") {
                        GameObject ticj0 = CFX_SpawnSystem.GetNextObject(Global.Card_Frozen0);
                        ctemp.SetActive(false);
                        ctemp2.SetActive(false);
                        ticj0.transform.parent = this.transform;
                        ticj0.transform.localPosition = new Vector3(0, 130, 0);
                        ticj0.transform.localScale = Vector3.one;
                        BackUptarget.Clear();
                        BackUptargetTep.Clear();
                        Collider[] cards0 = Physics.OverlapSphere(new Vector3(25.73F, 13.45F, 11.80F), 25, 5120);
                        if (cards0.Length > 0) {
                            foreach (Collider c0 in cards0) {
                                var charater0 = c0.gameObject.GetComponent<CharacterBase>();
                                if (charater0.HPValue>0 && charater0.thisCharacater != Chacter.Camp&& !charater0.isFreeZe) {
                                    // Each ice block is placed 0.1 in front of the target on z and
                                    // parented to the battle character container. Its time matches
                                    // the freeze duration so both end together.
                                    Vector3 goPos = new Vector3(c0.transform.position.x, c0.transform.position.y, c0.transform.position.z - 0.1f);
                                    GameObject golizi = CFX_SpawnSystem.GetNextObject(Global.iceblock);
                                    golizi.transform.position = goPos;
                                    golizi.transform.parent = BattleManager.chacterInbattlePare.transform;
                                    iceBlockBase bb = golizi.GetComponent<iceBlockBase>();
                                    bb.time =Global.Card_FrozenTime;
                                    if (charater0 != null) {
                                        charater0.freeZe(Global.Card_FrozenTime);
                                    }
                                }
                            }
                        }
                        NGUITools.PlaySound(AudioSourceScript.Audiolib.Card_Frozen1);

                        if (Global.cardFrozenTeach < 2) {

                            GameObject teachCardgo = (GameObject)Instantiate(Resources.Load("teach/teachCard"));
                            teachCard tcard = teachCardgo.GetComponent<teachCard>();
                           
				       tcard.thiscard = Chacter.Card_Frozen;
                            Global.cardFrozenTeach++;
                            PlayerPrefs.SetInt("cardFrozenTeach", Global.cardFrozenTeach);
                        }
                    } else {
                        GameObject ticj0 = CFX_SpawnSystem.GetNextObject(Global.Card_Frozen1);
                        ctemp.SetActive(false);
                        ctemp2.SetActive(false);
                        ticj0.transform.parent = this.transform;
                        ticj0.transform.localPosition = new Vector3(0, 130, 0);
                        ticj0.transform.localScale = Vector3.one;
                        BackUptarget.Clear();
                        BackUptargetTep.Clear();
                        Collider[] cards0 = Physics.OverlapSphere(new Vector3(25.73F, 13.45F, 11.80F), 25, 6144);
                        if (cards0.Length > 0) {
                            foreach (Collider c0 in cards0) {
                                var charater0 = c0.gameObject.GetComponent<CharacterBase>();
                                // Frozen variant 1 uses mask 6144 and leaves out EGate,
                                // "boss"-named characters and ENJ as well as ones already frozen.
                                if (charater0.HPValue > 0 && charater0.thisCharacater != Chacter.EGate && charater0.thisCharacater.ToString().IndexOf("boss") == -1 && charater0.thisCharacater !=Chacter.ENJ && !charater0.isFreeZe) {
                                    Vector3 goPos = new Vector3(c0.transform.position.x, c0.transform.position.y, c0.transform.position.z - 0.1f);
                                    GameObject golizi = CFX_SpawnSystem.GetNextObject(Global.iceblock);
                                    golizi.transform.position = goPos;
                                    golizi.transform.parent = BattleManager.chacterInbattlePare.transform;
                                    iceBlockBase bb = golizi.GetComponent<iceBlockBase>();
                                    bb.time = Global.Card_FrozenTime;
                                    if (charater0 != null) {
                                        charater0.freeZe(Global.Card_FrozenTime);
                                    }
                                }
                            }
                        }
                        NGUITools.PlaySound(AudioSourceScript.Audiolib.Card_Frozen0);
                    }
                    Global.frozen++;
                } else if (thisChacter == Chacter.Card_Armageddon) {
                    ctemp.SetActive(false);
                    ctemp2.SetActive(false);
                    NGUITools.PlaySound(AudioSourceScript.Audiolib.Card_Armageddonhit);
                    // Armageddon spawns its preloaded prefab at a fixed battle-world position,
                    // with no search for targets.
                    GameObject Arm=Instantiate(Card_Armageddon) as GameObject;
                    Arm.transform.position = new Vector3(25.8F, 31.2F, 0);

                } else {
                    // Default path for cards with no effect branch: the icon flies up to 250 while
                    // its shadow drops to -30, both easing in over 0.6 s.
                    LeanTween.moveLocalY(ctemp, 250, 0.6F).setEase(LeanTweenType.easeInCirc);
                    LeanTween.moveLocalY(ctemp2, -30, 0.6F).setEase(LeanTweenType.easeInCirc);
                }
                // Every card path ends the same way: the icon copy and its shadow child are
                // destroyed after 0.6 s, the slot refill starts and the slot shrinks to 0.92 until
                // setNormal restores scale 1.
                Destroy(ctemp, 0.6f);
                StartCoroutine("nextGet");
                NGUITools.PlaySound(AudioSourceScript.Audiolib.chupai);
                transform.localScale = new Vector3(0.92F, 0.92F, 1);

            }
        } else if (ItemsTye == 1 && BattleUI_Items.isdoorOpen) {
            // Rock-covered slot: each press plays a hit sound, spawns a pooled rock burst at the
            // slot and removes one layer.
            NGUITools.PlaySound(AudioSourceScript.Audiolib.rockPanelHitFx[0]);
            GameObject bomb = CFX_SpawnSystem.GetNextObject(Global.rockBoom);
            bomb.transform.position = this.transform.position;
            bomb.transform.localScale = Vector3.one;
            // The press count needed equals the starting rockCount. For example, from 2: the first
            // press leaves 1 with sprite "panleRock", and the second press reaches 0, destroys the
            // panel and turns the slot back into a normal card.
            rockCount--;
            if (rockCount ==3) {
                rkui.spriteName = "panleRock2";
            } else if (rockCount == 2) {
                rkui.spriteName = "panleRock1";
            } else if (rockCount == 1) {
                rkui.spriteName = "panleRock";
            } else {
                rockCount = 0;
                ItemsTye = BaseItemsType.None;
                Destroy(rkui.gameObject);
            }
            tappsper++;
        }
    }

    /// <summary>
    /// Number of random refill picks tried in nextGet (1 to 3).
    /// </summary>
    int restCout;
    /// <summary>
    /// Builds the set of slots to refresh: this slot plus up to restCout random slots that are not
    /// locked, skipping duplicates. For example, thisNo 2 with picks 2 and 4 gives {2, 4}. It then
    /// has btitems gray them and, if isdoorOpen, deal new items before waiting Global.lockTime.
    /// </summary>
    IEnumerator nextGet() {
        if (!Global.isGameOver) {
            needreset.Clear();
            needreset.Add(thisNo);
            restCout = Random.Range(1, 4);
            for (int i = 0; i < restCout;i++) {
                // The upper bound is exclusive, so slot runs from 0 to ITEM_COUNT - 1 and always
                // indexes inside clickItems.
                int slot = Random.Range(0, BattleManager.ITEM_COUNT);
                if (!needreset.Contains(slot) && !btitems.clickItems[slot].isLengque) {
                    needreset.Add(slot);
                }
            }
            btitems.setGrayAll(false,needreset);
            if (BattleUI_Items.isdoorOpen) {
                btitems.getNewItems(false);
                yield return new WaitForSeconds(Global.lockTime);
                
            }
        }
    }
    /// <summary>
    /// Starts the cooldown: keeps the slot locked and tweens 0 to 1 over Global.lockTime.
    /// icolengque fills the icon each frame and lengqueOK unlocks at the end.
    /// </summary>
    public void golengque() {
        isLengque = true;
        LeanTween.value(this.gameObject, icolengque, 0, 1, Global.lockTime).setOnComplete(lengqueOK);
    }

    /// <summary>
    /// Clears the lock before calling setNormal, since setNormal does nothing while isLengque is
    /// true.
    /// </summary>
    void lengqueOK() {
        isLengque = false;
        setNormal();
        labelTxt.alpha = 1;
    }
    /// <summary>
    /// Drives the radial fill of ICO over the gray copy. The label only fades in over the last part
    /// of the tween (t above 0.88), and lengqueOK forces it fully opaque at the end.
    /// </summary>
    void icolengque(float t) {
        ICO.fillAmount = t;
        if (t>0.88f) {
            labelTxt.alpha = t;
        }
    }

    /// <summary>
    /// Disables presses and shows the slot fully empty, with no icon fill and a hidden label, until
    /// setNormal or the cooldown restores it.
    /// </summary>
    public void setGary() {
        
        uibutton.enabled = false;
        ICO.fillAmount = 0;
        labelTxt.alpha = 0;

    }

    /// <summary>
    /// Restores an unlocked slot to pressable, fully filled and at normal scale, undoing the 0.92
    /// press shrink. Locked slots are left alone so the cooldown animation keeps running; door is
    /// not read.
    /// </summary>
    public void setNormal(bool door = false) {
        if (!isLengque) {
            uibutton.enabled = true;
            ICO.fillAmount = 1;
            transform.localScale = new Vector3(1, 1, 1);
        }
    }



    /// <summary>
    /// Sprite of the rock panel copy covering this slot while ItemsTye is 1.
    /// </summary>
    UISprite rkui;
    /// <summary>
    /// Rock layers left; starts at 1 to 3 and reaches 0 when the panel is removed.
    /// </summary>
    public int rockCount;
    /// <summary>
    /// Covers a normal slot with a copy of the given rock sprite, anchored to the slot's edges and
    /// drawn at depth 5. Slots already covered are ignored.
    /// </summary>
    public void setRockPanle(UISprite rockpan) {
        if (ItemsTye == BaseItemsType.None) {
            ItemsTye = 1;
            GameObject ro = Instantiate(rockpan.gameObject) as GameObject;
            ro.transform.parent = this.transform;
            ro.transform.localPosition = Vector3.zero;
            ro.transform.localScale = Vector3.one;
            rkui = ro.GetComponent<UISprite>();
            rkui.topAnchor.Set(this.transform, 1, 0);
            rkui.bottomAnchor.Set(this.transform, 0.005988024f, 0f);
            rkui.leftAnchor.Set(this.transform, 0, 0);
            rkui.rightAnchor.Set(this.transform, 0.999989f, 0);
            rkui.depth = 5;
            // rns is 0 to 100. Above 80 (20 values) gives 3 layers, 41 to 80 (40 values) gives 2,
            // and 0 to 40 (41 values) gives 1.
            var rns = Random.Range(0, 101);
            if (rns>80) {
                rockCount = 3;
                rkui.spriteName = "panleRock2";
            } else if (rns > 40) {
                rockCount = 2;
                rkui.spriteName = "panleRock1";
            } else {
                rockCount = 1;
                rkui.spriteName = "panleRock";
            }

        }
    }


    /// <summary>
    /// Spawns the pooled tap glow under the slot, scaled up to 320, with its particle start color
    /// taken from Global.ChacterColor for the current card.
    /// </summary>
    public void lizi() {
        GameObject ctemp = CFX_SpawnSystem.GetNextObject(Global.Tapguang);
        ctemp.transform.parent = this.transform;
        ctemp.transform.localPosition = new Vector3(0, -20f, 0);
        ctemp.transform.localScale = new Vector3(320, 320, 320);
        Tapguang taptemp = ctemp.GetComponent<Tapguang>();
        taptemp.prc.startColor = Global.ChacterColor[thisChacter];
    }
}
