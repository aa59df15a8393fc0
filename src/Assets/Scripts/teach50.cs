/*
 * Shows the mapteach3txt hint, sliding it to x 297. It removes the hint when clickc runs, from a
 * UI button or the Return key, by sliding it off to x 1270 over 0.6 seconds and then destroying
 * this object.
 */
using UnityEngine;
using System.Collections;

public class teach50 : MonoBehaviour {
	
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

		StartCoroutine("step1");
	}
	
	IEnumerator step1()
	{

		yield return new WaitForSeconds(0.5f);
		
		NGUITools.PlaySound(Global.ADO_MagicPenIn);
		txt.text = Localization.Get("mapteach3txt");
		
		LeanTween.moveLocalX(titbg.gameObject,297,1f).setEase(LeanTweenType.easeInOutBack).setOnComplete(jinru);;
		txt.alpha = 0;
		txt.transform.localScale = new Vector3(0.8f,0.8f,1);
		// Scales the hand toward 1.2 over 0.1 seconds and back, looping as a ping-pong pulse.
		LeanTween.scale(hand,new Vector3(1.2f,1.2f,1),0.1f).setLoopType(LeanTweenType.pingPong);
	}
	
	private void jinru()
	{
		NGUITools.PlaySound(AudioSourceScript.Audiolib.teachin);
		LeanTween.scale(txt.gameObject,Vector3.one,0.5f).setEase(LeanTweenType.easeOutBack);
		TweenAlpha.Begin(txt.gameObject,0.5f,1f);
		step = 1;
	}
	
	bool isclicked;

	public void clickc()
	{
		// isclicked makes later clicks or key presses do nothing, so the exit tween starts only
		// once.
		if(!isclicked)
		{
			isclicked = true;
			LeanTween.moveLocalX(titbg.gameObject,1270,0.6f).setEase(LeanTweenType.easeInBack).setOnComplete(chu1);
			NGUITools.PlaySound(Global.ADO_Click);
			NGUITools.PlaySound(Global.ADO_MagicPenIn);
		}
	}

	void Update()
	{
		// Return is taken only while no mouse button is held and no touch is active.
		if (Input.GetKeyDown (KeyCode.Return) && !Input.GetMouseButton (0) && !Input.GetMouseButton (1)
			&& !Input.GetMouseButton (2) && Input.touchCount == 0) {
			clickc();
		}
	}
	
	
	private void chu1()
	{
		Object.Destroy(gameObject);
	}
	
}
