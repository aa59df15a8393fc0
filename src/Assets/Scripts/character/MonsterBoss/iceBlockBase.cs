/*
 * Animates an ice block. When enabled, it grows the clip rect height from 0 to 1 over 0.68 s,
 * holds, then shrinks it over 0.3 s and deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class iceBlockBase : MonoBehaviour {
	public tk2dClippedSprite ice;
	public float time;
	
	
	void OnEnable()
	{
		
		LeanTween.value(gameObject,doalpha,0,1,0.68f).setEase(LeanTweenType.easeInOutCubic);
		StartCoroutine("stepdone");
	}
	void doalpha(float val)
	{
		ice.ClipRect=new Rect(0,0,1,val);
	}
	
	IEnumerator stepdone()
	{
				
		yield return new WaitForSeconds(0.1f);
		// time is read only after the 0.1 s wait, so a value assigned just after activation is
		// used. With time 6, the shrink starts at 5.9 s and the block hides at about 6.25 s.
		yield return new WaitForSeconds(time-0.2f);
		LeanTween.value(gameObject,doalpha,1,0,0.3f).setEase(LeanTweenType.easeInOutCubic);
		yield return new WaitForSeconds(0.35f);
		gameObject.SetActive(false);
	
	}	
	void doalpha1(float val)
	{
		ice.ClipRect=new Rect(0,val,1,1);
	}	

}
