/*
 * Caps the frame rate at 60, writes an averaged frame rate with the screen size and
 * Global.LevelNow to a text object, and can loop the cam object between two poses using coroutines
 * chained by tween callbacks.
 */
using UnityEngine;
using System.Collections;

public class ffps : MonoBehaviour
{

	private float accum = 0f;
	private float frames = 0f;
	private float timeleft;
	public GameObject cam;
	private float updateInterval = 0.1f;

	void Start()
	{
		Application.targetFrameRate = 60;
	}

	void startmovepre()
	{
		StartCoroutine("startmove");
	}

	IEnumerator startmove()
	{		
		yield return new WaitForSeconds(5f);
		LeanTween.move(cam, new Vector3(7.789534f, 3.921006f, -1.073285f), 0.8f).setEase(LeanTweenType.linear).setOnComplete(oncomppre);
		LeanTween.rotate(cam, new Vector3(22.85049f, 16.31566f, 5.337833f), 0.8f);		
	}

	void oncomppre()
	{
		StartCoroutine("oncomp");
	}

	IEnumerator oncomp()
	{		
		yield return new WaitForSeconds(5f);
		LeanTween.move(cam, new Vector3(7.982389f, 8.436396f, 1.284534f), 0.8f).setEase(LeanTweenType.linear).setOnComplete(startmovepre);
		LeanTween.rotateX(cam, 73.46605f, 0.8f);
	}

	void Update()
	{
		// timeleft starts at zero, so the first frame already writes the text.
		timeleft -= Time.deltaTime;
		// Adds the scaled rate for each frame; six frames of 1/60 s at scale 1 average 360/6 = 60
		// FPS.
		accum += Time.timeScale / Time.deltaTime;
		++frames;

		if (timeleft <= 0.0)
		{
			float fps = accum / frames;
			string format = System.String.Format("{0:F2} FPS", fps);
			GameObject.Find("GUI Text").GetComponent<GUIText>().text = format + "Sc:" + Screen.width + "d" + Screen.height + "n:" + Global.LevelNow;

			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0f;
		}

	}

}
