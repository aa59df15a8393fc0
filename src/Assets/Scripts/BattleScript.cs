using UnityEngine;
using System.Collections.Generic;

// a stage's battlefield (the "battles" prefab): its gates, their waves and lanes, and the player's camp
public class BattleScript : MonoBehaviour {
	public List<Vector3> EgatePos = new List<Vector3>();
	public List<GameObject> EgateObj = new List<GameObject>();
	public List<GameObject> Waves = new List<GameObject>();
	public List<int> AddBushu = new List<int>();
	public List<Vector2> EgateGo = new List<Vector2>();
	public List<Vector2> EgateAfter = new List<Vector2>();
	public GameObject Camp;

	/// <summary>
	/// a gate fell: the battle moves on to the next gate and wave; after the last gate the level is won
	/// </summary>
	public void movetonext(){
		if(EgatePos.Count>0) EgatePos.RemoveAt(0);
		if(EgateObj.Count>0) EgateObj.RemoveAt(0);
		if(EgateGo.Count>0) EgateGo.RemoveAt(0);
		if(AddBushu.Count>0) AddBushu.RemoveAt(0);
		if(EgateAfter.Count>0){
			EgateAfter.RemoveAt(0);
		}
		if(EgateAfter.Count>0){
			BattleManager.ymin = EgateAfter[0].x;
			BattleManager.ymax = EgateAfter[0].y;
		}
		if(Waves.Count>0){
			Waves[0].SetActive(false);
			Waves.RemoveAt(0);
		}
		if(Waves.Count>0){
			Waves[0].SetActive(true);
		}
		if(EgateObj.Count==0 && !Global.isGameOver){
			Global.isGameOver=true;
			Global.canMove=false;
			GameObject tepx=Instantiate(BattleManager.battlemanager.waveOver);
			tepx.GetComponent<waveDonetit>().init(true);
		}
	}
}
