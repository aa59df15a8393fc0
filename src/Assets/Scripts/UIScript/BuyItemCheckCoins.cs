/*
 * Refreshes the coin label every 0.5 seconds from Global.GetItems10(ItemsEnum.bsc) through a
 * coroutine that restarts itself.
 */
using UnityEngine;
using System.Collections;

public class BuyItemCheckCoins : MonoBehaviour {

	public UILabel coinsTxt;
	
	void Start () {
		StartCoroutine("getCount");
	}

	IEnumerator getCount()
	{
		coinsTxt.text= Global.GetItems10(ItemsEnum.bsc);
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("getCount");
	}

}
