/*
 * Drives a camp vehicle that carries a king. hasKing is static and reset in Start. Once
 * Global.startFlag is set, an idle car that still has its king switches to state H, checked at
 * once and then every 10 to 20 s. The first kingbehit clears hasKing, shows the king and sends it
 * dokingrun.
 */
using UnityEngine;
using System.Collections;

public class car : MonoBehaviour
{
	CharacterBase charterbase = null;
	public static bool hasKing = true;
	public SkeletonAnimation king;
	public GameObject kingShadow;
	// Use this for initialization
	void Start () {
		hasKing = true;
		charterbase = GetComponent<CharacterBase>();
		charterbase._CharecterStates = CStates.Idle;
		kingShadow.gameObject.SetActive (false);
		king.gameObject.SetActive (false);
		StartCoroutine("doac");
	}

	public IEnumerator doac()
	{
		while(true){
			if(Global.startFlag)
			{
				if(charterbase._CharecterStates==CStates.Idle && hasKing)
					charterbase._CharecterStates = CStates.H;
			}
			yield return new WaitForSeconds(Random.Range(10f,20f));

		}


	}

	public void kingbehit()
	{
		// Only the first hit acts, since hasKing is cleared here and only Start sets it back.
		if (hasKing) {
			hasKing = false;
			king.gameObject.SetActive (true);
			dokingrunfff ();
		}
	}

	void dokingrunfff()
	{
		king.SendMessage ("dokingrun");
	}

}
