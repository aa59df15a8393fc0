/*
 * One shop entry for an item. Start loads the data for the item's current level. If the item is
 * unlocked, it fills in the icon, name, price and two stat labels, adjusting them for a few item
 * kinds; if not, it shows lock text and deactivates. doBuy pays the price in coins, adds one item
 * and notifies addOjb.
 */
using UnityEngine;

public class Buyitems : MonoBehaviour {

	public ItemsEnum thisItem;
	public UISprite ico;

	public UILabel nameLabel;
	public UILabel useCoins;
	public UILabel canshu1;
	public UILabel canshu2;

	private ItemClass thisdata;
	
	public GameObject addOjb;
	
	public GameObject unlockedContent;
	public UILabel unlockTxt;
	
	public UISprite canshu1ico;
	public UISprite canshu2ico;
	
	public GameObject cons;
	void Start () {
		
		thisdata= ItemsValues.getData(thisItem , Global.getItemsNowLv(thisItem));
		// The item is shown when its unlock stage is at or below Global.LevelUnlock.
		if(thisdata.unlockwv <= Global.LevelUnlock)
		{
			ico.spriteName = thisItem.ToString() + "112";
		
			nameLabel.text= Localization.Get(thisItem.ToString());
			
			useCoins.text= (thisdata.useCoins).ToString();
			
			canshu1.text= (thisdata.attackValue).ToString();
			canshu2.text= (thisdata.stime).ToString();
			
			
			if(thisItem==ItemsEnum.ItemsBugle)
			{
				canshu1ico.spriteName = "SPDIcoAdd";
				// For Bugle and Spartansouls, attackValue is a multiplier shown as a percentage
				// bonus. For example, 1.25 becomes (1.25 − 1) × 100, which is "25%".
				canshu1.text= ((thisdata.attackValue-1)*100).ToString() + "%";
			}
			else if(thisItem==ItemsEnum.ItemsArrowVolley)
			{
				canshu1.text=thisdata.attackValue.ToString();
				
				canshu2ico.gameObject.SetActive(false);
				
			}
			else if(thisItem==ItemsEnum.ItemsSpartansouls)
			{
				canshu1ico.spriteName = "AttackIcoAdd";
				
				canshu1.text= ((thisdata.attackValue-1)*100).ToString() + "%";
			}
			else if(thisItem==ItemsEnum.ItemsBoulder)
			{
				canshu2ico.gameObject.SetActive(false);	
			}

		}
		else
		{
			// This branch deactivates the entry's own object as well as setting the lock icon and
			// text.
			gameObject.SetActive(false);	
			unlockedContent.SetActive(false);
			ico.spriteName = "lock";
			nameLabel.text = "--";
			unlockTxt.text = Localization.Get("unlockat") + " Stage " + thisdata.unlockwv;
		}
	}
	
	
	public void doBuy()
	{
		
		iTween.PunchScale(gameObject, new Vector3(0.1f,0.1f,0.1f), 0.6f);
		// The coin count is stored as a string and parsed here. The purchase deducts useCoins by
		// adding its negative.
		if(int.Parse(Global.GetItems10(ItemsEnum.bsc)) >= thisdata.useCoins)
		{
			Global.AddItemsCount(ItemsEnum.bsc, thisdata.useCoins*-1, true);
			Global.AddItemsCount(thisItem, 1, true);
			NGUITools.PlaySound(Global.ADO_BuyItemOK);
			
			
			
			// addOjb needs a component with a doadded method, such as ItemCount; SendMessage logs
			// an error if no receiver exists.
			addOjb.SendMessage("doadded");
			
			
			
		}
		else
		{
			NGUITools.PlaySound(Global.ADO_menuERR);
			iTween.PunchScale(cons, new Vector3(0.1f,0.1f,0.1f), 0.6f);
		}
	}
		
}
