/*
 * Pause bar that slides up by 160 local units five seconds after layout, and slides back when a
 * mouse release lands in the top 8% of the screen. clicked opens the pause menu prefab. doHidden
 * lets NGUI anchors settle before storing the resting height originY, which both slide tweens use.
 * winCam polls every 0.5 s for a resolution change, then reactivates the container and reruns
 * doHidden.
 */
using UnityEngine; 
using System.Collections;

/// <summary>
/// 游戏暂停界面
/// </summary>
public class ZhanTingUI : MonoBehaviour {
	public UIWidget contener;

	private float originY ;
	private float screenheight;

	private int screenW;
	private int screenH;


	void Start () {
		screenW = Screen.width;
		screenH = Screen.height;
		// Level 1 has no pause bar.
		if (Global.LevelNow == 1) {
			Destroy(this.gameObject);
		}
		screenheight = Screen.height * 0.92f;
		StartCoroutine("doHidden");
		StartCoroutine("winCam");
	}

	/// <summary>
	/// 窗口大小改变监听
	/// </summary>
	private IEnumerator winCam () {
		while (true) {
			if(screenH != Screen.height || screenW != Screen.width){
				screenheight = Screen.height * 0.92f;
				contener.gameObject.SetActive(false);
				yield return new WaitForSeconds(0.1f);
				contener.gameObject.SetActive(true);
				yield return new WaitForSeconds(0.1f);
				StartCoroutine("doHidden");
				screenW = Screen.width;
				screenH = Screen.height;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	/// <summary>
	/// 开始隐藏等待线程
	/// </summary>
	private IEnumerator doHidden () {
		yield return new WaitForSeconds(0.05f);
		contener.UpdateAnchors ();
		yield return new WaitForSeconds(0.05f);
		contener.UpdateAnchors ();
		yield return new WaitForSeconds(0.1f);
		// Read only after two anchor updates, so the stored height matches the current screen
		// layout.
		originY = contener.transform.localPosition.y;
		yield return new WaitForSeconds(5f);
		goHidden ();
	}


	/// <summary>
	/// 隐藏该界面
	/// </summary>
	public void goHidden(){
		LeanTween.moveLocalY (contener.gameObject, originY + 160,1f);
	}

	/// <summary>
	/// 展示该界面
	/// </summary>
	public void goShow(){
		LeanTween.moveLocalY (contener.gameObject, originY,0.1f).setEase(LeanTweenType.easeInCirc);
		StopCoroutine ("doHidden");
		StartCoroutine("doHidden");
	}

	void Update(){
		if (Input.GetMouseButtonUp (0)) {
			// mousePosition.y counts from the bottom, so on a 1000-pixel screen only releases
			// above 920 reopen the bar.
			if (Input.mousePosition.y > screenheight)
			{
				goShow();
			}
		}
	}
	
	/// <summary>
	/// 暂停游戏按钮
	/// </summary>
	public void clicked()
	{   
		// Does nothing while a pause menu is already open.
		if (!pausedUI.ispaused) {
			NGUITools.PlaySound(Global.ADO_Click);   		//告诉游戏正在操作
			Instantiate(Resources.Load("UI/pausedUI"));
			
		}
	}
}
