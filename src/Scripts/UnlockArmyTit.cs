/*
 * Announces a newly unlocked character. init marks the character unlocked in
 * Global.CharactersSlot, saves that table and shows its name, description and level-0 stats. The
 * panel grabs UI input like the other popups but sits 100 depth units above the highest camera. On
 * close, after the shrink tween, it restores the top remaining camera. Then it either moves on to
 * loadingCamera.nextSense or, at stage 2 with the Card_Invalid entry still at -1, opens the
 * card-unlock popup instead.
 */
using UnityEngine;

public class UnlockArmyTit : MonoBehaviour
{
	public Chacter thischacter;

	public UILabel chacterName;

	public UISprite ico;

	public UILabel desc;

	public UIWidget container;

	public UILabel atktxt;

	public UILabel deftxt;

	public UILabel hptxt;

	public UILabel spdtxt;

	public UILabel critxt;

	public UILabel oddstxt;

	public UISprite atkico;

	public UISprite criico;

	public UICamera uic;

	private UICamera[] Array;

	private float max;

	private Camera uca;

	private void Awake()
	{
		base.gameObject.name = base.gameObject.name.Replace("(Clone)", string.Empty);
		container.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
	}

	private void Start()
	{
		Array = (UICamera[])Object.FindObjectsOfType(typeof(UICamera));
		foreach (UICamera uiCamera in Array)
		{
			if (uiCamera.GetComponent<Camera>().depth > max)
			{
				max = uiCamera.GetComponent<Camera>().depth;
			}
			uiCamera.enabled = false;
		}
		uic.enabled = true;
		uca = uic.GetComponent<Camera>();
		// Example: with cameras at depths 0 and 2, this one gets depth 102.
		uca.depth = max + 100f;
		LeanTween.scale(container.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setEase(LeanTweenType.easeOutBack);
		Global.blurBg();
	}

	public void init(Chacter chacter)
	{
		NGUITools.PlaySound(AudioSourceScript.Audiolib.unlockSd);
		thischacter = chacter;
		chacterName.text = Localization.Get(thischacter.ToString());
		ico.spriteName = chacter.ToString() + "112";
		desc.text = Localization.Get(thischacter.ToString() + "Desc");
		string val = Global.CharactersSlot[chacter.ToString()].ToString();
		// Every -1 becomes 0, so "-1,-1,-1,-1,-1,-1" turns into "0,0,0,0,0,0" and the selection
		// card no longer hides this character.
		val = val.Replace("-1", "0");
		Global.CharactersSlot[chacter.ToString()] = val;
		// The table is saved here in init, before the popup is closed.
		ES2.Save(Global.CharactersSlot, "Global.png?tag=CharactersSlot" + IndexGreatUUID.jiamistr);
		Debug.Log(val);
		// The stats shown are always the level-0 values, matching the levels just reset.
		atktxt.text = AttackValues.getData(chacter, 0).x.ToString();
		deftxt.text = DefenseValues.getData(chacter, 0).x.ToString();
		hptxt.text = HPValues.getData(chacter, 0).x.ToString();
		spdtxt.text = SpeedValues.getData(chacter, 0).x.ToString();
		critxt.text = CRIValues.getData(chacter, 0).x + "%";
		oddstxt.text = gailvValues.getData(chacter, 0).x + "%";
		// Archers and Wizards hide the crit icon; Warlock hides it too and swaps the attack icon
		// for an HP icon.
		if (chacter == Chacter.Archers || chacter == Chacter.Wizards)
		{
			criico.gameObject.SetActive(false);
		}
		else if (chacter == Chacter.Warlock)
		{
			criico.gameObject.SetActive(false);
			atkico.spriteName = "HPIcoAdd";
		}
	}

	public void close()
	{
		NGUITools.PlaySound(Global.ADO_menuCancel);
		closeTit();
	}

	private void closeTit()
	{
		LeanTween.scale(container.gameObject, new Vector3(0f, 0f, 1f), 0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(Behitdone);
	}

	private void Behitdone()
	{
		// This popup cancels the blur only after the shrink tween finishes.
		Global.blurBgCancen();
		container.gameObject.SetActive(false);
		uic.GetComponent<Camera>().depth = -1f;
		float topDepth = -1f;
		UICamera topCamera = null;
		foreach (UICamera otherCamera in Array)
		{
			if (otherCamera != null && otherCamera.gameObject.GetInstanceID() != base.gameObject.GetInstanceID() && topDepth < otherCamera.GetComponent<Camera>().depth)
			{
				topDepth = otherCamera.GetComponent<Camera>().depth;
				topCamera = otherCamera;
			}
		}
		if (topCamera != null)
		{
			topCamera.enabled = true;
		}
		Global.isUI = false;
		// Requires an object named loadingCamera with a loadingCamera component in the scene.
		GameObject loaderObject = GameObject.Find("loadingCamera");
		loadingCamera loader = loaderObject.GetComponent<loadingCamera>();
		if (Global.LevelNow != 2)
		{
			loader.doout();
			Application.LoadLevel(loadingCamera.nextSense);
		}
		else
		{
			string slotData = Global.CharactersSlot[Chacter.Card_Invalid.ToString()].ToString();
			string[] values = slotData.Split(',');
			if (values.Length > 0)
			{
				// At stage 2, a Card_Invalid entry still at -1 opens UnlockCardTit instead of
				// loading the next scene.
				if (int.Parse(values[0]) == -1)
				{
					GameObject cardTit = (GameObject)Object.Instantiate(Resources.Load("UIN/UnlockCardTit"));
					UnlockCardTit cardComponent = cardTit.GetComponent<UnlockCardTit>();
					cardComponent.init(Chacter.Card_Invalid);
				}
				else
				{
					loader.doout();
					Application.LoadLevel(loadingCamera.nextSense);
				}
			}
			else
			{
				loader.doout();
				Application.LoadLevel(loadingCamera.nextSense);
			}
		}
		// Reached in every branch, including when the card popup is opened.
		Object.Destroy(base.gameObject);
	}
}
