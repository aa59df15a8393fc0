/*
 * Shows a brief no-more-moves popup. It scales its content in, then fills the bar from 0 to 1 over
 * 3 s through doalpha. At 2.8 s it shrinks the content, and the object destroys itself at 4 s.
 */
using UnityEngine;
using System.Collections;

public class nomoremoves : MonoBehaviour {
	
	public UISprite jindutiao;
	public GameObject contet;
	
	// 打开之初
	
	void Start () {
		contet.transform.localScale = Vector3.zero;
		LeanTween.scale(contet.gameObject,Vector3.one,0.2f).setEase(LeanTweenType.easeOutBack);

		iTween.ValueTo(gameObject,iTween.Hash("from",0f,"to",1f,"time",3,"onupdate","doalpha"));
		Destroy(gameObject,4);
		
		StartCoroutine("dostart");
	}
	
	IEnumerator dostart()
	{
		// The 0.1 s shrink ends at 2.9 s, before the 4 s self-destruct.
		yield return new WaitForSeconds(2.8f);
		LeanTween.scale(contet.gameObject,Vector3.zero,0.1f).setEase(LeanTweenType.easeInBack);
	}
	
	void doalpha(float val)
	{
		jindutiao.fillAmount=val;
	}
	
}
