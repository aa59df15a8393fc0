/*
 * Stretches the map page widget to the screen and re-anchors its sprite. A coroutine checks every
 * half second and repeats this whenever the screen size changes. The stored size starts at 0, so
 * the first check always applies.
 */
using UnityEngine;
using System.Collections;

public class mapitem : MonoBehaviour {

	public UIWidget itemUI;
	public UISprite mapSprit;
	int screenW;
	int screenH;
	// Use this for initialization
	void Awake () {
	}

	void Start () {
		itemUI.width = Screen.width ;
		itemUI.height = Screen.height ;
		mapSprit.UpdateAnchors();
		
		if(mapSprit.name == "mappic2"){
			if(Global.LevelUnlock <= 16  ){
		   	}
			
		}else if(mapSprit.name == "mappic3"){
			if(Global.LevelUnlock <= 32  ){
			 
			}
		}
		
		StartCoroutine("winCam");
	}
	
	
	IEnumerator winCam(){
		 
		while(true){

			if(screenH!= Screen.height || screenW != Screen.width){
				itemUI.width = Screen.width ;
				itemUI.height = Screen.height ;
				 
				mapSprit.UpdateAnchors();
				screenW = Screen.width ;
				screenH = Screen.height ;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
}
