/*
 * Drives one character card in the army-selection list: it shows the character's stats, keeps its
 * toggle in step with the army and tints the card by selection state. Start reads the character's
 * comma-separated levels from Global.CharactersSlot and fills the stat labels. It preselects the
 * card when the character is in the saved army and room remains. beClick adds or removes the
 * character through mainContainer and turns the toggle back off when no more can be added.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChooseItems : MonoBehaviour
{
	public Chacter chacter;

	public UISprite ico;

	public UISprite mico;

	public UILabel ATKvalue;

	public UILabel DEFvalue;

	public UILabel HPvalue;

	public UILabel SPDvalue;

	public UILabel CRIvalue;

	public UILabel gailvValue;

	public UISprite gallvtiao;

	public UIToggle clickChoose;

	public bool isSelected;

	public float gailv;

	public ChooseArmyTit mainContainer;

	public List<UISprite> allchild = new List<UISprite>();

	public List<UILabel> allLabel = new List<UILabel>();

	public Material shaderNormal;

	public Material shaderGray;

	private void Start()
	{
		Transform[] componentsInChildren = GetComponentsInChildren<Transform>();
		foreach (Transform transform in componentsInChildren)
		{
			UISprite sprite = transform.gameObject.GetComponent<UISprite>();
			// The sprite named gougou and the label GailvLabel are left out, so tinting never
			// changes them.
			if (sprite != null && transform.gameObject.name != "gougou")
			{
				allchild.Add(sprite);
			}
			UILabel label = transform.gameObject.GetComponent<UILabel>();
			if (label != null && transform.gameObject.name != "GailvLabel")
			{
				allLabel.Add(label);
			}
		}
		ico.spriteName = chacter.ToString() + "Ico";
		mico.spriteName = "Gem_" + chacter;
		string slotData = Global.CharactersSlot[chacter.ToString()].ToString();
		// Six fields are read in order, giving the levels for attack, defense, HP, speed, crit and
		// gailv.
		string[] values = slotData.Split(',');
		if (values.Length > 0)
		{
			// A first field of -1 hides the card.
			if (int.Parse(values[0]) == -1)
			{
				base.gameObject.SetActive(false);
			}
			ATKvalue.text = AttackValues.getData(chacter, int.Parse(values[0])).x.ToString();
			DEFvalue.text = DefenseValues.getData(chacter, int.Parse(values[1])).x.ToString();
			HPvalue.text = HPValues.getData(chacter, int.Parse(values[2])).x.ToString();
			SPDvalue.text = SpeedValues.getData(chacter, int.Parse(values[3])).x.ToString();
			CRIvalue.text = CRIValues.getData(chacter, int.Parse(values[4])).x + "%";
			gailv = gailvValues.getData(chacter, int.Parse(values[5])).x;
			// The bar is full at 40: a gailv of 10 fills a quarter of it.
			gallvtiao.fillAmount = gailv / 40f;
			gailvValue.text = gailv + "%";
		}
		// Preselection still goes through canAdd, so cards beyond the container's limit start
		// unselected and gray.
		if (Global.ChoosenArmy.Contains(chacter.ToString()) && mainContainer.canAdd(true))
		{
			isSelected = true;
			clickChoose.value = true;
			// The cast truncates, so 12.5 is passed as 12.
			mainContainer.addarmy(chacter, (int)gailv);
			setNormal();
		}
		else
		{
			isSelected = false;
			clickChoose.value = false;
			setGary();
		}
	}

	public void setGary()
	{
		foreach (UISprite item in allchild)
		{
			item.color = new Color(0.4f, 0.01f, 0.4f, 1f);
		}
		foreach (UILabel item2 in allLabel)
		{
			item2.color = Color.gray;
		}
	}

	public void setNormal()
	{
		foreach (UISprite item in allchild)
		{
			item.color = Color.white;
		}
		foreach (UILabel item2 in allLabel)
		{
			item2.color = new Color32(byte.MaxValue, byte.MaxValue, 0, byte.MaxValue);
		}
	}

	public void beClick()
	{
		iTween.PunchScale(base.gameObject, new Vector3(0.1f, 0.1f, 0.1f), 0.6f);
		// The branches act only when isSelected and the toggle's value differ; when they match,
		// only the punch animation plays.
		if (isSelected && isSelected != clickChoose.value)
		{
			clickChoose.GetComponent<UIWidget>().alpha = 1f;
			clickChoose.value = false;
			isSelected = false;
			mainContainer.removerarmy(chacter, (int)gailv);
			NGUITools.PlaySound(Global.ADO_Click);
			setGary();
		}
		else if (!isSelected && isSelected != clickChoose.value)
		{
			if (mainContainer.canAdd())
			{
				clickChoose.GetComponent<UIWidget>().alpha = 1f;
				clickChoose.value = true;
				isSelected = true;
				mainContainer.addarmy(chacter, (int)gailv);
				NGUITools.PlaySound(Global.ADO_Click);
				setNormal();
				AudioSourceScript.Audiolib.playOutSounds(chacter, 0);
			}
			else
			{
				// When no more can be added, the toggle is set back off and its widget made nearly
				// transparent.
				clickChoose.GetComponent<UIWidget>().alpha = 0.01f;
				clickChoose.value = false;
			}
		}
	}
}
