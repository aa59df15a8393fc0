/*
 * Plays a king's escape as three LeanTween steps, each started by the previous one's completion.
 * The king hops 1.02 above this object in 0.3 s and drops to 5.34 below it in 0.5 s. Then, with
 * its shadow shown, it runs mirrored 12 units left over 2 s.
 */
using UnityEngine;

public class king : MonoBehaviour {
	public SkeletonAnimation kinge;
	public GameObject kingShadow;
	// Use this for initialization
	void Start () {
		kingShadow.gameObject.SetActive(false);
	}
	void dokingrun(){
		kinge.gameObject.SetActive(true);
		// The local position is applied under the current parent before detaching, so the king
		// starts from that spot in world space.
		kinge.transform.localPosition=new Vector3(-0.039f,4.22f,-0.1f);
		kinge.transform.parent=null;
		kinge.state.SetAnimation(0,"jump",false);
		LeanTween.moveY(kinge.gameObject,transform.position.y+1.02f,0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(kingrunjumpup);

	}
	void kingrunjumpup(){
		LeanTween.moveY(kinge.gameObject,transform.position.y-5.34f,0.5f).setEase(LeanTweenType.easeInBack).setOnComplete(kingrunout);
	}
	void kingrunout(){
		kingShadow.gameObject.SetActive(true);
		kinge.state.SetAnimation(0,"run",true);
		kinge.gameObject.transform.localRotation=Quaternion.Euler(new Vector3(0,180,0));
		LeanTween.moveX(kinge.gameObject,transform.position.x-12f,2.0f).setEase(LeanTweenType.linear);
	}
}
