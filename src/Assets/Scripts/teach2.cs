/*
 * Shows a level hint that points the pulsing hand at the object named LVdian2. Once Global.isUI
 * turns true, it slides the hint away, spawns the teach/teach30 prefab and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class teach2 : MonoBehaviour {

	public UISprite titbg;
	public UILabel txt;
	public GameObject hand;

	public GameObject goonBtn;

	int step;

	public Camera cam;
	// Use this for initialization
	void Start () {
		step = 0;
		hand.SetActive(false);
		goonBtn.SetActive(false);
		
		StartCoroutine("step1");
	}
	
	IEnumerator step1()
	{
		yield return new WaitForSeconds(1f);
		
		NGUITools.PlaySound(Global.ADO_MagicPenIn);
		txt.text = Localization.Get("Lv1teach4txt");
		
		GameObject lvdian2 = GameObject.Find("LVdian2");
		// Reparenting makes the hand follow LVdian2, placed at a -28.8 local x offset from it.
		hand.transform.parent = lvdian2.transform;
		hand.transform.localPosition = new Vector3(-28.8f,0,0);
		
		LeanTween.moveLocalX(titbg.gameObject,290,1f).setEase(LeanTweenType.easeInOutBack).setOnComplete(jinru);;
		txt.alpha = 0;
		txt.transform.localScale = new Vector3(0.8f,0.8f,1);
		LeanTween.scale(hand,new Vector3(1.2f,1.2f,1),0.1f).setLoopType(LeanTweenType.pingPong);
	}
	
	private void jinru()
	{
		hand.SetActive(true);
		NGUITools.PlaySound(AudioSourceScript.Audiolib.teachin);
		LeanTween.scale(txt.gameObject,Vector3.one,0.5f).setEase(LeanTweenType.easeOutBack);
		TweenAlpha.Begin(txt.gameObject,0.5f,1f);
	}
	
	void Update()
	{
		// step moves to 1 here so the exit tween starts only once.
		if(step ==0 && Global.isUI)
		{
			step = 1;
			LeanTween.moveLocalX(titbg.gameObject,1270,0.6f).setEase(LeanTweenType.easeInBack).setOnComplete(chu1);
			NGUITools.PlaySound(Global.ADO_Click);
			NGUITools.PlaySound(Global.ADO_MagicPenIn);
		}
	}
	
	
	private void chu1()
	{
		Object.Instantiate(Resources.Load("teach/teach30"));
		// The hand now lives under LVdian2, so destroying this object alone would leave it behind.
		Object.Destroy(hand);
		Object.Destroy(gameObject);
	}
}
