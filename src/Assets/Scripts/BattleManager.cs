using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// the battle scene: the current stage, the unit prefabs, the card slots, the score, and the spawning of the units
public class BattleManager : MonoBehaviour {

	public static BattleManager battlemanager;
	public static BattleScript battleNow;
	public static Camera battleCam;
	public static GameObject startpos;
	public static GameObject chacterInbattlePare;
	/// <summary>
	/// Static, so it outlives the scene. Awake clears it before refilling. Each key is a prefab's
	/// name, and creat looks it up by Chacter.ToString(), so prefab names must match the enum.
	/// </summary>
	public static Dictionary<string,GameObject> AllChacters=new Dictionary<string, GameObject>();
	public static List<Chacter> InbattleChacter=new List<Chacter>();
	public static int ITEM_COUNT=6;

	public static int score;
	public static string scoreSig;
	public static int score1star;
	public static int score2star;
	public static int score3star;
	public static int lifetep;
	public static float ymin;
	public static float ymax;

	// the clock of a battle, in seconds
	public static float battleTime=90f;
	// the camp's curtain before the battle starts by itself
	public float startDelay=3f;

	public Camera _battleCam;
	public GameObject _startpos;
	public GameObject _chacterInbattlePare;
	public List<GameObject> _AllChacters=new List<GameObject>();//unit prefabs, named after their Chacter

	public GameObject EgateRockBoom;
	public GameObject EgateWoodBoom;
	public GameObject EgateIceBoom;
	public GameObject EgatedesertBoom;
	public GameObject EgatehuoshanBoom;
	public GameObject waveOver;

	void Awake(){
		battlemanager=this;
		battleCam=_battleCam;
		startpos=_startpos;
		chacterInbattlePare=_chacterInbattlePare;
		AllChacters.Clear();
		foreach(GameObject go in _AllChacters){
			AllChacters[go.name]=go;
		}
	}

	/// <summary>
	/// The flag is raised only after startDelay seconds, for example 3.
	/// </summary>
	IEnumerator Start(){
		yield return new WaitForSeconds(startDelay);
		Global.startFlag=true;
	}

	/// <summary>
	/// readies the battle: the clock, the points and the score with their hashes, the card supply time the camp upgrade buys,
	/// the cards' strengths at their saved levels, and no units on the field
	/// </summary>
	public static void initBattle(){
		Global.timeKeeper=0;
		Global.TimeGiven=battleTime;
		Global.MaxNum=0;
		// Points and score each carry a hash keyed by the level. Any direct write to score must
		// also recompute scoreSig, or addScore will refuse every later gain.
		Global.MaxNumT=Global.Items_getMd5(Global.MaxNum.ToString(),Global.LevelNow.ToString());
		score=0;
		scoreSig=Global.Items_getMd5(score.ToString(),Global.LevelNow.ToString()+"sc");
		Global.lockTime=savedData(Chacter.Card_Supply).x;
		Global.Coinsper=(int)savedData(Chacter.Coins).x;
		Global.Card_BoomAttack=(int)savedData(Chacter.Card_Boom).x;
		Global.Card_BackupCount=(int)savedData(Chacter.Card_Backup).x;
		Global.Card_FrozenTime=(int)savedData(Chacter.Card_Frozen).x;
		Global.PikemenCount=Global.WarlockCount=Global.FeudalKnightsCount=Global.RoyalGuardsCount=0;
		Global.WizardsCount=Global.RoyalKnightsCount=Global.EagleWarriorCount=0;
	}

	// the stat table's row at the level the save holds for that unit or card
	static Vector3 savedData(Chacter ch){
		// The slot entry is a comma list whose first field is the saved level. A missing key or a
		// non-number there throws.
		return AttackValues.getData(ch,int.Parse(Global.CharactersSlot[ch.ToString()].Split(',')[0]));
	}

	/// <summary>
	/// A y outside [ymin, ymax] is replaced by a random lane inside the range. ymin and ymax come
	/// from the stage's EgateAfter[0].
	/// </summary>
	static float lane(float y){
		if(y<ymin || y>ymax){
			y=Random.Range(ymin,ymax);
		}
		return y;
	}

	static GameObject creat(Chacter ch,float x,float y){
		GameObject go=(GameObject)Instantiate(AllChacters[ch.ToString()]);
		go.transform.parent=chacterInbattlePare.transform;
		// Depth follows the lane linearly: ymin gives 1.75 and ymax gives 30. For example ymin 0,
		// ymax 10, y 5 gives 15.875. If ymin equals ymax this divides by zero.
		float z=(y-ymin)/(ymax-ymin)*(30.0f-1.75f)+1.75f;
		go.transform.localPosition=new Vector3(x,y,z);
		return go;
	}

	/// <summary>
	/// a tapped army unit leaves the camp on the lane; cards and coins spawn nothing
	/// </summary>
	public void CreatCharacater(Chacter ch){
		if(!AllChacters.ContainsKey(ch.ToString())){
			return;
		}
		// creat sets localPosition, so the world start point is first brought into the parent's
		// space.
		Vector3 from=chacterInbattlePare.transform.InverseTransformPoint(startpos.transform.position);
		creat(ch,from.x,Random.Range(ymin,ymax));
	}

	/// <summary>
	/// an enemy comes out at the current gate; a stat given as 0 takes the stat table's value
	/// </summary>
	public static void CreatEnEmy(Chacter ch,float atk,float def,float hp,float spd,float cri,float y){
		CharacterBase cb=creat(ch,battleNow.EgatePos[0].x,lane(y)).GetComponent<CharacterBase>();
		cb.AttackValue=pick(atk,AttackValues.getData(ch,0).x,cb.AttackValue);
		cb.defenseValue=pick(def,DefenseValues.getData(ch,0).x,cb.defenseValue);
		cb.HPValue=pick(hp,HPValues.getData(ch,0).x,cb.HPValue);
		// This must come after HPValue is final, because it records the full health.
		cb.HPValueBase=cb.HPValue;
		cb.speed=pick(spd,SpeedValues.getData(ch,0).x,cb.speed);
		cb.critical=pick(cri,CRIValues.getData(ch,0).x,cb.critical);
	}

	/// <summary>
	/// A nonzero given value wins; otherwise the table value is used, and if that is 0 too, the
	/// prefab's own value. For example 0, 0, 12 gives 12.
	/// </summary>
	static float pick(float given,float table,float prefab){
		if(given!=0){
			return given;
		}
		return table!=0?table:prefab;
	}

	/// <summary>
	/// called on every death: an enemy's death adds its worth to the points and the score
	/// </summary>
	public static void addEmenyMaxnum(Chacter ch,bool isadd){
		// Only Chacter names starting with "EN" score. The attack table's y column is the worth.
		if(!ch.ToString().StartsWith("EN")){
			return;
		}
		int worth=(int)AttackValues.getData(ch,0).y;
		Global.increaseMaxnum(worth);
		addScore(worth);
	}

	/// <summary>
	/// the gold card adds its coins to the score
	/// </summary>
	public static void increaseGlod(){
		addScore(Global.Coinsper);
	}

	static void addScore(int n){
		// If the hash does not match the current score, the gain is dropped and the score stays
		// frozen.
		if(scoreSig==Global.Items_getMd5(score.ToString(),Global.LevelNow.ToString()+"sc")){
			score+=n;
			scoreSig=Global.Items_getMd5(score.ToString(),Global.LevelNow.ToString()+"sc");
		}
	}
}
