/*
 * Places a tutorial dialog inside the container of the object named waveDonetit and brings it in.
 * Start reparents and scales it, sets the text, hides the box and pointer, and starts domove.
 * domove shows the box after 0.2 s, then the pulsing pointer and the text 0.3 s later. Update does
 * nothing, so the dialog stays until something else removes it.
 */
using UnityEngine;
using System.Collections;

public class teach3 : MonoBehaviour {

    public GameObject duihuankuangbg;
    public TextMesh txt;
    public GameObject teach2;
    public GameObject zhe;
    public GameObject mouse;
    int nowstatus;
    void Start()
    {
        // GameObject.Find returns null if no active object has this name, and the chained
        // GetComponent would then throw.
        waveDonetit tt = GameObject.Find("waveDonetit").GetComponent<waveDonetit>();
        this.transform.parent = tt.container.transform;
        this.transform.localPosition = new Vector3(-393, -279, -30);
        this.transform.localScale = new Vector3(60, 60, 60);
        LeanTween.scale(mouse.gameObject, new Vector3(1.2f, 1.2f, 1.1f), 0.2f).setLoopType(LeanTweenType.pingPong);
        txt.text = Localization.Get("mapteach2txt");
        duihuankuangbg.SetActive(false);
        mouse.SetActive(false);
        nowstatus = 0;
        StartCoroutine("domove");
    }
    IEnumerator domove()
    {
        yield return new WaitForSeconds(0.2f);
        duihuankuangbg.SetActive(true);
        NGUITools.PlaySound(AudioSourceScript.Audiolib.teachin);
        duihuankuangbg.transform.localPosition = new Vector3(duihuankuangbg.transform.localPosition.x, duihuankuangbg.transform.localPosition.y - 10f, duihuankuangbg.transform.localPosition.z);
        LeanTween.moveLocalY(duihuankuangbg, duihuankuangbg.transform.localPosition.y + 10f, 0.3f).setEase(LeanTweenType.easeOutCirc);
        nowstatus = 1;
        yield return new WaitForSeconds(0.3f);
        mouse.SetActive(true);
        mouse.transform.localPosition = new Vector3(5.53f, -0.15f, -2f);
        txt.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.6f);

    }
    void Update()
    {

    }
}
