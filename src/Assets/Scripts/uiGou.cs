/*
 * Plays a stretch-and-settle pop each time the object is enabled. X grows to 3 and, 0.05 s later,
 * Y does too, each then snapping back to 0.8. After that the whole object overshoots to 1.2 and
 * settles at 1. The steps chain through LeanTween completion callbacks, and step2's tween drives
 * the rest.
 */
using UnityEngine;
using System.Collections;

public class uiGou : MonoBehaviour
{

    public uiGou() { }
    void Start()
    {
        
    }
    void OnEnable()
    {
        StartCoroutine("step0");
    }
    IEnumerator step0()
    {
       this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, -18);
        LeanTween.scaleX(this.gameObject, 3f, 0.18f).setOnComplete(step1);
        yield return new WaitForSeconds(0.05f);
        LeanTween.scaleY(this.gameObject, 3f, 0.18f).setOnComplete(step2);
           
    }
    void step1()
    {
        LeanTween.scaleX(this.gameObject, 0.8f, 0.1f);
    }
    void step2()
    {
        LeanTween.scaleY(this.gameObject, 0.8f, 0.1f).setOnComplete(step3);
    }
    void step3()
    {
        StartCoroutine("step3done");
    }
    IEnumerator step3done()
    {
        yield return new WaitForSeconds(0.01f);
        LeanTween.scale(this.gameObject, new Vector3(1.2f, 1.2f, 1), 0.05f).setOnComplete(step4);
    }
    void step4()
    {
        LeanTween.scale(this.gameObject, new Vector3(1, 1, 1), 0.05f).setOnComplete(setpdone);
    }
    void setpdone()
    { }
}
