/*
 * Map tutorial that shows the mapteach2txt hint sliding to x -357 and parents the pulsing hand
 * onto the object named UpgradeBtn, with the camera attached to that button's parent. Update is
 * empty, so nothing in this class acts after step reaches 1.
 */
using UnityEngine;
using System.Collections;

public class teach40 : MonoBehaviour {

	public UISprite titbg;
	public UILabel txt;
	public GameObject hand;
	
	public GameObject goonBtn;
	
	int step;
	
	public Camera cam;

	private ItemsCnt itc;
	// Use this for initialization
	void Start () {
		step = 0;
		hand.SetActive(false);
		goonBtn.SetActive(false);

		StartCoroutine("step1");
	}
	
	IEnumerator step1()
	{
		yield return new WaitForSeconds(0.5f);
		
		NGUITools.PlaySound(Global.ADO_MagicPenIn);
		txt.text = Localization.Get("mapteach2txt");
		
		GameObject upgradeBtn = GameObject.Find("UpgradeBtn");
		
		itc = upgradeBtn.GetComponent<ItemsCnt>();
		hand.transform.parent = upgradeBtn.transform;
		// A zero local position centres the hand on UpgradeBtn.
		hand.transform.localPosition = new Vector3(0,0,0);
		
		hand.layer = 16;
		
		LeanTween.moveLocalX(titbg.gameObject,-357f,1f).setEase(LeanTweenType.easeInOutBack).setOnComplete(jinru);;
		txt.alpha = 0;
		txt.transform.localScale = new Vector3(0.8f,0.8f,1);
		
		// Reparenting the camera to UpgradeBtn's parent ties it to the same container the button
		// lives in.
		cam.transform.parent = upgradeBtn.transform.parent;
		LeanTween.scale(hand,new Vector3(1.2f,1.2f,1),0.1f).setLoopType(LeanTweenType.pingPong);
	}
	
	private void jinru()
	{
		hand.SetActive(true);
		
		NGUITools.PlaySound(AudioSourceScript.Audiolib.teachin);
		LeanTween.scale(txt.gameObject,Vector3.one,0.5f).setEase(LeanTweenType.easeOutBack);
		TweenAlpha.Begin(txt.gameObject,0.5f,1f);
		step = 1;
	}
	
	void Update()
	{

	}
	
	
	private void chu1()
	{
		Object.Destroy(gameObject);
	}
}
