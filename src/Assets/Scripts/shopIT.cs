/*
 * One entry in the shop. Start shows or hides the extra panel PObj and the no-ads label depending
 * on the item. It sets the price text from shop.shopItemPriceLong, keyed by the enum name, and a
 * missing key throws. The later switch overrides the if chain: for example, gold1200000 shows PObj
 * and chariot9 hides it. A click forwards the item to sp.doBuy.
 */
using UnityEngine;

public class shopIT : MonoBehaviour {

	public shopItems thisItem;
	public UISprite ico;
	public UILabel ItemLabel;
	public UILabel MoneyLabel;
	public GameObject PObj;
	public UILabel PTxt;
	public UILabel noAds;
	public UISprite smallIoc;
	public shop sp;
	public GameObject icoBg;
	
	void Start () {
		// isShowBan is set false here, so the check below always hides noAds.
		Global.isShowBan=false;
		if(thisItem == shopItems.removeAds ||thisItem == shopItems.chariot4){
			noAds.gameObject.SetActive(false);
			PObj.SetActive(false);
		}else if(thisItem == shopItems.gold50000){
			PObj.SetActive(false);
		}else if(thisItem == shopItems.chariot4){
			PObj.SetActive(false);
		}else if(thisItem == shopItems.chariot9){
			PObj.SetActive(false);
		}else{
			PObj.SetActive(true);
		}
		if(!Global.isShowBan){
			noAds.gameObject.SetActive(false);
		}
		MoneyLabel.text = shop.shopItemPriceLong[thisItem.ToString()];
		switch (thisItem) {
			case shopItems.comb1:
				PObj.SetActive(true);
				break;
			case shopItems.comb2:
				PObj.SetActive(true);
				break;
			case shopItems.gold250000:
				break;
			case shopItems.gold1200000:
				PObj.SetActive(true);
				break;
			case shopItems.gold50000:
				break;
			case shopItems.gold20000:
				break;
			case shopItems.chariot4:
				PObj.SetActive(false);
				break;
			case shopItems.chariot9:
				PObj.SetActive(false);
				break;
		}
	}
	
	// 点击购买按钮贷品
	
	public void doBuyBrige()
	{
		NGUITools.PlaySound(Global.ADO_Click); 
		sp.doBuy(thisItem);
	}


}
