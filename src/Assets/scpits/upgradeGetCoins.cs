/*
 * Shows the player's coin count on this object's UILabel, refreshed every 0.3 seconds and
 * formatted with group separators.
 */
using UnityEngine;
using System.Collections;

public class upgradeGetCoins : MonoBehaviour {

	UILabel cos;

	// Use this for initialization
	void Start () {
		cos = GetComponent<UILabel>();
		StartCoroutine("getcoins");
	}
	
	private IEnumerator getcoins(){
		while(true){
			cos.text = int.Parse(Global.GetItems10(ItemsEnum.bsc)).ToString("#,##0");
			yield return new WaitForSeconds(0.3f);
		}
	}
}
