/*
 * Runs the opening cutscene as one timed coroutine. Start plays a sound, pans sencon and slowly
 * raises the camera's pixels per meter from 40 to 45. step1 then enables the bomb, makes the
 * characters run, has dg carry the queen off, activates the next story object and destroys sencon.
 * boomsound and shakeCam are public so other objects can trigger them.
 */
using UnityEngine;
using System.Collections;

public class storyScript : MonoBehaviour {

	// Use this for initialization

	public SkeletonAnimation  king ;
	public SkeletonAnimation  queen ;
	public SkeletonAnimation  shenfu ;
	public SkeletonAnimation  dg ;
	public GameObject sen ;
	public GameObject sencon;
	public GameObject bboom;
	public tk2dCamera cam;
	public GameObject story2;
	public AudioClip huili ;
	public AudioClip[] boomSD ;
	public AudioClip[] boomFall ;
	public AudioClip sceam ;
	void Start () {
		NGUITools.PlaySound (huili);
		// The coroutine is started by name.
		StartCoroutine ("step1");
		LeanTween.moveLocalX (sencon, -5 , 15);
		LeanTween.value (this.gameObject, camzoom,40f,45f,20f);

	}

	void camzoom(float t){
		cam.CameraSettings.orthographicPixelsPerMeter = t;
	}

	void shenfucom(){
		shenfu.state.SetAnimation (0, "run", true);
		// A negative X scale mirrors the sprite so shenfu faces back the way he came before
		// running to -21.
		shenfu.transform.localScale = new Vector3 (-1.3f, 1.3f, 1f);
		LeanTween.moveLocalX (shenfu.gameObject, -21, 7);
	}
	/// <summary>
	/// Event times from Start: bomb at 5 s, king and dg run at 6.5 s, shenfu at 7.3 s, grab at 8.5
	/// s, scream and carry-off at 8.7 s, story2 at 10.7 s, and sencon destroyed at 12.7 s.
	/// </summary>
	public IEnumerator step1(){
		yield return new WaitForSeconds(5f);
 		bboom.SetActive(true);
 
		yield return new WaitForSeconds(1.5f);
		king.state.SetAnimation (0, "run", true);
		king.transform.localScale = new Vector3 (-1.5f, 1.5f, 1f);

		LeanTween.moveLocalX (king.gameObject, -7.42f, 3f);
		dg.state.SetAnimation (0, "run", true);
		LeanTween.moveLocal (dg.gameObject, new Vector3 (16.1f, 13f, 16f), 2);

		yield return new WaitForSeconds(0.8f);
		shenfu.state.SetAnimation (0, "run", true);
		shenfu.transform.localScale = new Vector3 (1.3f, 1.3f, 1f);

		LeanTween.moveLocalX (shenfu.gameObject, 36.4f, 1.5f).setOnComplete(shenfucom);

		yield return new WaitForSeconds(1.2f);
		dg.state.SetAnimation (0, "attack1", false);
		dg.transform.localScale = new Vector3 (1.8f, 1.8f, 1f);
		// Parenting the queen to dg makes her follow dg's later move.
		queen.transform.parent = dg.transform;
		yield return new WaitForSeconds(0.2f);
		queen.state.SetAnimation (0, "help", true);
		NGUITools.PlaySound (sceam);
		LeanTween.moveLocal (dg.gameObject, new Vector3 (76.6f, 25.2f, 16f), 2);
		dg.state.SetAnimation (0, "run", true);
		yield return new WaitForSeconds(2f);
		story2.SetActive(true);
		yield return new WaitForSeconds(2f);
		Destroy (sencon);

	}

	public void boomsound(){
		// The index runs from 0 to 2, so boomFall needs at least three clips.
		int SDNUM = Random.Range(0 , 3);
		NGUITools.PlaySound (boomFall[SDNUM]);
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void shakeCam(){
		iTween.ShakePosition(sen , new Vector3(0.8f,0.8f,0) , 1f)  ;
		// The index is 0 or 1, so boomSD needs at least two clips.
		int SDNUM = Random.Range(0 , 2);
		NGUITools.PlaySound (boomSD[SDNUM],0.6f);
	}
}
