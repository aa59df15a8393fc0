using UnityEngine;

/// <summary>
/// 
/// 离开战斗界面: after the starting levels, leaving a started battle costs a life
/// 
/// </summary>

public class LostHeartTit : ExitUI {

	/// <summary>
	/// OK按钮: 扣一颗心, 时间恢复, 回到地图
	/// </summary>
	public override void doOK(){
		Global.AddItemsCount(ItemsEnum.Life,-1,true);
		((pausedUI)FindObjectOfType(typeof(pausedUI))).PlayBtn();		//暂停界面关闭, 时间恢复
		if(Global.MusicEff){
			iTween.AudioTo(AudioSourceScript.Audiolib.gameObject,0f,1f,1);
		}
		loadingCamera.nextSense="maps";
		Instantiate(Resources.Load("loadingCamera"));
		Global.isUI=false;
		Umeng.GA.FailLevel (Global.LevelNow.ToString());
		closeTit ();
	}
}
