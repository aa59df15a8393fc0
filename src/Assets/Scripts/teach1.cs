/*
 * Runs the first-level tutorial as a small state machine driven by Update. An intro panel slides
 * in after one second, and it leaves once Global.startFlag turns true, which moves step to 1. In
 * step 1, two one-shot triggers each reopen the panel with new text: one when
 * BattleUI_ClickerItem.teach1clickd leaves -1, and one when the battle's wave list reaches two
 * entries. Each reopened panel cuts Time.timeScale to 0.0001 and shows goonBtn. goOnclick, from
 * that button or the Return key, restores time to 1, clears Global.isUI and slides the panel off.
 */
using UnityEngine;
using System.Collections;


public class teach1 : MonoBehaviour {

	public UISprite bg;
	public UISprite titbg;
	public UILabel txt;
	public GameObject hand;

	/// <summary>
	/// One-shot guard so the exit from the intro panel runs only on the first frame
	/// Global.startFlag is seen true.
	/// </summary>
	private bool isb = false;

	public UIWidget contait;

	/// <summary>
	/// Stays 0 while the intro panel is up; chu1 sets it to 1, which arms the step-1 checks in
	/// Update.
	/// </summary>
	int step;

	/// <summary>
	/// Together with dogatetxt, guarantees that stepva and stepboom each start at most once.
	/// </summary>
	private bool step1inv = false;

	public GameObject goonBtn;

	private bool dogatetxt = false;

	/// <summary>
	/// Set by jinru1 once a reopened panel has faded in; Update then lets one Return press dismiss
	/// it.
	/// </summary>
	private bool cankeiby;

	// Use this for initialization
	void Start () {
		step = 0;
		hand.SetActive(false);
		goonBtn.SetActive(false);

		StartCoroutine("step1");

		Global.isUI = true;
	}

	IEnumerator step1()
	{
		yield return new WaitForSeconds(1f);

		NGUITools.PlaySound(Global.ADO_MagicPenIn);
		txt.text = Localization.Get("Lv1teach1txt");
		
		LeanTween.moveLocalX(titbg.gameObject,209.0187f,1f).setEase(LeanTweenType.easeInOutBack).setOnComplete(jinru);;
		txt.alpha = 0;
		txt.transform.localScale = new Vector3(0.8f,0.8f,1);
		TweenAlpha.Begin(bg.gameObject,1,0.8f);

		LeanTween.scale(hand,new Vector3(1.2f,1.2f,1),0.1f).setLoopType(LeanTweenType.pingPong);
	}

	private void jinru()
	{
		hand.SetActive(true);
		Global.isUI = false;
		NGUITools.PlaySound(AudioSourceScript.Audiolib.teachin);
		LeanTween.scale(txt.gameObject,Vector3.one,0.5f).setEase(LeanTweenType.easeOutBack);
		TweenAlpha.Begin(txt.gameObject,0.5f,1f);
	}

	// Update is called once per frame
	void Update () {
		if(Global.startFlag && !isb)
		{
			isb = true;
			hand.SetActive(false);
			LeanTween.moveLocalX(titbg.gameObject,1270,0.00006f).setEase(LeanTweenType.easeInBack).setOnComplete(chu1);
			TweenAlpha.Begin(bg.gameObject,0.4f,0);
			NGUITools.PlaySound(Global.ADO_Click);
			NGUITools.PlaySound(Global.ADO_MagicPenIn);
		}

		if(step == 1)
		{
			if(!step1inv && BattleUI_ClickerItem.teach1clickd != -1)
			{
				step1inv = true;
				StartCoroutine(stepva());
			}

			if(BattleManager.battleNow.Waves.Count == 2 && !dogatetxt)
			{
				dogatetxt = true;
				StartCoroutine(stepboom());
			}
		}

		// Return only counts while no mouse button is held and no touch is active.
		if (cankeiby && Input.GetKeyDown (KeyCode.Return) && !Input.GetMouseButton (0) && !Input.GetMouseButton (1)
			&& !Input.GetMouseButton (2) && Input.touchCount == 0) {
			cankeiby = false;
			goOnclick ();
		}

	}

	IEnumerator stepboom()
	{
		txt.alpha = 0;
		txt.transform.localScale = new Vector3(0.8f,0.8f,1);
		// WaitForSeconds uses scaled time, so if a stepva pause is still active, these waits are
		// stretched by the slowed time scale.
		yield return new WaitForSeconds(2f);

		Global.isUI = true;

		yield return new WaitForSeconds(1f);

		titbg.gameObject.SetActive(true);
		Time.timeScale = 0.0001f;
		TweenAlpha.Begin(bg.gameObject,0.0001f,0.8f);
		
		txt.text = Localization.Get("Lv1teach3txt");
		NGUITools.PlaySound(Global.ADO_MagicPenIn);
		
		titbg.transform.localPosition = new Vector3(1270,-0.5344353f,0);
		LeanTween.moveLocalX(titbg.gameObject,209.0187f,0.0001f).setEase(LeanTweenType.easeInOutBack).setOnComplete(jinru1);
		
		goonBtn.SetActive(true);
	}

	IEnumerator stepva()
	{
		Global.isUI = true;
		txt.alpha = 0;
		txt.transform.localScale = new Vector3(0.8f,0.8f,1);
		yield return new WaitForSeconds(0.2f);

		titbg.gameObject.SetActive(true);
		Time.timeScale = 0.0001f;
		TweenAlpha.Begin(bg.gameObject,0.0001f,0.8f);

		txt.text = Localization.Get("Lv1teach2txt");
		NGUITools.PlaySound(Global.ADO_MagicPenIn);

		// A value up to 2 brings the panel in from the right to x 209; a larger value brings it in
		// from the left to x -254.
		if(BattleUI_ClickerItem.teach1clickd <= 2)
		{
			titbg.transform.localPosition = new Vector3(1270,-0.5344353f,0);
			LeanTween.moveLocalX(titbg.gameObject,209.0187f,0.0001f).setEase(LeanTweenType.easeInOutBack).setOnComplete(jinru1);
		}
		else
		{
			titbg.transform.localPosition = new Vector3(-1270,-0.5344353f,0);
			LeanTween.moveLocalX(titbg.gameObject,-254f,0.0001f).setEase(LeanTweenType.easeInOutBack).setOnComplete(jinru1);
		}

		goonBtn.SetActive(true);
	}

	private void jinru1()
	{
		cankeiby = true;
		NGUITools.PlaySound(AudioSourceScript.Audiolib.teachin);
		LeanTween.scale(txt.gameObject,Vector3.one,0.00005f).setEase(LeanTweenType.easeOutBack);
		TweenAlpha.Begin(txt.gameObject,0.00005f,1f);
	}

	private void chu1()
	{
		titbg.gameObject.SetActive(false);
		hand.SetActive(false);
		step = 1;
	}

	private bool isgoclick;
	public void goOnclick()
	{
		if(!isgoclick)
		{
			isgoclick = true;
			NGUITools.PlaySound(Global.ADO_Click);
			NGUITools.PlaySound(Global.ADO_MagicPenIn);
			Time.timeScale = 1f;
			Global.isUI = false;
			LeanTween.moveLocalX(titbg.gameObject,1270,0.000006f).setEase(LeanTweenType.easeInBack).setOnComplete(chu2);
			TweenAlpha.Begin(bg.gameObject,0.4f,0);
		}
	}

	private void chu2()
	{
		// Cleared here so the same panel can be dismissed again when the next step reopens it.
		isgoclick = false;
		titbg.gameObject.SetActive(false);
		hand.SetActive(false);
		Time.timeScale = 1f;
	}

}
