/*
 * Plays a star reveal. Awake saves the laid-out position as the target, lowers the star by one
 * unit and hides it. Do_show then scales it down from 9x, moves it to the target, fades it in and
 * spins it from 180 degrees.
 */
using UnityEngine;

public class StarShow : MonoBehaviour {
	public GameObject comtner;
	private UISprite tspire;
	public GameObject boom;

	public float movex;
	public float movey;

	public void Do_show()
	{
		tspire = GetComponent<UISprite>();
		tspire.alpha =0;
		
		iTween.ScaleFrom(gameObject, iTween.Hash("x", 9, "y",9, "time", 0.4f,"EaseType", "easeInOutCubic","onupdatetarget",gameObject));
		iTween.MoveTo(gameObject, iTween.Hash("x", movex, "y",movey, "time", 0.4f,"EaseType", "easeInOutCubic","islocal",true,"onupdatetarget",gameObject));
		TweenAlpha.Begin(gameObject, 0.5f,1f);
		
		// Only this tween has an oncomplete, so boomcam fires once, after 0.4 s.
		iTween.RotateFrom(gameObject, iTween.Hash("z", 180, "time", 0.4f, "oncomplete", "boomcam","EaseType", "easeInOutCubic","onupdatetarget",gameObject));
	}
	
	void boomcam()
	{
		iTween.ShakeScale(comtner, new Vector3(0.18f,0.18f,0.18f),0.2f);
		
		// The burst is spawned 2 units nearer on z and destroyed after 4 seconds.
		GameObject gameO =  GameObject.Instantiate (boom,  new Vector3(transform.position.x,transform.position.y,transform.position.z-2), Quaternion.identity) as GameObject;
		gameO.transform.localScale = new Vector3 (1, 1, 1);
		Destroy (gameO,4);
	}
	void Awake () {
		movey = transform.localPosition.y;
		movex = transform.localPosition.x;
		
		transform.localPosition = new Vector3(movex,movey-1,transform.localPosition.z);


		tspire = GetComponent<UISprite> ();
		tspire.alpha = 0;
	}


}
