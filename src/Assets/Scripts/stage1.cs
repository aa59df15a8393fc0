/*
 * Sets up a stage from values set on this component. Awake resets the battle state, fixes the army
 * for level 1, adds each enabled card to Global.ChoosenArmy and leaves only the first wave active.
 * Start then copies the game-mode flags to Global, spawns the battles prefab beside this object,
 * and hands it the gate and wave lists. It also publishes the battle and the star thresholds
 * through BattleManager. Awake runs before Start, so the army and wave activation are settled
 * before the battle object exists.
 */
using UnityEngine;
using System.Collections.Generic;
public class stage1 : MonoBehaviour {

    public GameObject battles;
    public List<Vector3> EgatePos = new List<Vector3>();
    public List<GameObject> EgateObj = new List<GameObject>();
    public List<GameObject> Waves = new List<GameObject>();
    public List<int> AddBushu = new List<int>();
    public List<Vector2> EgateGo = new List<Vector2>();
    public List<Vector2> EgateAfter = new List<Vector2>();
    public int MaxChacter = 7;
    public bool Card_Invalid;
    public bool Card_Hourglass;
    public bool Card_Glod;
    public bool Card_Boom;
    public bool Card_Trick;
    public bool Card_Backup;
    public bool Card_Frozen;
    public bool Card_Armageddon;
    public bool isTimerGame = true;
    public bool isMaxMovesGame;
    public float CanfillRate;
    
    public int score1star;
    public int score2star;
    public int score3star;
    void Awake()
    {
        BattleManager.initBattle();
       
        if (Global.LevelNow == 1)
        {
            // On level 1 the army is replaced, not extended, with exactly these three unit types,
            // whatever was in it before.
            Global.ChoosenArmy.Clear();
            Global.ChoosenArmy.Add(Chacter.Peasants.ToString());
            Global.ChoosenArmy.Add(Chacter.Swordsmen.ToString());
            Global.ChoosenArmy.Add(Chacter.Pikemen.ToString());
        }



        // The Contains check keeps a card from being listed twice when Global.ChoosenArmy already
        // holds it.
        if (Card_Invalid && !Global.ChoosenArmy.Contains(Chacter.Card_Invalid.ToString()))
        {
            Global.ChoosenArmy.Add(Chacter.Card_Invalid.ToString());
        }
        if (Card_Hourglass && !Global.ChoosenArmy.Contains(Chacter.Card_Hourglass.ToString()))
        {
            Global.ChoosenArmy.Add(Chacter.Card_Hourglass.ToString());
        }
        if (Card_Glod && !Global.ChoosenArmy.Contains(Chacter.Card_Glod.ToString()))
        {
            Global.ChoosenArmy.Add(Chacter.Card_Glod.ToString());
        }
        if (Card_Boom && !Global.ChoosenArmy.Contains(Chacter.Card_Boom.ToString()))
        {
            Global.ChoosenArmy.Add(Chacter.Card_Boom.ToString());
        }
        if (Card_Trick && !Global.ChoosenArmy.Contains(Chacter.Card_Trick.ToString()))
        {
            Global.ChoosenArmy.Add(Chacter.Card_Trick.ToString());
        }
        if (Card_Backup && !Global.ChoosenArmy.Contains(Chacter.Card_Backup.ToString()))
        {
            Global.ChoosenArmy.Add(Chacter.Card_Backup.ToString());
        }
        if (Card_Frozen && !Global.ChoosenArmy.Contains(Chacter.Card_Frozen.ToString()))
        {
            Global.ChoosenArmy.Add(Chacter.Card_Frozen.ToString());
        }
        if (Card_Armageddon && !Global.ChoosenArmy.Contains(Chacter.Card_Armageddon.ToString()))
        {
            Global.ChoosenArmy.Add(Chacter.Card_Armageddon.ToString());
        }
        // Later waves start inactive; with Waves.Count = 3, index 0 is switched on and indexes 1
        // and 2 off.
        for (int i = 0; i < Waves.Count; i++)
        {
            if (i == 0)
            {
                Waves[i].SetActive(true);
            }
            else
            {
                Waves[i].SetActive(false);
            }
        }
        
    }
    
	void Start ()
    {
        Global.isMaxMovesGame = isMaxMovesGame;
        Global.isTimerGame = isTimerGame;
        GameObject gm = Instantiate(battles) as GameObject;
        // The copy is parented to this object's parent, so the localPosition set below is measured
        // in that parent's space.
        gm.transform.parent = this.transform.parent;
        // A prefab named Battle4 sits 0.7 higher (6.5 instead of 5.8); every other prefab uses the
        // lower spot.
        if (battles.name == "Battle4")
        {
            gm.transform.localPosition = new Vector3(19f, 6.5f, 0f);
        }
        else
        {
            gm.transform.localPosition = new Vector3(19f, 5.8f, 0f);
        }
        BattleScript bc = gm.GetComponent<BattleScript>();
        // The lists are handed over by reference, so BattleScript and this component share the
        // same list objects.
        bc.EgatePos = EgatePos;
        bc.EgateObj = EgateObj;
        bc.Waves = Waves;
        bc.AddBushu = AddBushu;
        bc.EgateGo = EgateGo;
        bc.EgateAfter = EgateAfter;
        BattleManager.battleNow = bc;
        // EgateAfter must hold at least one entry; the x and y of its first vector become the y
        // range limits.
        BattleManager.ymin = EgateAfter[0].x;
        BattleManager.ymax = EgateAfter[0].y;
        BattleManager.score1star = score1star;
        BattleManager.score2star = score2star;
        BattleManager.score3star = score3star;
    }

}
