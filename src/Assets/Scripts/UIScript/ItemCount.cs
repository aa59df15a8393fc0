/*
 * Shows how many of one item the player owns, refreshed every 0.5 seconds, and hides itself if the
 * item is still locked. doadded, reached by SendMessage from Buyitems.doBuy, plays a short
 * floating confirmation.
 */
using UnityEngine;
using System.Collections;

public class ItemCount : MonoBehaviour {

	public ItemsEnum thisItem;
	
	public UISprite ico;
	public UILabel countTxt;
	
	private ItemClass thisdata;
	
	public GameObject addtext;
	
	void Start () {
		
		
		thisdata= ItemsValues.getData(thisItem , Global.getItemsNowLv(thisItem));
		if(thisdata.unlockwv <= Global.LevelUnlock)
		{
			ico.spriteName = thisItem.ToString() + "112";
		
			StartCoroutine("getCount");
		}
		else
		{
			this.gameObject.SetActive(false);
		}
		
	}
	
	IEnumerator getCount()
	{
		countTxt.text= Global.GetItems10(thisItem);
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("getCount");
	}
	/// <summary>
	/// Creates a copy of addtext at this counter. The copy rises 78 local units over 0.8 seconds,
	/// fades to transparent over 1.2 seconds, and is destroyed after 1.5 seconds.
	/// </summary>
	void doadded()
	{
		GameObject _newObj;
     	
		_newObj = (GameObject)GameObject.Instantiate(addtext);
         // Position and scale are reset after parenting so the copy appears at the counter's
         // origin at unit scale.
         _newObj.transform.parent = this.transform;
        
		_newObj.transform.localPosition = Vector3.zero;
		_newObj.transform.localScale = Vector3.one; 
		
		_newObj.SetActive(true);
	    
		
		LeanTween.moveLocalY(_newObj , 78.0f , 0.8f).setEase(LeanTweenType.easeInOutCubic);
		TweenAlpha.Begin(_newObj,1.2f,0.0f);
		
		Destroy(_newObj,1.5f);
	}
}
