/*
 * Shows a popup for a newly unlocked item and fills its name, icon, description and stat labels.
 * On first unlock it also records the item in the saved "Items" slot and grants five of it. Start
 * and Behitdone take over and restore the UI cameras and run the pop-in and pop-out tweens, ending
 * with the load of loadingCamera.nextSense.
 */
using UnityEngine;
using System;

public class UnlockItemsTit : MonoBehaviour {
 public ItemsEnum thisItem;
 public UILabel chacterName;
 public UISprite ico;
 public UILabel desc;
	
 public UILabel atktxt;
 public UILabel deftxt;
 
 public UISprite atkico;
 public UISprite criico;
public UICamera uic;
private UICamera[] Array;
private float max;
private Camera uca;
public UIWidget container;
	

	private void Awake(){
		gameObject.name=gameObject.name.Replace("(Clone)",string.Empty);
		container.transform.localScale=new Vector3(0.01f,0.01f,0.01f);
	}
	
	private void Start () {
		// This is the same camera takeover as the card popup: all UICameras are disabled, then uic
		// is raised 100 above the deepest.
		Array = (UICamera[])FindObjectsOfType(typeof (UICamera));  
		foreach (var item in Array) {
			if(item.GetComponent<Camera>().depth>max){
				max=item.GetComponent<Camera>().depth;
			}
			item.enabled=false;
		}
		uic.enabled=true;
		
		uca=uic.GetComponent<Camera>();
		uca.depth=max+100;	
		
		LeanTween.scale(container.gameObject,new Vector3(1,1,1),0.2f).setEase (LeanTweenType.easeOutBack);
		
	}

	public void init(ItemsEnum thisitem){
		NGUITools.PlaySound(AudioSourceScript.Audiolib.unlockSd);
		thisItem=thisitem;
		chacterName.text=Localization.Get(thisItem.ToString());
		
		// The large icon's sprite name is the enum name plus "112".
		ico.spriteName=thisItem.ToString()+"112";
		desc.text=Localization.Get(thisItem.ToString()+"des");
		
		atktxt.text=ItemsValues.getData(thisItem,0).attackValue.ToString();
		deftxt.text=ItemsValues.getData(thisItem,0).stime.ToString();

		// Only a level of -1 counts as locked, so already unlocked items skip the save and the
		// five-item grant.
		if(Global.getItemsNowLv(thisItem)==-1){
			
			string s=Global.CharactersSlot["Items"].ToString();
			string[] barr=s.Split(',');
			// Each item owns one position in the comma list: GodsFinger 0, Bugle 1, ArrowVolley 2,
			// Spartansouls 3, Boulder 4. Other items leave the list unchanged.
			switch(thisItem){
			case ItemsEnum.ItemsGodsFinger:
				barr[0]="0";
				break;
			case ItemsEnum.ItemsArrowVolley:
				barr[2]="0";
				
				atktxt.text=ItemsValues.getData(thisItem,0).attackValue.ToString();
				criico.gameObject.SetActive(false);
				break;
			case ItemsEnum.ItemsBugle:
				barr[1]="0";
				atkico.spriteName="SPDIcoAdd";
				// The attack value is a multiplier shown as a percent bonus, so 1.5 becomes 50%.
				atktxt.text=((ItemsValues.getData(thisItem,0).attackValue-1)*100).ToString()+"%";
				break;
			case ItemsEnum.ItemsSpartansouls:
				barr[3]="0";
				atkico.spriteName="AttackIcoAdd";
				atktxt.text=((ItemsValues.getData(thisItem,0).attackValue-1)*100).ToString()+"%";
				break;
			case ItemsEnum.ItemsBoulder:
				barr[4]="0";
				criico.gameObject.SetActive(false);
				break;
			}
			
			// The list is rebuilt from exactly five fields. A saved string with fewer fields
			// throws IndexOutOfRangeException here or at the index writes above.
			Global.CharactersSlot["Items"]=barr[0]+","+barr[1]+","+barr[2]+","+barr[3]+","+barr[4];
			ES2.Save(Global.CharactersSlot, "Global.png?tag=CharactersSlot"+IndexGreatUUID.jiamistr);
			
			Global.AddItemsCount(thisItem,5,true);
		}
	}
	public void close(){
		NGUITools.PlaySound(Global.ADO_menuCancel);
		closeTit();
	}
	private void closeTit(){
		
		LeanTween.scale(container.gameObject,new Vector3(0,0,1),0.2f).setEase (LeanTweenType.easeInBack).setOnComplete(Behitdone);
	}

	private void Behitdone(){
		
		container.gameObject.SetActive(false);
		
		uic.GetComponent<Camera>().depth = -1f;
		var max = -1f;
		UICamera max_cam = null;
		// Restores the deepest surviving UI camera, skipping any on this object.
		foreach (var item in Array) {
			if(item != null){
				if(item.gameObject.GetInstanceID()!=gameObject.GetInstanceID()){
					if(max < item.GetComponent<Camera>().depth)
					{
						max = item.GetComponent<Camera>().depth;
						max_cam = item;
					}
				}
			}
		}
		if(max_cam!=null){
			max_cam.enabled = true;
		}
		Global.isUI=false;
		GameObject lo=GameObject.Find("loadingCamera");
		loadingCamera l=lo.GetComponent<loadingCamera>();
		l.doout();
		Application.LoadLevel (loadingCamera.nextSense);
		
		
		Destroy(gameObject);
		
		
	}
}
