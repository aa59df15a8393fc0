/*
 * Runs an upgrade-screen tutorial that shows a dialog while NGUI input is switched off and
 * restores input when okbtn is clicked. It then waits for the stored bsc item value to change
 * before pointing at the back button. Start records the starting value and the button position,
 * and domove slides the box in after 2.3 s. Update moves nowstatus from 1 to 2 on the click and
 * from 2 to 3 on the change.
 */
using UnityEngine;
using System.Collections;

public class teach4 : MonoBehaviour
{

    public GameObject duihuankuangbg;
    public TextMesh txt;
    public GameObject teach2;
    public GameObject zhe;
    public GameObject mouse;
    public GameObject continuetxt;
    int nowstatus;
    Camera cm;
    UICamera cms;
    Vector3 mousePos;
    int consorigin;
    void Start()
    {
        // Baseline for the check in Update; int.Parse throws if the stored string is not an
        // integer.
        consorigin = int.Parse(Global.GetItems10(ItemsEnum.bsc));
        this.transform.parent = GameObject.Find("UpgradeRoot").transform;
        
        this.transform.localPosition = new Vector3(-369, 0, -100);
        this.transform.localScale = new Vector3(50, 50, 1);
        LeanTween.scale(mouse.gameObject, new Vector3(1.2f, 1.2f, 1.1f), 0.2f).setLoopType(LeanTweenType.pingPong);
        LeanTween.scale(continuetxt.gameObject, new Vector3(1.12f, 1.12f, 1.1f), 0.2f).setLoopType(LeanTweenType.pingPong);
        txt.text = Localization.Get("mapteach3txt");
        duihuankuangbg.SetActive(false);
        mouse.SetActive(false);
        nowstatus = 0;
        StartCoroutine("domove");
        // cm is the Camera on the first UICamera found. Disabling that UICamera stops NGUI from
        // handling clicks, so only the raycast in Update reacts until okbtn turns it back on.
        cm = GameObject.FindObjectOfType<UICamera>().GetComponent<Camera>();
        cms = cm.GetComponent<UICamera>();
        cms.enabled = false;
        GameObject backBtn = GameObject.Find("BackBtn");
        // Captured once here, so the pointer later goes where the back button was at Start, even
        // if the button has moved since.
        mousePos = new Vector3(backBtn.transform.position.x, backBtn.transform.position.y, -0.1f);
        
    }
    IEnumerator domove()
    {
        yield return new WaitForSeconds(2.3f);
        duihuankuangbg.SetActive(true);
        NGUITools.PlaySound(AudioSourceScript.Audiolib.teachin);
        duihuankuangbg.transform.localPosition = new Vector3(duihuankuangbg.transform.localPosition.x, duihuankuangbg.transform.localPosition.y - 10f, duihuankuangbg.transform.localPosition.z);
        LeanTween.moveLocalY(duihuankuangbg, duihuankuangbg.transform.localPosition.y + 10f, 0.3f).setEase(LeanTweenType.easeOutCirc);
        nowstatus = 1;
        yield return new WaitForSeconds(0.3f);
        txt.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.6f);

    }
    RaycastHit hitinfo;
    void Update()
    {
        if (nowstatus == 1)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 ss = new Vector3(Input.mousePosition.x, Input.mousePosition.y, -100);

                if (Physics.Raycast(cm.ScreenToWorldPoint(ss), Vector3.forward, out hitinfo))
                {
                    
                    if (hitinfo.collider.name == "okbtn")
                    {
                       
                        nowstatus = 2;
                        NGUITools.PlaySound(Global.ADO_Click);
                        NGUITools.PlaySound(Global.ADO_MagicPenIn);
                        LeanTween.moveLocalX(duihuankuangbg, duihuankuangbg.transform.localPosition.x + 55, 0.6f).setEase(LeanTweenType.easeInExpo);
                        zhe.SetActive(false);
                        cms.enabled = true;

                    }
                }

            }
        }
        else if (nowstatus == 2 )
        {
            // Any change from the baseline, up or down, counts; while in status 2 the string is
            // parsed again every frame.
            if (consorigin != int.Parse(Global.GetItems10(ItemsEnum.bsc)))
            {
                nowstatus = 3;
                mouse.SetActive(true);

                mouse.transform.position = mousePos;
            }
        }
       
    }
}
