/*
 * Shows a not-enough-coins popup with an error sound. It takes input from the other UI cameras
 * like the other popups: Start disables them all and puts this camera on top, and on close it
 * re-enables the highest remaining camera and destroys itself. popShop opens the shop prefab over
 * it without closing the popup.
 */
using UnityEngine;

public class NoCoinsTit : MonoBehaviour
{
	public UIWidget container;

	public UICamera uic;

	private UICamera[] Array;

	private float max;

	private Camera uca;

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
			if (uiCamera.GetComponent<Camera>().depth > max)
			{
				max = uiCamera.GetComponent<Camera>().depth;
			}
			uiCamera.enabled = false;
		}
		uic.enabled = true;
		uca = uic.GetComponent<Camera>();
		uca.depth = max + 1f;
		LeanTween.scale(container.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setEase(LeanTweenType.easeOutBack);
		NGUITools.PlaySound(Global.ADO_menuERR);
	}

	public void popShop()
	{
		NGUITools.PlaySound(Global.ADO_Click);
		shop shopComponent = ((GameObject)Object.Instantiate(Resources.Load("steam/Shop"))).GetComponent<shop>();
		// shopType is assigned after Instantiate, so the shop's Awake has already run before it
		// sees this value.
		shopComponent.shopType = 0;
	}

	public void close()
	{
		NGUITools.PlaySound(Global.ADO_menuCancel);
		closeTit();
	}

	private void closeTit()
	{
		LeanTween.scale(container.gameObject, new Vector3(0f, 0f, 1f), 0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(Behitdone);
	}

	private void Behitdone()
	{
		container.gameObject.SetActive(false);
		// Setting -1 removes this camera from the search, which only accepts depths above -1.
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
