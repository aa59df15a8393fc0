/*
 * Notice popup shown after a reset. Awake strips the clone suffix and shrinks the panel; Start
 * puts its camera above all others, disables the rest and grows the panel with an error sound.
 * close shrinks it, and Behitdone hands input back to the deepest remaining UI camera and destroys
 * the popup; unlike ResetGameTit it opens nothing afterwards. Its doreset repeats the same data
 * wipe, new UUID and install date, and player re-initialisation as ResetGameTit before closing.
 */
using UnityEngine; 

/// <summary>
/// 
/// 清理数据界面
/// 
/// </summary>

public class ResetOKTit : MonoBehaviour {
	
	public UIWidget container;		//控制界面的显示消失 - 对象
	public UICamera uic;
	private UICamera [] Array;
	private float max;
	private Camera uca;

	void Awake () {
		
		gameObject.name=gameObject.name.Replace("(Clone)",string.Empty);
		//界面缩放至0
		container.transform.localScale = new Vector3(0.01f,0.01f,0.01f);
	}
	
	
	void Start () {
		//打开界面 - 把界面层置顶，禁用其他层
		Array  = (UICamera[])GameObject.FindObjectsOfType(typeof(UICamera));
		foreach(UICamera uicf in Array){
			// Example: cameras at depths 1 and 4 put this popup at 5; max starts at 0.
			if(uicf.GetComponent<Camera>().depth > max) max = uicf.GetComponent<Camera>().depth;
			uicf.enabled = false;
		}
		
		uic.enabled = true;
		uca = uic.GetComponent<Camera> ();
		uca.depth = max + 1;
		LeanTween.scale(container.gameObject, new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeOutBack);
		NGUITools.PlaySound(Global.ADO_menuERR);
		
	}
	
	public void doreset(){
		NGUITools.PlaySound (Global.ADO_menuERR);
		//clean all
		PlayerPrefs.DeleteAll ();
		System.DateTime dt1 = System.DateTime.Now.Date;
		
		string suuid = System.Guid.NewGuid ().ToString ();	
		PlayerPrefs.SetString ("UUID", suuid);
		//预记录游戏安装日期
		PlayerPrefs.SetString ("installDate", dt1.ToString(System.Globalization.CultureInfo.InvariantCulture));
		Global.UUID = suuid;
		Global.installDate = dt1;
		
		IndexGreatUUID iu = (IndexGreatUUID)FindObjectOfType (typeof(IndexGreatUUID));
		iu.initPlayer ();
		closeTit ();
	}
	
	/// <summary>
	/// 关闭按钮，动画关闭UI界面
	/// </summary>
	public void close()
	{
		NGUITools.PlaySound (Global.ADO_menuCancel);
		closeTit ();
	}
	
	/// <summary>
	/// 关闭方法
	/// </summary>
	private void closeTit(){
		LeanTween.scale(container.gameObject, new Vector3(0, 0, 1), 0.2f).setEase(LeanTweenType.easeInBack)
			.setOnComplete (Behitdone);
	}
	
	
	/// <summary>
	/// Behitdone
	/// 动画完成方法 - 界面收缩完成
	/// </summary>
	private void Behitdone(){
		container.gameObject.SetActive (false);
		uic.GetComponent<Camera> ().depth = -1;
		float newDepth = -1;
		UICamera nextui = null;
		foreach (UICamera obji in Array){
			// Starting from -1 with a strict comparison, this popup's camera, just set to -1, is
			// never picked.
			if(obji!=null && obji.gameObject.GetInstanceID()!=this.gameObject.GetInstanceID() && newDepth < obji.GetComponent<Camera>().depth){
				newDepth = obji.GetComponent<Camera>().depth;
				nextui = obji;
			}
		}
		if (nextui != null) {
			nextui.enabled = true;
		} 
		// Only Global.isUI is cleared here; indexScript.isui is left as it is.
		Global.isUI = false;
		Destroy (this.gameObject);
	}
	
	
}
