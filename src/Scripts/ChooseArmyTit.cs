/*
 * Pops up the army-selection panel for the current stage and takes input away from every other UI
 * camera while it is open. Start records all UICamera objects, disables them and lifts this
 * panel's camera above the highest depth. Behitdone later re-enables the top remaining camera and
 * destroys the panel. Choices live in slotContainer, fed by addarmy and removerarmy; goNext copies
 * them into Global.ChoosenArmy, saves them, and then either slides to the item panel (stages above
 * 3) or starts the fight.
 */
using UnityEngine;

public class ChooseArmyTit : MonoBehaviour
{
	public UIWidget container;

	public UIWidget BuyItemContainer;

	public UILabel stageTxt;

	public UILabel stage2Txt;

	public UICamera uic;

	public UICamera[] Array;

	/// <summary>
	/// Highest camera depth seen in Start. It starts at 0, so if every depth is negative the panel
	/// camera gets depth 1.
	/// </summary>
	private float max;

	private Camera uca;

	public int stageID;

	public ChooseSlotContainer slotContainer;

	private AudioSource _AudioSource;

	private void Awake()
	{
		base.gameObject.name = base.gameObject.name.Replace("(Clone)", string.Empty);
		// Starts almost invisible so the tween in Start can grow it to full size.
		container.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		// Passed on in Awake, ahead of the Start calls, so the slot container has the stage before
		// its own setup.
		slotContainer.stageID = stageID;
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
		// Example: cameras at depths 0 and 2 give this camera depth 3, so it draws over both.
		uca.depth = max + 1f;
		LeanTween.scale(container.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setEase(LeanTweenType.easeOutBack);
		stageTxt.text = "Stage " + Global.LevelNow;
		stage2Txt.text = stageTxt.text;
		Global.isUI = true;
		Global.CloseBanner();
		Global.blurBg();
	}

	public void goNext()
	{
		// Cleared first so the saved list holds exactly the current slots, in slot order.
		Global.ChoosenArmy.Clear();
		foreach (SelectedSlot slot in slotContainer.slotList)
		{
			Global.ChoosenArmy.Add(slot.chacter.ToString());
		}
		ES2.Save(Global.ChoosenArmy, "Global.png?tag=ChoosenArmy" + IndexGreatUUID.jiamistr);
		// At stages 1 to 3 the item panel is skipped and the fight starts directly.
		if (Global.LevelNow > 3)
		{
			NGUITools.PlaySound(Global.ADO_Click);
			LeanTween.moveLocalX(container.gameObject, -800f, 0.3f).setEase(LeanTweenType.easeInBack);
			LeanTween.moveLocalX(BuyItemContainer.gameObject, 0f, 0.32f).setEase(LeanTweenType.easeInBack);
		}
		else
		{
			goFight();
		}
	}

	public void goFight()
	{
		_AudioSource = GameObject.Find("AudioSource").GetComponent<AudioSource>();
		if (Global.MusicEff)
		{
			iTween.AudioTo(_AudioSource.gameObject, 0f, 1f, 0.5f);
		}
		NGUITools.PlaySound(Global.ADO_Click);
		NGUITools.PlaySound(AudioSourceScript.Audiolib.haojiaoSd);
		uic.enabled = false;
		// Set before the loading prefab is created.
		loading.nextSense = "gameSense";
		Object.Instantiate(Resources.Load("loading"));
	}

	public void goBack()
	{
		NGUITools.PlaySound(Global.ADO_Click);
		LeanTween.moveLocalX(container.gameObject, 0f, 0.3f).setEase(LeanTweenType.easeInBack);
		LeanTween.moveLocalX(BuyItemContainer.gameObject, 800f, 0.32f).setEase(LeanTweenType.easeInBack);
	}

	public void close()
	{
		NGUITools.PlaySound(Global.ADO_menuCancel);
		closeTit();
		Global.blurBgCancen();
	}

	private void closeTit()
	{
		LeanTween.scale(container.gameObject, new Vector3(0f, 0f, 1f), 0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(Behitdone);
		LeanTween.scale(BuyItemContainer.gameObject, new Vector3(0f, 0f, 1f), 0.2f).setEase(LeanTweenType.easeInBack);
	}

	private void Behitdone()
	{
		container.gameObject.SetActive(false);
		// Setting -1 keeps this camera out of the search below, which only accepts depths above
		// -1.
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
		// Only the single highest camera is re-enabled; the other cameras disabled in Start stay
		// off.
		if (topCamera != null)
		{
			topCamera.enabled = true;
		}
		Global.isUI = false;
		Global.ShowBanner();
		Object.Destroy(base.gameObject);
	}

	public void addarmy(Chacter cht, int g)
	{
		slotContainer.addChacter(cht, g);
	}

	public void removerarmy(Chacter cht, int g)
	{
		slotContainer.removeChacter(cht, g);
	}

	public bool canAdd(bool isstart = false)
	{
		return slotContainer.canAdd(isstart);
	}
}
