/*
 * Central sound library for a Unity scene. One MonoBehaviour holds music and effect clips assigned
 * in the Inspector, keeps a single surviving instance in the static Audiolib, and plays effects
 * through NGUITools.PlaySound. Callers pass a Chacter value to playOutSounds, playHitSounds,
 * playBehitSounds or playDeathSounds, and each switch routes it to a private Play_ method. Most of
 * those methods check a customBool gate, play one clip chosen by a fixed index or by Random.Range,
 * then start the gate's coolDown coroutine, so repeats of the same sound inside a few hundredths
 * of a second are dropped. Several Chacter values share one Play_ method and therefore one gate.
 * FinalizeTxn is separate: it posts an order id to a shop endpoint and keeps restarting itself
 * until the reply is OK.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using LitJson;

/// <summary>
/// Clip fields are public so they are filled in the Inspector. Arrays are indexed directly by the
/// methods below, so each one must hold at least as many clips as its highest index used, or the
/// call throws IndexOutOfRangeException.
/// </summary>
public class AudioSourceScript : MonoBehaviour {
    //---------------------------地图音乐------------------
    public AudioClip map_music;
    public AudioClip indexMuisc; //主界面背景Muisc
    public AudioClip bgm;
    //--------------------------相关音效--------------------
    public AudioClip gameOverSoundFx;
    public AudioClip switchSoundFx; // 交换
    public AudioClip[] DropSoundFx;//掉落
    public AudioClip[] matchSoundFx;// 普通消
    public AudioClip specialMatchSoundFx;// 特殊消
    public AudioClip badMoveSoundFx; // 无效交换
    public AudioClip arrowSoundFx; // 箭头爆炸
    public AudioClip starSoundFx; // 星星爆炸声
    public AudioClip rainbowSoundFx;// 彩炮爆炸
    public AudioClip[] rockPanelHitFx;
    public AudioClip[] shadedPanelHitFx;
    public AudioClip icePanelHitFx;
    public AudioClip[] lockedPanelHitFx;
    public AudioClip growPanelHitFx;
    public AudioClip convertingSpecialFx;
    public AudioClip treasureCollectedFx;
    public AudioClip plusTtemCreatedFx;
    public AudioClip plusGoFx;

    public AudioClip arrowCreatFx; // new 箭头创建
    public AudioClip boomCreatFx; //new  炸弹创建
    public AudioClip rainbowCreatFx; // new 彩炮创建
    public AudioClip ShaiZiOkFx;
    public AudioClip tapPlus;//按按键sound
    public AudioClip tapPlusRealse;//按键抬起

    public AudioClip[] tapselect;//二极管开关sound1.2


    //-------------------可释放主动技能
    public AudioClip[] magicZero;

    public AudioClip[] levelsAudio;

    public AudioClip shopBuyItem;

    public AudioClip teachin;

    public AudioClip poptimeMusic;

    public AudioClip nomoremove;

    public AudioClip unlockSound;

    public AudioClip[] mossBoomFx;//摸宝获得奖励音效不同特效

    public AudioClip[] goblinFx;//商店打开的声音

    public AudioClip enter;

    public AudioClip unlocklv;

    //*****************卡牌新音效***********************

    public AudioClip[] PeasantsOutSd;//农民出来声音
    /// <summary>
    /// Needs at least three clips: Play_PeasantsHit draws index 0 or 1 when flag is 0, and plays
    /// index 2 for any other flag.
    /// </summary>
    public AudioClip[] PeasantsHitSd;//农民攻击声音
    public AudioClip[] PeasantsbeHitSd;//农民受击声音
    public AudioClip[] PeasantsDeathSd;//农民死亡声音
    //剑兵
    public AudioClip[] SwordsmenOutSd;
    /// <summary>
    /// Random.Range(0, 5) excludes 5, so indices 0 to 4 are drawn and at least five clips are
    /// needed. This array also voices the hits of Pikemen, SergeantSwordsmen, EagleWarrior, ENA1,
    /// ENB, ENB1 and ENI.
    /// </summary>
    public AudioClip[] SwordsmenHitSd;
    /// <summary>
    /// At least four clips, because Random.Range(0, 4) yields 0 to 3. Pikemen and SergeantSwordsmen
    /// also play from it when hit.
    /// </summary>
    public AudioClip[] SwordsmenbeHitSd;
    /// <summary>
    /// At least four clips; shared with Pikemen and SergeantSwordsmen deaths.
    /// </summary>
    public AudioClip[] SwordsmenDeathSd;

    /// <summary>
    /// Two clips needed, because Play_SergeantSwordsmenOutSd draws index 0 or 1.
    /// </summary>
    public AudioClip[] SergeantSwordsmenOutSd;//中士剑兵
    //弓箭手
    public AudioClip[] ArchersOutSd;
    /// <summary>
    /// At least two clips (Random.Range(0, 2)).
    /// </summary>
    public AudioClip[] ArchersHitSd;
    /// <summary>
    /// At least three clips (indices 0 to 2).
    /// </summary>
    public AudioClip[] ArchersbeHitSd;
    /// <summary>
    /// At least three clips (indices 0 to 2).
    /// </summary>
    public AudioClip[] ArchersDeathSd;
    //长矛
    public AudioClip[] PikemenOutSd;
    //鹰骑
    public AudioClip[] EagleWarriorOutSd;
    /// <summary>
    /// At least three clips (indices 0 to 2).
    /// </summary>
    public AudioClip[] EagleWarriorbeHitSd;
    /// <summary>
    /// At least three clips (indices 0 to 2).
    /// </summary>
    public AudioClip[] EagleWarriorDeathSd;
    //重剑兵
    public AudioClip[] ArmouredSwordsmenOutSd;
    /// <summary>
    /// At least two clips. FeudalKnights attacks also play from this array.
    /// </summary>
    public AudioClip[] ArmouredSwordsmenHitSd;
    public AudioClip[] ArmouredSwordsmenbeHitSd;
    public AudioClip[] ArmouredSwordsmenDeathSd;
    //术士
    public AudioClip[] WarlockOutSd;
    public AudioClip[] WarlockbeHitSd;
    public AudioClip[] WarlockDeathSd;
    //封建骑兵
    public AudioClip[] FeudalKnightsOutSd;
    public AudioClip[] FeudalKnightsbeHitSd;
    public AudioClip[] FeudalKnightsDeathSd;
    //骆然骑兵
    public AudioClip[] RoyalKnightsOutSd;
    /// <summary>
    /// At least three clips; RoyalGuards attacks play from it too.
    /// </summary>
    public AudioClip[] RoyalKnightsHitSd;
    public AudioClip[] RoyalKnightsbeHitSd;
    /// <summary>
    /// At least two clips (Random.Range(0, 2)).
    /// </summary>
    public AudioClip[] RoyalKnightsDeathSd;
    //术士
    public AudioClip[] WizardsOutSd;
    /// <summary>
    /// Only index 0 is read.
    /// </summary>
    public AudioClip[] WizardsHitSd;
    public AudioClip[] WizardsbeHitSd;
    /// <summary>
    /// At least two clips (Random.Range(0, 2)).
    /// </summary>
    public AudioClip[] WizardsDeathSd;
    //御林军骆然护卫
    public AudioClip[] RoyalGuardsOutSd;
    public AudioClip[] RoyalGuardsbeHitSd;
    public AudioClip[] RoyalGuardsDeathSd;
    //敌攻箭手
    public AudioClip[] ENAHitSd;
    /// <summary>
    /// At least four clips. It is played when ENA, ENA1, ENC, ENC1, ENB, ENB1 or ENE is hit.
    /// </summary>
    public AudioClip[] EN1beHitSd;
    /// <summary>
    /// At least four clips. It is played on the deaths of ENA, ENA1, ENB and ENB1.
    /// </summary>
    public AudioClip[] EN1DeathSd;
    //敌可以拿盾牌的重剑兵
    public AudioClip[] EN2HitSd;
    //拿长矛的敌方重剑兵
    public AudioClip[] ENC1HitSd;

    // 拿长矛的敌方重剑兵
    public AudioClip[] EN4HitSd;



    //敌方治疗者
    public AudioClip[] ENDHitSd;
    /// <summary>
    /// Only index 0 is read, when END or ENL is hit.
    /// </summary>
    public AudioClip[] ENDbeHitSd;
    public AudioClip[] ENDDeathSd;
    //敌方术士
    public AudioClip[] ENEHitSd;
    public AudioClip[] ENEbeHitSd;
    /// <summary>
    /// At least two clips. It is played on the deaths of ENC, ENC1 and ENE.
    /// </summary>
    public AudioClip[] ENEDeathSd;
    //枣红马
    public AudioClip[] ENFHitSd;
    public AudioClip[] ENFbeHitSd;
    /// <summary>
    /// At least two clips (Random.Range(0, 2)).
    /// </summary>
    public AudioClip[] ENFDeathSd;
    //乌拉骑兵
    public AudioClip[] ENGbeHitSd;
    public AudioClip[] ENGDeathSd;
    //炮工兵
    public AudioClip[] ENHHitSd;
    public AudioClip[] ENHDeathSd;
    //地下城
    public AudioClip[] ENIbeHitSd;
    public AudioClip[] ENIDeathSd;
    //堕落骑士
    public AudioClip[] ENJHitSd;
    public AudioClip[] ENJbeHitSd;
    public AudioClip[] ENJDeathSd;
    //EN-春日歌物语中的推卡骑士
    public AudioClip[] ENKInOutSd;
    public AudioClip[] ENKHitSd;
    public AudioClip[] ENKDeathSd;
    //EN-中世纪的啃食者
    public AudioClip[] ENLHitSd;
    public AudioClip[] ENLDeathSd;
    /// <summary>
    /// At least two clips (Random.Range(0, 2)).
    /// </summary>
    public AudioClip[] EN3DeathSd;
    //金色暴击声音
    public AudioClip[] ENbaojiSd;

    /// <summary>
    /// Only index 3 is read here, on ENboss1's death, so at least four clips are needed.
    /// </summary>
    public AudioClip[] ENboss1Sd;

    /// <summary>
    /// Indices 3 and 4 are used for ENboss2 attacks and index 5 for its death, so at least six
    /// clips are needed.
    /// </summary>
    public AudioClip[] ENboss2Sd;

    /// <summary>
    /// Index 2 is used on ENboss3's death, so at least three clips are needed.
    /// </summary>
    public AudioClip[] ENboss3Sd;

    /// <summary>
    /// Index 2 is played when ENboss4 is hit and index 3 on its death, so at least four clips are
    /// needed.
    /// </summary>
    public AudioClip[] ENboss4Sd;

    /// <summary>
    /// Index 1 is played on ENboss5's death, so at least two clips are needed.
    /// </summary>
    public AudioClip[] ENboss5Sd;

    /// <summary>
    /// Index 3 is played on ENboss6's death, so at least four clips are needed.
    /// </summary>
    public AudioClip[] ENboss6Sd;


    public AudioClip[] swipeEffSd;


    public AudioClip haojiaoSd;

    public AudioClip spartansoulsSd;//斯巴达之魂生效声

    public AudioClip HeartofangelSd;//天使之心生效声

    public AudioClip boulderBoomSd;//巨石爆炸

    public AudioClip egateBoomSd;//马蚤乱爆炸

    public AudioClip egateDone;//马蚤乱结束

    public AudioClip pikeupCoins;//捡取金币Sd


    public AudioClip waveLoseSd;//波敌战败

    public AudioClip waveWinSd;//波敌胜利

    //卡牌
    public AudioClip unlockSd;//商店解锁
    /// <summary>
    /// Played by Play_Card_Invalid, always read through Audiolib.
    /// </summary>
    public AudioClip Card_InvalidSd;//无效效果
    public AudioClip Card_Hourglass0;//沙漏每回合开始
    public AudioClip Card_Hourglass1;//沙漏使用时每回合开始

    public AudioClip Card_Trick0;//小把戏使用时
    public AudioClip Card_Trick1;//木块爆炸

    public AudioClip Card_Backup0;//俘虏增援使用时
    public AudioClip Card_Backup1;//生成俘虏

    public AudioClip Card_Frozen0;//天降冰寒使用时
    public AudioClip Card_Frozen1;//天降冰寒钢块缩小

    public AudioClip Card_Armageddonhit;//大爆炸回合开始模型与主角被击中
    public AudioClip Card_ArmageddonSdthu;//隆重登场投下

    public AudioClip Card_ArmageddonSdLgiht;//隆重登场落地

    //===============本地声效调用===============

    public Texture2D cursorTexture;
    public AudioListener player;
    /// <summary>
    /// Awake sets this from the AudioSource on the same GameObject. It stays null if that object
    /// has no AudioSource.
    /// </summary>
    public AudioSource playerSource;
    public AudioClip arrowV;
    public AudioClip chupai;
    /// <summary>
    /// Instance ID of the GameObject that became Audiolib. It is static, so each later copy
    /// compares its own ID against it in Awake.
    /// </summary>
    public static int tid;

	/// <summary>
	/// ForceSoftware has Unity draw the cursor in software rather than as the hardware cursor.
	/// </summary>
	public CursorMode cursorMode = CursorMode.ForceSoftware;
	public Vector2 hotSpot = Vector2.zero;


    //********************第二类音效的并发限制********************

    //************正方***************

    //出牌音效
    //农民
    private customBool PeasantsOutbool = new customBool();
    //中士剑兵
    private customBool SergeantSwordsmenOutSdbool = new customBool();
    //剑兵
    private customBool SwordsmenOutSdbool = new customBool();
    //长矛手
    private customBool PikemenOutSdbool = new customBool();
    //弓箭手
    private customBool ArchersOutSdbool = new customBool();
    //鹰骑
    private customBool EagleWarriorOutSdbool = new customBool();
    //重剑兵
    private customBool ArmouredSwordsmenOutSdbool = new customBool();
    //封建骑士
    private customBool FeudalKnightsOutSdbool = new customBool();
    //术士
    private customBool WarlockOutSdbool = new customBool();
    //骆然骑士
    private customBool RoyalKnightsOutSdbool = new customBool();
    //术士
    private customBool WizardsOutSdbool = new customBool();
    //御林军骆然护卫
    private customBool RoyalGuardsOutSdbool = new customBool();

    //攻击音效
    //农民
    private customBool PeasantsHitbool = new customBool();
    //剑兵
    private customBool SwordsmenHitbool = new customBool();
    //弓箭手
    private customBool ArchersHitbool = new customBool();
    //重剑兵
    private customBool ArmouredSwordsmenHitbool = new customBool();
    //骆然骑士
    private customBool RoyalKnightsHitbool = new customBool();
    //术士
    private customBool WizardsHitbool = new customBool();

    //**************敌方***************
    //受击音效
    private customBool ENAHitbool = new customBool();
    private customBool ENEHitbool = new customBool();
    private customBool ENJHitbool = new customBool();
    private customBool ENLHitbool = new customBool();
    private customBool EN2Hitbool = new customBool();
    /// <summary>
    /// Play_ENC1Hit reads this gate, so its cooldown throttles ENC1 attack sounds.
    /// </summary>
    private customBool EN3Hitbool = new customBool();//沙漏形态近战受击声
    private customBool EN4Hitbool = new customBool();
    private customBool ENDHitbool = new customBool();
    private customBool ENFHitbool = new customBool();
    private customBool ENHHitbool = new customBool();
    private customBool ENKHitbool = new customBool();

    //敌方攻击音效
    private customBool PeasantsBeHitbool = new customBool();
    private customBool SwordsmenBeHitbool = new customBool();
    private customBool ArchersBeHitbool = new customBool();
    private customBool EagleWarriorBeHitbool = new customBool();
    private customBool ArmouredSwordsmenBeHitbool = new customBool();
    private customBool WarlockBeHitbool = new customBool();
    /// <summary>
    /// Gate for the public Play_WarlockHit, which callers can reach directly without going through
    /// a Chacter switch.
    /// </summary>
    private customBool WarlockHitbool = new customBool();
    private customBool FeudalKnightsBeHitbool = new customBool();
    private customBool RoyalKnightsBeHitbool = new customBool();
    private customBool WizardsBeHitbool = new customBool();
    private customBool RoyalGuardsBeHitbool = new customBool();
    /// <summary>
    /// Death-sound gates start here. Each one pairs with the Play_...Death method named for the
    /// same unit.
    /// </summary>
    private customBool Peasantsdeathbool = new customBool();
    private customBool Swordsmendeathbool = new customBool();
    private customBool Archersdeathbool = new customBool();
    private customBool EagleWarriordeathbool = new customBool();
    private customBool ArmouredSwordsmendeathbool = new customBool();
    private customBool Warlockdeathbool = new customBool();
    private customBool FeudalKnightsdeathbool = new customBool();
    private customBool RoyalKnightsdeathbool = new customBool();
    private customBool Wizardsdeathbool = new customBool();
    private customBool RoyalGuardsdeathbool = new customBool();

    //敌方受击音效
    private customBool EN1BeHitbool = new customBool();
    /// <summary>
    /// END and ENL share this gate through playBehitSounds, so a hit on either silences the other
    /// for 0.02f.
    /// </summary>
    private customBool ENDBeHitbool = new customBool();
    private customBool ENEBeHitbool = new customBool();
    private customBool ENFBeHitbool = new customBool();
    private customBool ENGBeHitbool = new customBool();
    private customBool ENIBeHitbool = new customBool();
    private customBool ENJBeHitbool = new customBool();

    //敌方死亡音效
    private customBool EN1deathbool = new customBool();
    private customBool EN3deathbool = new customBool();
    private customBool ENDdeathbool = new customBool();
    private customBool ENEdeathbool = new customBool();
    private customBool ENFdeathbool = new customBool();
    private customBool ENGdeathbool = new customBool();
    private customBool ENHdeathbool = new customBool();
    private customBool ENIdeathbool = new customBool();
    private customBool ENJdeathbool = new customBool();
    private customBool ENKdeathbool = new customBool();
    private customBool ENLdeathbool = new customBool();
    /// <summary>
    /// Awake replaces this with the scene instance only when the field compares equal to null.
    /// Every Play_ method except Play_WarlockHit reads its clips through this reference, not
    /// through the fields of the object it was called on.
    /// </summary>
    public static AudioSourceScript Audiolib = new AudioSourceScript();
    // Use this for initialization

    void Awake() {
        // Strips the suffix Unity appends to instantiated copies, so the object keeps its plain
        // prefab name.
        gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);

        // Cached here for code outside this component; the sound methods below use
        // NGUITools.PlaySound instead.
        playerSource = GetComponent<AudioSource>();
        // The first instance to wake while Audiolib compares equal to null claims the slot and
        // records its GameObject's instance ID in tid.
        if (Audiolib == null) {
            Audiolib = this;
            tid = gameObject.GetInstanceID();
        } else if (tid != gameObject.GetInstanceID()) {
            // Any later copy on a different GameObject destroys that whole GameObject, so only the
            // first object stays as the sound library.
            Destroy(gameObject);
        }
    }
    void Start() {
        // DontDestroyOnLoad keeps this object through scene loads, which keeps Audiolib and tid
        // pointing at a live object.
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// 无效音效
    /// </summary>
    public void Play_Card_Invalid() {
        // No gate, so every call plays.
        NGUITools.PlaySound(Audiolib.Card_InvalidSd);

    }
    /// <summary>
    /// 农民出战播放一次声音
    /// </summary>
    private void Play_PeasantsOutSound() {
        // Gate pattern used by most Play_ methods. While PeasantsOutbool.state is true the call
        // does nothing, so several deployments inside the cooldown produce one sound instead of
        // overlapping copies.
        if (!PeasantsOutbool.state) {
            NGUITools.PlaySound(Audiolib.PeasantsOutSd[0]);
            // The coroutine runs on this component, so the cooldown only progresses while this
            // object is active. 0.05f is the longest cooldown among the deployment sounds.
            StartCoroutine(PeasantsOutbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 中士剑兵出战播放一次声音
    /// </summary>
    private void Play_SergeantSwordsmenOutSd() {
        if (!SergeantSwordsmenOutSdbool.state) {
            // Random.Range with int bounds excludes the maximum, so (0, 2) yields 0 or 1.
            NGUITools.PlaySound(Audiolib.SergeantSwordsmenOutSd[Random.Range(0, 2)]);
            StartCoroutine(SergeantSwordsmenOutSdbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 剑兵出战播放一次声音
    /// </summary>
    private void Play_SwordsmenOutSd() {
        if (!SwordsmenOutSdbool.state) {
            NGUITools.PlaySound(Audiolib.SwordsmenOutSd[0]);
            StartCoroutine(SwordsmenOutSdbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 长矛手出战播放一次声音
    /// </summary>
    private void Play_PikemenOutSd() {
        if (!PikemenOutSdbool.state) {
            // Plays index 0 every time; PikemenOutSd needs only one clip.
            NGUITools.PlaySound(Audiolib.PikemenOutSd[0]);
            StartCoroutine(PikemenOutSdbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 弓箭手出战播放一次声音
    /// </summary>
    private void Play_ArchersOutSd() {
        if (!ArchersOutSdbool.state) {
            NGUITools.PlaySound(Audiolib.ArchersOutSd[0]);
            StartCoroutine(ArchersOutSdbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 鹰骑出战播放一次声音
    /// </summary>
    private void Play_EagleWarriorOutSd() {
        if (!EagleWarriorOutSdbool.state) {
            // Draws index 0 or 1, so EagleWarriorOutSd needs two clips.
            NGUITools.PlaySound(Audiolib.EagleWarriorOutSd[Random.Range(0, 2)]);
            StartCoroutine(EagleWarriorOutSdbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 重剑兵出战播放一次声音
    /// </summary>
    private void Play_ArmouredSwordsmenOutSd() {
        if (!ArmouredSwordsmenOutSdbool.state) {
            // Random.Range(0, 1) can only return 0, so the first clip always plays. The same holds
            // for the other (0, 1) draws below.
            NGUITools.PlaySound(Audiolib.ArmouredSwordsmenOutSd[Random.Range(0, 1)]);
            StartCoroutine(ArmouredSwordsmenOutSdbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 封建骑士出战播放一次声音
    /// </summary>
    private void Play_FeudalKnightsOutSd() {
        if (!FeudalKnightsOutSdbool.state) {
            NGUITools.PlaySound(Audiolib.FeudalKnightsOutSd[Random.Range(0, 1)]);
            StartCoroutine(FeudalKnightsOutSdbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 术士出战播放一次声音
    /// </summary>
    private void Play_WarlockOutSd() {
        if (!WarlockOutSdbool.state) {
            NGUITools.PlaySound(Audiolib.WarlockOutSd[Random.Range(0, 1)]);
            StartCoroutine(WarlockOutSdbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 骆然骑兵出战播放一次声音
    /// </summary>
    private void Play_RoyalKnightsOutSd() {
        if (!RoyalKnightsOutSdbool.state) {
            NGUITools.PlaySound(Audiolib.RoyalKnightsOutSd[Random.Range(0, 1)]);
            StartCoroutine(RoyalKnightsOutSdbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 术士出战播放一次声音
    /// </summary>
    private void Play_WizardsOutSd() {
        if (!WizardsOutSdbool.state) {
            NGUITools.PlaySound(Audiolib.WizardsOutSd[0]);
            StartCoroutine(WizardsOutSdbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 御林军骆然护卫出战播放一次声音
    /// </summary>
    private void Play_RoyalGuardsOutSd() {
        if (!RoyalGuardsOutSdbool.state) {
            NGUITools.PlaySound(Audiolib.RoyalGuardsOutSd[Random.Range(0, 1)]);
            StartCoroutine(RoyalGuardsOutSdbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 近战单体攻击播放一次声音
    /// </summary>
    private void Play_PeasantsHit(int flag = 0) {
        if (!PeasantsHitbool.state) {
            // Any non-zero flag selects the fixed clip at index 2; flag 0 draws index 0 or 1.
            // Example: flag 1 plays PeasantsHitSd[2], and flag 0 plays PeasantsHitSd[0] or [1].
            if (flag == 0) {
                NGUITools.PlaySound(Audiolib.PeasantsHitSd[Random.Range(0, 2)]);
            } else {
                NGUITools.PlaySound(Audiolib.PeasantsHitSd[2]);
            }
            // 0.08f is the longest attack cooldown in the class, so peasant attack sounds are
            // thinned out more than the others.
            StartCoroutine(PeasantsHitbool.coolDown(0.08f));
        }
    }

    /// <summary>
    /// 近战单体攻击播放一次声音
    /// </summary>
    private void Play_SwordsmenHit(int flag = 0) {
        if (!SwordsmenHitbool.state) {
            // The second argument to NGUITools.PlaySound is volume, so this plays at half volume.
            // Its 0.01f cooldown is the shortest in the class, and this one gate serves eight
            // Chacter values.
            NGUITools.PlaySound(Audiolib.SwordsmenHitSd[Random.Range(0, 5)], 0.5f);
            StartCoroutine(SwordsmenHitbool.coolDown(0.01f));
        }
    }

    /// <summary>
    /// 弓箭手音效
    /// </summary>
    private void Play_ArchersHit(int flag = 0) {
        if (!ArchersHitbool.state) {
            NGUITools.PlaySound(Audiolib.ArchersHitSd[Random.Range(0, 2)]);
            StartCoroutine(ArchersHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 重剑兵音效
    /// </summary>
    private void Play_ArmouredSwordsmenHit(int flag = 0) {
        if (!ArmouredSwordsmenHitbool.state) {
            // FeudalKnights also reach this method, so both unit types share
            // ArmouredSwordsmenHitbool. A hit from one blocks the other for 0.02f.
            NGUITools.PlaySound(Audiolib.ArmouredSwordsmenHitSd[Random.Range(0, 2)], 0.5f);
            StartCoroutine(ArmouredSwordsmenHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 骆然骑兵攻击播放一次声音
    /// </summary>
    private void Play_RoyalKnightsHit(int flag = 0) {
        if (!RoyalKnightsHitbool.state) {
            // RoyalGuards reach this method too. Index 0, 1 or 2 is drawn at half volume.
            NGUITools.PlaySound(Audiolib.RoyalKnightsHitSd[Random.Range(0, 3)], 0.5f);
            StartCoroutine(RoyalKnightsHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 术士攻击播放一次声音
    /// </summary>
    private void Play_WizardsHit(int flag = 0) {
        if (!WizardsHitbool.state) {
            // flag is not read; playHitSounds passes 0 anyway.
            NGUITools.PlaySound(Audiolib.WizardsHitSd[Random.Range(0, 1)]);
            StartCoroutine(WizardsHitbool.coolDown(0.02f));
        }
    }


    /// <summary>
    /// 拿盾牌的重剑兵
    /// </summary>
    private void Play_EN2Hit(int flag = 0) {
        if (!EN2Hitbool.state) {
            // Reached for both ENC and ENboss1, which share EN2Hitbool.
            NGUITools.PlaySound(Audiolib.EN2HitSd[Random.Range(0, 2)], 0.5f);
            StartCoroutine(EN2Hitbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 长矛剑兵
    /// </summary>
    private void Play_ENC1Hit(int flag = 0) {
        // Gated by EN3Hitbool, so changing that field's cooldown changes how often ENC1 attack
        // sounds can repeat.
        if (!EN3Hitbool.state) {
            NGUITools.PlaySound(Audiolib.ENC1HitSd[Random.Range(0, 2)], 0.5f);
            StartCoroutine(EN3Hitbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 拿长矛的重剑
    /// </summary>
    private void Play_EN4Hit(int flag = 0) {
        // Same shape as Play_EN2Hit, but with EN4HitSd and its own gate.
        if (!EN4Hitbool.state) {
            NGUITools.PlaySound(Audiolib.EN4HitSd[Random.Range(0, 2)], 0.5f);
            StartCoroutine(EN4Hitbool.coolDown(0.03f));
        }
    }


    /// <summary>
    /// 治疗
    /// </summary>
    private void Play_ENDHit(int flag = 0) {
        if (!ENDHitbool.state) {
            // flag 1 plays index 1. Every other value, including 0 and 2, plays index 0.
            if (flag == 1) {
                NGUITools.PlaySound(Audiolib.ENDHitSd[1], 0.5f);

            } else {
                NGUITools.PlaySound(Audiolib.ENDHitSd[0], 0.5f);

            }

            // 0.06f is the second-longest attack cooldown, after the peasants' 0.08f.
            StartCoroutine(ENDHitbool.coolDown(0.06f));
        }
    }

    /// <summary>
    /// 枣红马
    /// </summary>
    private void Play_ENFHit(int flag = 0) {
        if (!ENFHitbool.state) {
            // flag 1 plays the fixed index 2; otherwise index 0 or 1 is drawn at random, so
            // ENFHitSd needs three clips.
            if (flag == 1) {
                NGUITools.PlaySound(Audiolib.ENFHitSd[2], 0.5f);
            } else {
                NGUITools.PlaySound(Audiolib.ENFHitSd[Random.Range(0, 2)], 0.5f);
            }
            StartCoroutine(ENFHitbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 炮工兵
    /// </summary>
    private void Play_ENHHit(int flag = 0) {
        if (!ENHHitbool.state) {
            // Draws index 0 or 1, at full volume unlike the other enemy melee sounds.
            NGUITools.PlaySound(Audiolib.ENHHitSd[Random.Range(0, 2)]);
            StartCoroutine(ENHHitbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 推卡
    /// </summary>
    private void Play_ENKHit(int flag = 0) {
        if (!ENKHitbool.state) {
            // Reached for both ENK and ENboss5, which share ENKHitbool.
            NGUITools.PlaySound(Audiolib.ENKHitSd[0]);
            StartCoroutine(ENKHitbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 农民受击音效
    /// </summary>
    private void Play_PeasantsBeHit() {
        if (!PeasantsBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.PeasantsbeHitSd[Random.Range(0, 2)]);
            StartCoroutine(PeasantsBeHitbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 剑兵受击音效
    /// </summary>
    private void Play_SwordsmenBeHit() {
        if (!SwordsmenBeHitbool.state) {
            // Serves Swordsmen, Pikemen and SergeantSwordsmen, so all three share this gate and
            // SwordsmenbeHitSd.
            NGUITools.PlaySound(Audiolib.SwordsmenbeHitSd[Random.Range(0, 4)]);
            StartCoroutine(SwordsmenBeHitbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 弓箭手受击音效
    /// </summary>
    private void Play_ArchersBeHit() {
        if (!ArchersBeHitbool.state) {
            // Draws index 0, 1 or 2.
            NGUITools.PlaySound(Audiolib.ArchersbeHitSd[Random.Range(0, 3)]);
            StartCoroutine(ArchersBeHitbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 鹰骑受击音效
    /// </summary>
    private void Play_EagleWarriorBeHit() {
        if (!EagleWarriorBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.EagleWarriorbeHitSd[Random.Range(0, 3)]);
            StartCoroutine(EagleWarriorBeHitbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 重剑兵受击音效
    /// </summary>
    private void Play_ArmouredSwordsmenBeHit() {
        if (!ArmouredSwordsmenBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.ArmouredSwordsmenbeHitSd[Random.Range(0, 1)]);
            StartCoroutine(ArmouredSwordsmenBeHitbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 术士受击音效
    /// </summary>
    private void Play_WarlockBeHit() {
        if (!WarlockBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.WarlockbeHitSd[Random.Range(0, 1)]);
            StartCoroutine(WarlockBeHitbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 术士攻击音效
    /// </summary>
    public void Play_WarlockHit() {
        if (!WarlockHitbool.state) {
            // Reads ENbaojiSd on this instance rather than on Audiolib, so it depends on clips
            // assigned to whichever object it is called on. Index 7 requires at least eight clips.
            NGUITools.PlaySound(ENbaojiSd[7]);
            StartCoroutine(WarlockHitbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 封建骑士受击音效
    /// </summary>
    private void Play_FeudalKnightsBeHit() {
        if (!FeudalKnightsBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.FeudalKnightsbeHitSd[Random.Range(0, 1)]);
            StartCoroutine(FeudalKnightsBeHitbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 骆然骑兵受击音效
    /// </summary>
    private void Play_RoyalKnightsBeHit() {
        if (!RoyalKnightsBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.RoyalKnightsbeHitSd[Random.Range(0, 1)]);
            StartCoroutine(RoyalKnightsBeHitbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 术士受击音效
    /// </summary>
    private void Play_WizardsBeHit() {
        if (!WizardsBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.WizardsbeHitSd[Random.Range(0, 1)]);
            StartCoroutine(WizardsBeHitbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 御林军骆然护卫受击音效
    /// </summary>
    private void Play_RoyalGuardsBeHit() {
        if (!RoyalGuardsBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.RoyalGuardsbeHitSd[Random.Range(0, 1)]);
            // 0.02f is shorter than the 0.05f used by every other friendly be-hit gate.
            StartCoroutine(RoyalGuardsBeHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 农民死亡音效
    /// </summary>
    private void Play_PeasantsDeath() {
        if (!Peasantsdeathbool.state) {
            // Draws index 0, 1 or 2.
            NGUITools.PlaySound(Audiolib.PeasantsDeathSd[Random.Range(0, 3)]);
            StartCoroutine(Peasantsdeathbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 剑兵死亡音效
    /// </summary>
    private void Play_SwordsmenDeath() {
        if (!Swordsmendeathbool.state) {
            // Draws index 0 to 3; reached for Swordsmen, Pikemen and SergeantSwordsmen.
            NGUITools.PlaySound(Audiolib.SwordsmenDeathSd[Random.Range(0, 4)]);
            StartCoroutine(Swordsmendeathbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 弓箭手死亡音效
    /// </summary>
    private void Play_ArchersDeath() {
        if (!Archersdeathbool.state) {
            NGUITools.PlaySound(Audiolib.ArchersDeathSd[Random.Range(0, 3)]);
            StartCoroutine(Archersdeathbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 鹰骑死亡音效
    /// </summary>
    private void Play_EagleWarriorDeath() {
        if (!EagleWarriordeathbool.state) {
            NGUITools.PlaySound(Audiolib.EagleWarriorDeathSd[Random.Range(0, 3)]);
            StartCoroutine(EagleWarriordeathbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 重剑兵死亡音效
    /// </summary>
    private void Play_ArmouredSwordsmenDeath() {
        if (!ArmouredSwordsmendeathbool.state) {
            NGUITools.PlaySound(Audiolib.ArmouredSwordsmenDeathSd[Random.Range(0, 1)]);
            StartCoroutine(ArmouredSwordsmendeathbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 术士死亡音效
    /// </summary>
    private void Play_WarlockDeath() {
        if (!Warlockdeathbool.state) {
            NGUITools.PlaySound(Audiolib.WarlockDeathSd[Random.Range(0, 1)]);
            // 0.1f is the longest cooldown anywhere in the class.
            StartCoroutine(Warlockdeathbool.coolDown(0.1f));
        }
    }

    /// <summary>
    /// 封建骑兵死亡音效
    /// </summary>
    private void Play_FeudalKnightsDeath() {
        if (!FeudalKnightsdeathbool.state) {
            NGUITools.PlaySound(Audiolib.FeudalKnightsDeathSd[Random.Range(0, 1)]);
            StartCoroutine(FeudalKnightsdeathbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 骆然骑士死亡音效
    /// </summary>
    private void Play_RoyalKnightsDeath() {
        if (!RoyalKnightsdeathbool.state) {
            // Draws index 0 or 1.
            NGUITools.PlaySound(Audiolib.RoyalKnightsDeathSd[Random.Range(0, 2)]);
            StartCoroutine(RoyalKnightsdeathbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 术士死亡音效
    /// </summary>
    private void Play_WizardsDeath() {
        if (!Wizardsdeathbool.state) {
            NGUITools.PlaySound(Audiolib.WizardsDeathSd[Random.Range(0, 2)]);
            StartCoroutine(Wizardsdeathbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 御林军骆然卫士死亡音效
    /// </summary>
    private void Play_RoyalGuardsDeath() {
        if (!RoyalGuardsdeathbool.state) {
            NGUITools.PlaySound(Audiolib.RoyalGuardsDeathSd[Random.Range(0, 1)]);
            StartCoroutine(RoyalGuardsdeathbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 敌攻击箭手音效
    /// </summary>
    private void Play_ENAHit(int flag = 0) {
        if (!ENAHitbool.state) {
            // Draws index 0 or 1, at full volume.
            NGUITools.PlaySound(Audiolib.ENAHitSd[Random.Range(0, 2)]);
            StartCoroutine(ENAHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 地下城
    /// </summary>
    private void Play_ENEHit(int flag = 0) {
        if (!ENEHitbool.state) {
            // Always plays index 0.
            NGUITools.PlaySound(Audiolib.ENEHitSd[0]);
            StartCoroutine(ENEHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 堕落骑兵
    /// </summary>
    private void Play_ENJHit(int flag = 0) {
        if (!ENJHitbool.state) {
            // Draws index 0, 1 or 2.
            NGUITools.PlaySound(Audiolib.ENJHitSd[Random.Range(0, 3)]);
            StartCoroutine(ENJHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 中世纪传说：啃食者
    /// </summary>
    private void Play_ENLHit(int flag = 0) {
        if (!ENLHitbool.state) {
            NGUITools.PlaySound(Audiolib.ENLHitSd[0]);
            StartCoroutine(ENLHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 沙漏形态近战攻击BOSS2
    /// </summary>
    private void Play_ENBoss2Hit(int flag = 0) {
        // No gate, so every call plays. flag 0 plays ENboss2Sd[3], and any other flag plays
        // ENboss2Sd[4].
        if (flag == 0) { NGUITools.PlaySound(Audiolib.ENboss2Sd[3]); }
        else { NGUITools.PlaySound(Audiolib.ENboss2Sd[4]); }
    }

    /// <summary>
    /// 墙类受击音效
    /// </summary>
    private void Play_EN1BeHit() {
        if (!EN1BeHitbool.state) {
            // Seven enemy types reach this method through playBehitSounds, and all of them
            // throttle together through EN1BeHitbool.
            NGUITools.PlaySound(Audiolib.EN1beHitSd[Random.Range(0, 4)]);
            StartCoroutine(EN1BeHitbool.coolDown(0.05f));

        }
    }

    /// <summary>
    /// 治疗受击
    /// </summary>
    private void Play_ENDBeHit() {
        if (!ENDBeHitbool.state) {
            // Reached for both END and ENL.
            NGUITools.PlaySound(Audiolib.ENDbeHitSd[0]);
            StartCoroutine(ENDBeHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 马蚤乱
    /// </summary>
    private void Play_ENEBeHit() {
        if (!ENEBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.ENEbeHitSd[0]);
            StartCoroutine(ENEBeHitbool.coolDown(0.05f));
        }
    }

    /// <summary>
    /// 枣红马
    /// </summary>
    private void Play_ENFBeHit() {
        if (!ENFBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.ENFbeHitSd[0]);
            StartCoroutine(ENFBeHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 乌拉骑兵
    /// </summary>
    private void Play_ENGBeHit() {
        if (!ENGBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.ENGbeHitSd[0]);
            StartCoroutine(ENGBeHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 地下城I
    /// </summary>
    private void Play_ENIBeHit() {
        if (!ENIBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.ENIbeHitSd[0]);
            StartCoroutine(ENIBeHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// 堕落骑士被击
    /// </summary>
    private void Play_ENJBeHit() {
        if (!ENJBeHitbool.state) {
            NGUITools.PlaySound(Audiolib.ENJbeHitSd[0]);
            StartCoroutine(ENJBeHitbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// EN1死亡音效
    /// </summary>
    private void Play_EN1Death() {
        if (!EN1deathbool.state) {
            // Reached for ENA, ENA1, ENB and ENB1; draws index 0 to 3.
            NGUITools.PlaySound(Audiolib.EN1DeathSd[Random.Range(0, 4)]);
            StartCoroutine(EN1deathbool.coolDown(0.02f));
        }
    }

    /// <summary>
    /// EN3死亡音效
    /// </summary>
    private void Play_EN3Death() {
        if (!EN3deathbool.state) {
            // Draws index 0 or 1.
            NGUITools.PlaySound(Audiolib.EN3DeathSd[Random.Range(0, 2)]);
            StartCoroutine(EN3deathbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 治疗者死亡
    /// </summary>
    private void Play_ENDDeath() {
        if (!ENDdeathbool.state) {
            NGUITools.PlaySound(Audiolib.ENDDeathSd[Random.Range(0, 2)]);
            StartCoroutine(ENDdeathbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 马蚤乱死亡
    /// </summary>
    private void Play_ENEDeath() {
        if (!ENEdeathbool.state) {
            // Reached for ENC, ENC1 and ENE, so their deaths share one gate.
            NGUITools.PlaySound(Audiolib.ENEDeathSd[Random.Range(0, 2)]);
            StartCoroutine(ENEdeathbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 枣红马死亡
    /// </summary>
    private void Play_ENFDeath() {
        if (!ENFdeathbool.state) {
            NGUITools.PlaySound(Audiolib.ENFDeathSd[Random.Range(0, 2)]);
            StartCoroutine(ENFdeathbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 乌拉骑兵死亡
    /// </summary>
    private void Play_ENGDeath() {
        if (!ENGdeathbool.state) {
            // Always plays index 0.
            NGUITools.PlaySound(Audiolib.ENGDeathSd[0]);
            StartCoroutine(ENGdeathbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 炮工兵死亡
    /// </summary>
    private void Play_ENHDeath() {
        if (!ENHdeathbool.state) {
            NGUITools.PlaySound(Audiolib.ENHDeathSd[0]);
            StartCoroutine(ENHdeathbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 地下城I死亡
    /// </summary>
    private void Play_ENIDeath() {
        if (!ENIdeathbool.state) {
            // Draws index 0 or 1.
            NGUITools.PlaySound(Audiolib.ENIDeathSd[Random.Range(0, 2)]);
            StartCoroutine(ENIdeathbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 堕落骑士死亡
    /// </summary>
    private void Play_ENJDeath() {
        if (!ENJdeathbool.state) {
            NGUITools.PlaySound(Audiolib.ENJDeathSd[0]);
            StartCoroutine(ENJdeathbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 推卡死亡
    /// </summary>
    private void Play_ENKDeath() {
        if (!ENKdeathbool.state) {
            NGUITools.PlaySound(Audiolib.ENKDeathSd[0]);
            StartCoroutine(ENKdeathbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 啃食者死亡
    /// </summary>
    private void Play_ENLDeath() {
        if (!ENLdeathbool.state) {
            NGUITools.PlaySound(Audiolib.ENLDeathSd[0]);
            StartCoroutine(ENLdeathbool.coolDown(0.03f));
        }
    }

    /// <summary>
    /// 出牌音效分类播放
    /// </summary>
    /// <param name="chacter"></param>
    public void playOutSounds(Chacter chacter, int flag = 0) {
        // Only the twelve friendly Chacter values have deployment sounds. Any other value,
        // including every enemy, falls through the switch and plays nothing. flag is not passed
        // on.
        switch (chacter) {
            //农民
            case Chacter.Peasants:
                Play_PeasantsOutSound();
                break;
            //剑兵
            case Chacter.Swordsmen:
                Play_SwordsmenOutSd();
                break;
            //长矛
            case Chacter.Pikemen:
                Play_PikemenOutSd();
                break;
            //中士剑兵
            case Chacter.SergeantSwordsmen:
                Play_SergeantSwordsmenOutSd();
                break;
            //弓箭手
            case Chacter.Archers:
                Play_ArchersOutSd();
                break;
            //鹰骑
            case Chacter.EagleWarrior:
                Play_EagleWarriorOutSd();
                break;
            //重剑兵
            case Chacter.ArmouredSwordsmen:
                Play_ArmouredSwordsmenOutSd();
                break;
            //术士
            case Chacter.Warlock:
                Play_WarlockOutSd();
                break;
            //封建骑士
            case Chacter.FeudalKnights:
                Play_FeudalKnightsOutSd();
                break;
            //骆然骑兵
            case Chacter.RoyalKnights:
                Play_RoyalKnightsOutSd();
                break;
            //术士
            case Chacter.Wizards:
                Play_WizardsOutSd();
                break;
            //御林军骆然护卫
            case Chacter.RoyalGuards:
                Play_RoyalGuardsOutSd();
                break;
        }
    }

    /// <summary>
    /// 攻击音效
    /// </summary>
    public void playHitSounds(Chacter chacter, int flag = 0) {
        // Several values fall through to one Play_ method and share its gate. For example, a
        // Swordsmen hit followed within 0.01 seconds by an ENB hit plays only the first. Values
        // with no case, such as Warlock or ENG, play nothing.
        switch (chacter) {
            //农民
            case Chacter.Peasants:
                Play_PeasantsHit(flag);
                break;
            //箭兵
            case Chacter.ENA1:
            //剑兵
            case Chacter.Swordsmen:
            //长矛
            case Chacter.Pikemen:
            //中士剑兵
            case Chacter.SergeantSwordsmen:
            //鹰骑
            case Chacter.EagleWarrior:
            case Chacter.ENB:
            case Chacter.ENB1:
            case Chacter.ENI:
                // flag reaches Play_SwordsmenHit, but that method does not read it.
                Play_SwordsmenHit(flag);
                break;
            //弓箭手
            case Chacter.Archers:
                Play_ArchersHit(flag);
                break;
            //重剑兵
            case Chacter.ArmouredSwordsmen: Play_ArmouredSwordsmenHit(flag);
                break;
            //封建骑士
            case Chacter.FeudalKnights:
                // Routed to the armoured swordsmen method, so FeudalKnights use
                // ArmouredSwordsmenHitSd and its gate.
                Play_ArmouredSwordsmenHit(flag);
                break;
            //骆然骑兵
            case Chacter.RoyalKnights:
            //御林军骆然护卫
            case Chacter.RoyalGuards:
                Play_RoyalKnightsHit(flag);
                break;
            //术士
            case Chacter.Wizards:
                // Passes 0 rather than flag.
                Play_WizardsHit(0);
                break;
            //敌箭手
            case Chacter.ENA:
                Play_ENAHit(flag);
                break;
            //控制战斗，不同类型音效敌方重剑兵
            case Chacter.ENC:
            // ENboss1 shares ENC's method, clips and gate.
            case Chacter.ENboss1:
                Play_EN2Hit(flag);
                break;
            case Chacter.ENC1:
                Play_ENC1Hit(flag);
                break;
            //地下城
            case Chacter.ENE:
                Play_ENEHit(flag);
                break;
            //枣红马
            case Chacter.ENF:
                Play_ENFHit(flag);
                break;
            //社区
            case Chacter.END:
                Play_ENDHit(flag);
                break;
            //炮兵
            case Chacter.ENH:
                Play_ENHHit(flag);
                break;
            //EN-雨伞小偷
            case Chacter.ENJ:
                Play_ENJHit(flag);
                break;
            //EN-春日歌物语中的小偷
            case Chacter.ENboss5:
            // ENboss5 shares ENK's method, clip and gate.
            case Chacter.ENK:
                Play_ENKHit(flag);
                break;
            //EN-中世纪的啃食I
            case Chacter.ENL:
                Play_ENLHit(flag);
                break;
            //EN-金色杰作之深渊暗影
            case Chacter.ENboss2:
                // Unlike the other cases this one is ungated, and flag chooses between two boss
                // clips.
                Play_ENBoss2Hit(flag);
                break;
        }
    }

    /// <summary>
    /// 受击音效
    /// </summary>
    public void playBehitSounds(Chacter chacter, int flag = 0) {
        // flag is not passed on, because the be-hit Play_ methods take no parameters. Unlisted
        // values such as ENH, ENK or most bosses play nothing.
        switch (chacter) {
            //农民
            case Chacter.Peasants:
                Play_PeasantsBeHit();
                break;
            //剑兵
            case Chacter.Swordsmen:
            //长矛
            case Chacter.Pikemen:
            //中士剑兵
            case Chacter.SergeantSwordsmen:
                Play_SwordsmenBeHit();
                break;
            //弓箭手
            case Chacter.Archers:
                Play_ArchersBeHit();
                break;
            //鹰骑
            case Chacter.EagleWarrior:
                Play_EagleWarriorBeHit();
                break;
            //重剑兵
            case Chacter.ArmouredSwordsmen:
                Play_ArmouredSwordsmenBeHit();
                break;
            //术士
            case Chacter.Warlock:
                Play_WarlockBeHit();
                break;
            //封建骑士
            case Chacter.FeudalKnights:
                Play_FeudalKnightsBeHit();
                break;
            //骆然骑兵
            case Chacter.RoyalKnights:
                Play_RoyalKnightsBeHit();
                break;
            //术士
            case Chacter.Wizards:
                Play_WizardsBeHit();
                break;
            //御林军骆然护卫
            case Chacter.RoyalGuards:
                Play_RoyalGuardsBeHit();
                break;
            //墙类
            case Chacter.ENA:
            case Chacter.ENA1:
            case Chacter.ENC:
            case Chacter.ENC1:
            case Chacter.ENB:
            case Chacter.ENB1:
            case Chacter.ENE:
                // Seven enemy types end here and share one gate.
                Play_EN1BeHit();
                break;
            //枣红马
            case Chacter.ENF:
                Play_ENFBeHit();
                break;
            //社区&&堕落骑士
            case Chacter.END:
            case Chacter.ENL:
                // END and ENL share ENDbeHitSd[0] and ENDBeHitbool.
                Play_ENDBeHit();
                break;
            //乌拉
            case Chacter.ENG:
                Play_ENGBeHit();
                break;
            //小马摇床
            case Chacter.ENI:
                Play_ENIBeHit();
                break;
            case Chacter.ENJ:
                Play_ENJBeHit();
                break;
            case Chacter.ENboss4:
                // This boss case bypasses the gates, so every hit in a burst plays index 2.
                NGUITools.PlaySound(Audiolib.ENboss4Sd[2]);
                break;
        }
    }

    /// <summary>
    /// 死亡音效
    /// </summary>
    public void playDeathSounds(Chacter chacter, int flag = 0) {
        // Regular units go through gated Play_ methods. The six boss values each play one fixed
        // clip with no gate, and the default branch ignores anything else.
        switch (chacter) {
            //农民
            case Chacter.Peasants:
                Play_PeasantsDeath();
                break;
            //剑兵
            case Chacter.Swordsmen:
            //长矛
            case Chacter.Pikemen:
            //中士剑兵
            case Chacter.SergeantSwordsmen:
                Play_SwordsmenDeath();
                break;
            //弓箭手
            case Chacter.Archers:
                Play_ArchersDeath();
                break;
            //鹰骑
            case Chacter.EagleWarrior:
                Play_EagleWarriorDeath();
                break;
            //重剑兵
            case Chacter.ArmouredSwordsmen:
                Play_ArmouredSwordsmenDeath();
                break;
            //术士
            case Chacter.Warlock:
                Play_WarlockDeath();
                break;
            //封建骑士
            case Chacter.FeudalKnights:
                Play_FeudalKnightsDeath();
                break;
            //骆然骑兵
            case Chacter.RoyalKnights:
                Play_RoyalKnightsDeath();
                break;
            //术士
            case Chacter.Wizards:
                Play_WizardsDeath();
                break;
            //御林军骆然卫士
            case Chacter.RoyalGuards:
                Play_RoyalGuardsDeath();
                break;
            case Chacter.ENA:
            case Chacter.ENA1:
            case Chacter.ENB:
            case Chacter.ENB1:
                // Four enemy types share EN1deathbool here.
                Play_EN1Death();
                break;
            case Chacter.ENC:
            case Chacter.ENC1:
            case Chacter.ENE:
                // ENC and ENC1 use the ENE death sound and gate.
                Play_ENEDeath();
                break;
            case Chacter.ENF:
                Play_ENFDeath();
                break;
            case Chacter.END:
                Play_ENDDeath();
                break;
            case Chacter.ENG:
                Play_ENGDeath();
                break;
            case Chacter.ENH:
                Play_ENHDeath();
                break;
            case Chacter.ENI:
                Play_ENIDeath();
                break;
            case Chacter.ENJ:
                Play_ENJDeath();
                break;
            case Chacter.ENK:
                Play_ENKDeath();
                break;
            case Chacter.ENL:
                Play_ENLDeath();
                break;
            case Chacter.ENboss1:
                // Ungated fixed index; needs ENboss1Sd to hold four clips.
                NGUITools.PlaySound(Audiolib.ENboss1Sd[3]);
                break;
            case Chacter.ENboss2:
                // Index 5, one past the two attack clips at 3 and 4.
                NGUITools.PlaySound(Audiolib.ENboss2Sd[5]);
                break;
            case Chacter.ENboss3:
                NGUITools.PlaySound(Audiolib.ENboss3Sd[2]);
                break;
            case Chacter.ENboss4:
                NGUITools.PlaySound(Audiolib.ENboss4Sd[3]);
                break;
            case Chacter.ENboss5:
                NGUITools.PlaySound(Audiolib.ENboss5Sd[1]);
                break;
            case Chacter.ENboss6:
                NGUITools.PlaySound(Audiolib.ENboss6Sd[3]);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update() {

    }
    public void stopfina() {
        // StopCoroutine(string) matches coroutines that were started through the string overload
        // of StartCoroutine on this component.
        StopCoroutine("FinalizeTxn");
    }

    public IEnumerator FinalizeTxn(string flag, string orderid) {
        // A WWW built with a WWWForm sends the fields as an HTTP POST body.
        WWWForm ps = new WWWForm();
        ps.AddField("orderid", orderid);
        ps.AddField("key", Global.Key);
        ps.AddField("appid", "YOUR_APP_ID");
        // The request goes to Global.shopurl plus a fixed path. yield return www suspends the
        // coroutine until the download finishes.
        WWW www = new WWW(Global.shopurl + "/FinalizeTxn/V0001/", ps);
        yield return www;
        string rst = www.text;
        // The raw reply is logged before parsing.
        Debug.Log(rst);
        JsonData ddd = JsonMapper.ToObject(rst);
        // Expects a JSON object shaped like {"response":{"result":...}}. Only the exact string OK
        // counts as success, and Global.dodeal receives the flag the caller passed in.
        if (ddd["response"]["result"].ToString() == "OK") {
            Global.dodeal(flag);
        } else {
            // Any other result starts a fresh FinalizeTxn with the same flag and order id right
            // away, with no delay or retry count, and this coroutine then ends. The loop stops on
            // an OK reply or when this component's coroutines stop.
            StartCoroutine(FinalizeTxn(flag, orderid));
        }
    }
}
