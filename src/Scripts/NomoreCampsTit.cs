/*
 * Shows a popup that blurs the background and takes over UI input like the other popups, and stays
 * open until the Life item count is above zero. A coroutine polls every 0.2 seconds, copying the
 * label on the retimeShow object into tm and closing the popup once Life is positive. Closing
 * cancels the blur at once. After the shrink tween it restores the highest remaining camera and
 * destroys the popup.
 */
using System.Collections;
using UnityEngine;

public class NomoreCampsTit : MonoBehaviour
{
	public UIWidget container;

	public UICamera uic;

	private UICamera[] Array;

	private float max;

	private Camera uca;

	public GameObject retimeShow;

	public UILabel tm;

	public GameObject freecBtn;

	private bool iswinjili;

	private int winvideoflag;

	private void Awake()
	{
		base.gameObject.name = base.gameObject.name.Replace("(Clone)", string.Empty);
		container.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
	}

	private void Start()
	{
		Array = (UICamera[])Object.FindObjectsOfType(typeof(UICamera));
		foreach (UICamera uiCamera in Array)
		{
			// Cameras with "teach" in their name are neither counted nor disabled, so they keep
			// receiving input.
			if (uiCamera.name.IndexOf("teach") == -1)
			{
				if (uiCamera.GetComponent<Camera>().depth > max)
				{
					max = uiCamera.GetComponent<Camera>().depth;
				}
				uiCamera.enabled = false;
			}
		}
		uic.enabled = true;
		uca = uic.GetComponent<Camera>();
		uca.depth = max + 1f;
		Global.isUI = true;
		LeanTween.scale(container.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setEase(LeanTweenType.easeOutBack);
		NGUITools.PlaySound(Global.ADO_menuERR);
		StartCoroutine("checker");
		Global.blurBg();
	}

	public void freeBtn()
	{
		freecBtn.gameObject.SetActive(false);
	}

	private IEnumerator checker()
	{
		while (true)
		{
			// Looked up on every tick until found, so the object can appear after the popup opens.
			if (retimeShow == null)
			{
				retimeShow = GameObject.Find("retimeShow");
			}
			if (retimeShow != null)
			{
				tm.text = retimeShow.GetComponent<UILabel>().text;
			}
			// GetItems10 returns a string, which is parsed here on every tick.
			if (int.Parse(Global.GetItems10(ItemsEnum.Life)) > 0)
			{
				// Stopped before closing so the close path is not started again on later ticks.
				StopCoroutine("checker");
				close();
			}
			yield return new WaitForSeconds(0.2f);
		}
	}

	public void close()
	{
		NGUITools.PlaySound(Global.ADO_menuCancel);
		closeTit();
	}

	private void closeTit()
	{
		LeanTween.scale(container.gameObject, new Vector3(0f, 0f, 1f), 0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(Behitdone);
		Global.blurBgCancen();
	}

	private void Behitdone()
	{
		container.gameObject.SetActive(false);
		uic.GetComponent<Camera>().depth = -1f;
		float topDepth = -1f;
		UICamera topCamera = null;
		foreach (UICamera otherCamera in Array)
		{
			if (otherCamera != null && otherCamera.gameObject.GetInstanceID() != base.gameObject.GetInstanceID() && topDepth < otherCamera.GetComponent<Camera>().depth)
			{
				topDepth = otherCamera.GetComponent<Camera>().depth;
				topCamera = otherCamera;
			}
		}
		if (topCamera != null)
		{
			topCamera.enabled = true;
		}
		Global.isUI = false;
		Object.Destroy(base.gameObject);
	}
}
