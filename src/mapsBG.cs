/*
 * Crossfades map backgrounds as the scroll view moves, one 2048-unit page per bgNO. For page 2,
 * alpha is 0.5 at x=-3072, 1 at -4096 and 0.5 at -5120. The page fades in over the page before it
 * and out over the one after.
 */
using UnityEngine;

public class mapsBG : MonoBehaviour {

	public int bgNO ;
	public Transform scollview ;
	 
	private float tepnum;
	private UISprite thissprit;
	public float alpha = 0;
	public float x;	
	// Use this for initialization
	void Start () {
		thissprit = this.GetComponent<UISprite>();
		tepnum = bgNO * 2048 ;
 
	}
	
	// Update is called once per frame
	void Update () {
		x = scollview.localPosition.x ;
		if(bgNO == 0){
				// Page 0 is fully visible at x=0 and reaches 0 at x=-2048.
				alpha  = ( 2048 - x*-1 ) /2048;
		}else if(bgNO == 1){
			if(x>=0 || x<= - 4096 ){
					alpha = 0 ;
			}else if(x>= - 2048){
					alpha = x*-1 /2048;
			}else{
					alpha = ( 4096 - x*-1 ) /2048;
			}

		}else if (bgNO >= 2){
			if(x>= 2048 * (bgNO - 1) *-1 || x<= 2048 * (bgNO + 1 )*-1){
				alpha = 0 ;
			}else if(x>= bgNO * 2048 *-1){
				alpha =  1 -  ( bgNO * 2048 - x*-1 ) /2048;
			}else{
				alpha =  ( (bgNO+1) * 2048 - x*-1 ) /2048;
			}

		}
		thissprit.alpha = alpha ;
	}
}
