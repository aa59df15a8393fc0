/*
 * Sets up one item slot each time it is enabled: it hides the slot when Global.LevelUnlock is too
 * low for its item, and otherwise picks the icon sprite and shows the stored count, with "+" in
 * place of zero. The static nowItem and isOnClick are shared by every slot and cleared on each
 * enable. quxiao undoes a selection by resetting that shared state, stopping the effect, shrinking
 * and hiding the close button, and fading the black background.
 */
using UnityEngine;
using System.Collections;

public class Items : MonoBehaviour {
	public ItemsEnum ThisItem;
	public tk2dSprite Icon;
	public tk2dSprite blackBg;
	public ParticleSystem eff;
	public static Items nowItem;
	public static bool isOnClick=false;
	public GameObject closeBtn;
	public TextMesh nu;
	void OnEnable()
	{
		// The unlock tiers work like this: at 6 or below every slot hides; at 10, ArrowVolley
		// shows but Bugle, Spartansouls and Boulder hide; above 18 every slot shows.
		if (Global.LevelUnlock <= 6) {
			gameObject.SetActive (false);
			return;
				}else if (Global.LevelUnlock <=8) {
			if (ThisItem == ItemsEnum.ItemsArrowVolley ||ThisItem==ItemsEnum.ItemsBugle|| ThisItem==ItemsEnum.ItemsSpartansouls|ThisItem==ItemsEnum.ItemsBoulder) {
				gameObject.SetActive (false);
				return;
			}
		}
		else if (Global.LevelUnlock <=11) {
			if (ThisItem == ItemsEnum.ItemsBugle|| ThisItem==ItemsEnum.ItemsSpartansouls|ThisItem==ItemsEnum.ItemsBoulder) {
				gameObject.SetActive (false);
				return;
			}
		}
		else if (Global.LevelUnlock <=14) {
			if (ThisItem == ItemsEnum.ItemsBugle||ThisItem==ItemsEnum.ItemsBoulder) {
				gameObject.SetActive (false);
				return;
			}
		}
		else if (Global.LevelUnlock <=18) {
			if (ThisItem == ItemsEnum.ItemsBoulder) {
				gameObject.SetActive (false);
				return;
			}
		}

		// Only slots that stay visible get this far, and they clear any selection left over from
		// before.
		isOnClick = false;
			
		nowItem = null;
	
			if (ThisItem == ItemsEnum.ItemsGodsFinger) {
				Icon.SetSprite("ItemPen");
			}else if (ThisItem == ItemsEnum.ItemsArrowVolley) {
			Icon.SetSprite("ItemsMove");
			}else if (ThisItem == ItemsEnum.ItemsBugle) {
			Icon.SetSprite("ItemShuaZi");
			}else if (ThisItem == ItemsEnum.ItemsSpartansouls) {
			Icon.SetSprite("ItemsBall");
			}else if (ThisItem == ItemsEnum.ItemsBoulder) {
			Icon.SetSprite("ItemsZero");
			}
		
			
		nu.text = Global.GetItems10 (ThisItem);
			if (nu.text == "0") {
				nu.text="+";
			}
		
	}
	public void sansuo()
	{
		
		iTween.PunchScale (nu.gameObject, new Vector3(0.5f,0.5f,1), 3f);
	}
	IEnumerator quxiao(float time)
	{
		// With no active selection nothing happens, so a second call skips every step.
		if (isOnClick) {
		
			refresh();
			isOnClick = false;
			nowItem = null;
			eff.Stop(true);
			
			iTween.ScaleTo(closeBtn, new Vector3(0.2f,0.3f,1f), 0.2f);
			
			yield return new WaitForSeconds(0.2f);
			closeBtn.SetActive (false);
			yield return new WaitForSeconds(time);
			// iTween calls doalpha by name on each step, fading the blackBg alpha from 0.68 to 0
			// over one second.
			iTween.ValueTo(gameObject,iTween.Hash("from",0.68f,"to",0f,"time",1,"onupdate","doalpha","EaseType","easeInOutCubic"));
		}
		
		
		
		
	}
	
	public void refresh()
	{
		nu.text = Global.GetItems10 (ThisItem);
		if (nu.text == "0") {
			nu.text="+";
		}
	}
	void doalpha(float val)
	{
		blackBg.color = new Color(1,1,1,val);
	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
