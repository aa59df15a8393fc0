/*
 * Tutorial dialog attached to the ChooseArmyTit container that waits for NextBtn to become
 * enabled. domove finds the button and slides the box in. In status 1, Update polls
 * nextBtn.isEnabled; on the first true it plays the sounds and slides the box right. In status 2
 * it keeps the pointer at a second spot.
 */
using UnityEngine;
using System.Collections;

public class teachmap2 : MonoBehaviour {

    public GameObject duihuankuangbg;
    public TextMesh txt;
    public GameObject teach2;
    public GameObject zhe;
    public GameObject mouse;
    int nowstatus;
    public UIButton nextBtn;
	void Start ()
    {
        ChooseArmyTit m = GameObject.Find("ChooseArmyTit").GetComponent<ChooseArmyTit>();
        this.transform.parent = m.container.transform;
        this.transform.localPosition = new Vector3(-356,-26,-20);
        this.transform.localScale = new Vector3(60, 60, 60);
        LeanTween.scale(mouse.gameObject, new Vector3(1.2f, 1.2f, 1.1f), 0.2f).setLoopType(LeanTweenType.pingPong);
        txt.text = Localization.Get("mapteach1txt");
        duihuankuangbg.SetActive(false);
        mouse.SetActive(false);
        nowstatus = 0;
        StartCoroutine("domove");
	}
    IEnumerator domove()
    {
        yield return new WaitForSeconds(0.2f);
        // The button is looked up here, after the 0.2 s wait, replacing any value set in the
        // inspector. Update reads it only once status 1 is set just below, so it is never read
        // before this assignment.
        nextBtn = GameObject.Find("NextBtn").GetComponent<UIButton>();
        duihuankuangbg.SetActive(true);
        NGUITools.PlaySound(AudioSourceScript.Audiolib.teachin);
        duihuankuangbg.transform.localPosition = new Vector3(duihuankuangbg.transform.localPosition.x, duihuankuangbg.transform.localPosition.y - 10f, duihuankuangbg.transform.localPosition.z);
        LeanTween.moveLocalY(duihuankuangbg, duihuankuangbg.transform.localPosition.y + 10f, 0.3f).setEase(LeanTweenType.easeOutCirc);
        nowstatus = 1;
        yield return new WaitForSeconds(0.3f);
        mouse.SetActive(true);
        mouse.transform.localPosition = new Vector3(2.710258f,0.7715936f,-20);
        txt.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.6f);

    }
    void Update()
    {
        if(nowstatus ==1 )
        {
            if(nextBtn.isEnabled)
            {
                nowstatus = 2;
                NGUITools.PlaySound(Global.ADO_Click);
                NGUITools.PlaySound(Global.ADO_MagicPenIn);
                LeanTween.moveLocalX(duihuankuangbg, duihuankuangbg.transform.localPosition.x + 55, 0.6f).setEase(LeanTweenType.easeInExpo);
               
            }
        }
        else if (nowstatus == 2)
        {
            // Reassigned every frame, so while in status 2 this overrides any other change to the
            // pointer's local position.
            mouse.transform.localPosition = new Vector3(10.28f, -6.72f, -20);
        }
    }
}
