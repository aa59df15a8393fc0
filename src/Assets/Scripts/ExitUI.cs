using UnityEngine;

/// <summary>
/// 
/// 退出游戏界面: OK quits the game, close goes back to it
/// 
/// </summary>

public class ExitUI : MonoBehaviour {

	public UIWidget container;		//控制界面的显示消失 - 对象
	public UICamera uic;
	private UICamera [] Array;
	private float max;

	void Awake () {
		// Drops the "(Clone)" suffix so the instance carries the prefab's name.
		gameObject.name=gameObject.name.Replace("(Clone)",string.Empty);
		//界面缩放至0
		container.transform.localScale = new Vector3(0.01f,0.01f,0.01f);
	}

	void Start () {
		//打开界面 - 把界面层置顶，禁用其他层
		Array  = (UICamera[])GameObject.FindObjectsOfType(typeof(UICamera));
		// Every UI camera is disabled, this one included, after its depth is read. max starts at
		// 0, so this screen ends up at depth 1 or higher.
		foreach(UICamera uicf in Array){
			if(uicf.GetComponent<Camera>().depth > max) max = uicf.GetComponent<Camera>().depth;
			uicf.enabled = false;
		}
		uic.enabled = true;
		uic.GetComponent<Camera> ().depth = max + 1;
		//the game may be paused behind it: the animation takes 0.2s of real time
		LeanTween.scale(container.gameObject, new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeOutBack).setIgnoreTimeScale(true);
		NGUITools.PlaySound(Global.ADO_menuERR);
	}

	/// <summary>
	/// OK按钮
	/// </summary>
	public virtual void doOK(){
		NGUITools.PlaySound (Global.ADO_Click);
		Application.Quit ();
	}

	/// <summary>
	/// 关闭按钮，动画关闭UI界面
	/// </summary>
	public void close()
	{
		NGUITools.PlaySound (Global.ADO_menuCancel);
		closeTit ();
	}

	protected void closeTit(){
		LeanTween.scale(container.gameObject, new Vector3(0, 0, 1), 0.2f).setEase(LeanTweenType.easeInBack).setIgnoreTimeScale(true)
			.setOnComplete (Behitdone);
	}

	/// <summary>
	/// 动画完成方法 - 界面收缩完成, 下一层恢复
	/// </summary>
	private void Behitdone(){
		// Once this screen is pushed below the others, the highest remaining camera from the list
		// taken at Start gets input back. Cameras destroyed since then are skipped, and cameras at
		// depth -1 or lower are never picked.
		uic.GetComponent<Camera> ().depth = -1;
		float newDepth = -1;
		UICamera nextui = null;
		foreach (UICamera obji in Array){
			if(obji!=null && obji!=uic && newDepth < obji.GetComponent<Camera>().depth){
				newDepth = obji.GetComponent<Camera>().depth;
				nextui = obji;
			}
		}
		if (nextui != null) {
			nextui.enabled = true;
		}
		Destroy (this.gameObject);
	}
}
