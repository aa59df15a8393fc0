/*
 * A pulsing marker placed on the map canvas. Once Global.isUI turns true it spawns the teachmap2
 * resource and destroys itself; isget makes the spawn happen only once.
 */
using UnityEngine;

public class teachmap1 : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        LeanTween.scale(this.gameObject, new Vector3(1.18f, 1.18f, 1.1f), 0.2f).setLoopType(LeanTweenType.pingPong);
        maps m = GameObject.Find("tk2dCamera").GetComponent<maps>();
        this.transform.parent = m.canvs.transform;
        this.transform.localPosition = new Vector3(-0.76f, -1.81f,0f);
        isget = false;
	}
    bool isget;
	// Update is called once per frame
	void Update ()
    {
        if (Global.isUI && !isget)
        {
            isget = true;
            Instantiate(Resources.Load("other/teachmap2"));
            Destroy(this.gameObject);
        }
	}
}
