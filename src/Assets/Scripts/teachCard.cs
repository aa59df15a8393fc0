/*
 * Pops up a card hint. Start sets Global.isUI and picks an icon and localized text for thiscard;
 * after 0.1 seconds the panel slides to the centre and the backdrop fades to 0.36. Once the text
 * fades in, time is slowed to 0.01 if Global.isUI still holds. goOnclick, from the button or one
 * Return press, restores time, clears Global.isUI and destroys the panel one second after it
 * slides off.
 */
using UnityEngine;
using System.Collections;

public class teachCard : MonoBehaviour {
	
	public UISprite bg;
	public UISprite titbg;
	
	public Chacter thiscard;

	public UILabel txt;

	public UISprite ico;
	// Use this for initialization
	void Start () {

		StartCoroutine("step1");
		Global.isUI = true;
		// Only six card values are matched; any other value leaves the icon and text as they
		// already are.
		if(thiscard == Chacter.Card_Hourglass)
		{
			ico.spriteName = "Card_Hourglass1";
			txt.text = Localization.Get("Card_HourglassText1");
		}
		else if(thiscard == Chacter.Card_Boom)
		{
			ico.spriteName = "Card_Boom0";
			txt.text = Localization.Get("Card_BoomText0");
		}
		else if(thiscard == Chacter.Card_Trick)
		{
			ico.spriteName = "Card_Trick0";
			txt.text = Localization.Get("Card_TrickText0");
		}
		else if(thiscard == Chacter.Card_Backup)
		{
		  ico.spriteName = "Card_Backup1";
		  txt.text = Localization.Get("CardbackupTeachTxt");
		}
		else if(thiscard == Chacter.Card_Frozen)
		{
		  ico.spriteName = "Card_Frozen0";
          txt.text = Localization.Get("Card_FrozenText0");
		}
		else if(thiscard == Chacter.Card_Invalid)
		{
		  ico.spriteName = "Card_Invalid";
		  txt.text = Localization.Get("Card_InvalidText");
		}
		
	}
	
	IEnumerator step1()
	{
		yield return new WaitForSeconds(0.1f);
		
		ico.gameObject.SetActive(true);
		NGUITools.PlaySound(Global.ADO_MagicPenIn);
		LeanTween.moveLocalX(titbg.gameObject,0,0.35f).setEase(LeanTweenType.easeInOutBack).setOnComplete(jinru);;
		txt.alpha = 0;
		txt.transform.localScale = new Vector3(0.8f,0.8f,1);
		TweenAlpha.Begin(bg.gameObject,1,0.36f);
	}
	
	private void jinru()
	{
		// If goOnclick already cleared Global.isUI before this tween finished, time is left at
		// normal speed instead of being slowed.
		if(Global.isUI)
		{
			Time.timeScale = 0.01f;
		}
		NGUITools.PlaySound(AudioSourceScript.Audiolib.teachin);
		LeanTween.scale(txt.gameObject,Vector3.one,0.005f).setEase(LeanTweenType.easeOutBack);
		TweenAlpha.Begin(txt.gameObject,0.005f,1f);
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
			LeanTween.moveLocalX(titbg.gameObject,1270,0.6f).setEase(LeanTweenType.easeInBack).setOnComplete(chu2);
			TweenAlpha.Begin(bg.gameObject,0.4f,0);
		}
	}
	
	private void chu2()
	{
		Global.isUI = false;
		Destroy(gameObject,1);
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Starts true so the first Return press dismisses the card; it is then cleared so later
	/// presses do nothing.
	/// </summary>
	private bool cankeiby = true;
	void Update()
	{
		if (cankeiby && Input.GetKeyDown (KeyCode.Return) && !Input.GetMouseButton (0) && !Input.GetMouseButton (1)
			&& !Input.GetMouseButton (2) && Input.touchCount == 0) {
			
			cankeiby = false;
			goOnclick();
		}
	}
	
}
