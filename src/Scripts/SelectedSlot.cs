/*
 * Represents one army slot, holding a character and its gailv and showing the icon and bar only
 * when the character is not None.
 */
using UnityEngine;

public class SelectedSlot : MonoBehaviour
{
	public Chacter chacter;

	public UISprite mico;

	public UISprite tiao;

	public int gailv;

	public UISprite mainSpire;

	private void Start()
	{
		if (chacter == Chacter.None)
		{
			mico.gameObject.SetActive(false);
			tiao.gameObject.SetActive(false);
		}
		else
		{
			mico.gameObject.SetActive(true);
			tiao.gameObject.SetActive(true);
		}
	}

	public void init(Chacter ctor, int g)
	{
		chacter = ctor;
		gailv = g;
		// The sprite name is set even for None, whose icon is then hidden.
		mico.spriteName = chacter.ToString() + "120";
		if (chacter == Chacter.None)
		{
			mico.gameObject.SetActive(false);
			tiao.gameObject.SetActive(false);
			// An empty slot always carries a gailv of 0, whatever value was passed in.
			gailv = 0;
		}
		else
		{
			mico.gameObject.SetActive(true);
			tiao.gameObject.SetActive(true);
		}
	}
}
