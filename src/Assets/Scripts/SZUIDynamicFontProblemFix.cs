/*
 * Keeps a single static instance, and Inst creates a host GameObject when none exists yet; the
 * first instance to wake claims the slot and sets the static isFixed flag once.
 */
using UnityEngine;

public class SZUIDynamicFontProblemFix : MonoBehaviour
{
	private static SZUIDynamicFontProblemFix inst;
	static bool isFixed =false;

	public TextAsset text;
	public UIFont btfont;

	static SZUIDynamicFontProblemFix Inst
	{
		get{
			if(inst == null)
			{
				GameObject go = new GameObject(typeof(SZUIDynamicFontProblemFix).Name);
				inst=go.AddComponent<SZUIDynamicFontProblemFix>();
			}
			return inst;
		}
	}

	void Awake(){
		if(inst == null)
		{
			inst = this;
		}

		// Any later duplicate stops here and leaves the flag alone.
		if(inst != null && inst != this)
		{
			return;
		}

		DynamicFontProblemFix ();
	}

	public void DynamicFontProblemFix()
	{
		if(!isFixed)
		{
			isFixed=true;
		}
	}
}
