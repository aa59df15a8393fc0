/*
 * Map tutorial that attaches the pulsing hand to the ItemsCnt4 item. After that item's ItemsCnt
 * reports isSelected, it moves the hand onto the object named NextBtn.
 */
using UnityEngine;
using System.Collections;

public class teach30 : MonoBehaviour {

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
		txt.text = Localization.Get("mapteach1txt");
		
		GameObject itemsCnt4 = GameObject.Find("ItemsCnt4");

		itc = itemsCnt4.GetComponent<ItemsCnt>();
		hand.transform.parent = itemsCnt4.transform;
		hand.transform.localPosition = new Vector3(0,0,0);

		hand.layer = 16;
		
		LeanTween.moveLocalX(titbg.gameObject,-67f,1f).setEase(LeanTweenType.easeInOutBack).setOnComplete(jinru);;
		txt.alpha = 0;
		txt.transform.localScale = new Vector3(0.8f,0.8f,1);

		// The camera is reparented to the item's container, so it shares that container's
		// transform.
		cam.transform.parent = itemsCnt4.transform.parent;
		LeanTween.scale(hand,new Vector3(1.2f,1.2f,1),0.1f).setLoopType(LeanTweenType.pingPong);
	}
	
	private void jinru()
	{
		hand.SetActive(true);
		
		NGUITools.PlaySound(AudioSourceScript.Audiolib.teachin);
		LeanTween.scale(txt.gameObject,Vector3.one,0.5f).setEase(LeanTweenType.easeOutBack);
		TweenAlpha.Begin(txt.gameObject,0.5f,1f);
		// itc is assigned in step1 before this tween completes, so the step == 1 check in Update
		// keeps itc.isSelected from being read while itc is still null.
		step = 1;
	}
	
	void Update()
	{
		if(step == 1 && itc.isSelected)
		{
			// Moving to step 2 stops further checks, so the hand is moved only once.
			step = 2;
			GameObject go = GameObject.Find("NextBtn");
			hand.transform.parent = go.transform;
			hand.transform.localPosition = new Vector3(0,0,0);
			
		}
	}
	
	
	private void chu1()
	{
		Object.Destroy(gameObject);
	}
}
