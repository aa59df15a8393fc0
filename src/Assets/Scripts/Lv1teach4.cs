/*
 * Shows a level-one tutorial dialog once the current battle's wave list is down to two or fewer
 * entries, and closes it when the player clicks okbtn. Update polls the wave count and starts
 * domove to slide the box in, then raycasts each click. On a hit it slides the box left and
 * destroys this object a second later.
 */
using UnityEngine;
using System.Collections;

public class Lv1teach4 : MonoBehaviour
{
    public GameObject duihuankuangbg;
    public TextMesh txt;
    public GameObject continuetxt;
    public GameObject teach4;
    int nowstatus;
    RaycastHit hitinfo;
	void Start ()
    {
        txt.text = Localization.Get("Lv1teach4txt");
        duihuankuangbg.SetActive(false);
        nowstatus = 0;
        LeanTween.scale(continuetxt.gameObject, new Vector3(1.12f, 1.12f, 1.1f), 0.2f).setLoopType(LeanTweenType.pingPong);
        
	}

    IEnumerator domove()
    {
        yield return new WaitForSeconds(0.5f);
        duihuankuangbg.SetActive(true);
        NGUITools.PlaySound(AudioSourceScript.Audiolib.teachin);
        duihuankuangbg.transform.localPosition = new Vector3(duihuankuangbg.transform.localPosition.x, duihuankuangbg.transform.localPosition.y - 10f, duihuankuangbg.transform.localPosition.z);
        LeanTween.moveLocalY(duihuankuangbg, duihuankuangbg.transform.localPosition.y + 10f, 0.3f).setEase(LeanTweenType.easeOutCirc);
        nowstatus = 1;
        yield return new WaitForSeconds(0.6f);
        txt.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.6f);


    }
    private void Update()
    {
        if (nowstatus == 0)
        {
            if (BattleManager.battleNow.Waves.Count <= 2)
            {
                // Setting the status before the coroutine starts keeps later frames from starting
                // it again.
                nowstatus = 1;
                StartCoroutine("domove");
            }
        }
        else if (nowstatus == 1)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 ss = new Vector3(Input.mousePosition.x, Input.mousePosition.y, -100);

                // The click is converted to a world point at depth -100 through the game camera
                // and cast along +Z; only a collider named okbtn counts.
                if (Physics.Raycast(Global.gamecam.ScreenToWorldPoint(ss), Vector3.forward, out hitinfo))
                {

                    if (hitinfo.collider.name == "okbtn")
                    {

                        nowstatus = 2;
                        NGUITools.PlaySound(Global.ADO_Click);
                        NGUITools.PlaySound(Global.ADO_MagicPenIn);
                        LeanTween.moveLocalX(duihuankuangbg, duihuankuangbg.transform.localPosition.x - 55, 0.6f).setEase(LeanTweenType.easeInExpo);
                        // The one-second delay lets the 0.6 s slide-out finish first.
                        Destroy(this.gameObject, 1f);
                    }
                }

            }
        }
    }
}
