/*
 * Animates a boss's mouth and eyes and its roar. For teams C and D, the mouth and eyes are turned
 * -90 degrees and repositioned. Four seconds after start the boss roars once. After that, every 3
 * to 5 seconds, it has a 4-in-10 chance to roar, but only while idle or walking. Each roar sets
 * the start state, snaps the mouth open and shut twice and plays the sound twice, 0.6 s apart.
 */
using UnityEngine;
using System.Collections;

public class boss1 : MonoBehaviour {
	public CharacterBase chacterBase;
	public GameObject mouth;
	public GameObject eyes;
	float mouthY;
	// Use this for initialization
	void Start () {
	   if(chacterBase.thisTeam==TeamEnum.C||chacterBase.thisTeam==TeamEnum.D)
		{
			mouth.transform.localRotation =  Quaternion.Euler (new Vector3 (0, 0, -90f));
			mouth.transform.localPosition=new Vector3(-0.3f,-0.38f,0.01f);
			eyes.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, -90f));
			eyes.transform.localPosition=new Vector3(0.48f,-0.39f,0.01f);


		}
		// mouthY stores the mouth's local x, read after the team adjustment. openmouth moves 0.15
		// below it and closeMouth returns to it, each over 0.1 s.
		mouthY = mouth.transform.localPosition.x;
		StartCoroutine(stt());
		StartCoroutine (ramhaojiao());
	}

	IEnumerator stt()
	{
		yield return new WaitForSeconds(4f);
		if(!chacterBase.isdeath)
		{
			chacterBase._CharecterStates = CStates.start;
			StartCoroutine("shanmouth");
			NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss1Sd [0]);
			yield return new WaitForSeconds(0.6f);
			NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss1Sd [0]);
		}
	

	}

	IEnumerator shanmouth()
	{
		openmouth ();
		yield return new WaitForSeconds(0.15f );
		closeMouth ();
		yield return new WaitForSeconds(0.15f );
		openmouth ();
		yield return new WaitForSeconds(0.15f );
		closeMouth ();
	}

    /// <summary>
    /// Hides the eyes for half a second, then shows them again.
    /// </summary>
    public IEnumerator seyes()
	{
		eyes.SetActive (false);
		yield return new WaitForSeconds(0.5f);
		eyes.SetActive (true);
	}


	public void openmouth()
	{
		LeanTween.moveLocalX(mouth,mouthY-0.15f,0.1f);
	}
	public void closeMouth()
	{
		LeanTween.moveLocalX(mouth,mouthY,0.1f);
	}
	
	IEnumerator ramhaojiao()
	{
		// Integer range: 3, 4 or 5 seconds. Random.Range(0,10)<=3 passes 4 times in 10.
		yield return new WaitForSeconds(Random.Range(3,6));
		if(!chacterBase.isdeath && Random.Range(0,10)<=3)
		{
			if(chacterBase._CharecterStates==CStates.Idle||chacterBase._CharecterStates==CStates.Walking)
			{
				chacterBase._CharecterStates = CStates.start;
				StartCoroutine("shanmouth");
				NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss1Sd [0]);
				yield return new WaitForSeconds(0.6f);
				NGUITools.PlaySound (AudioSourceScript.Audiolib.ENboss1Sd [0]);
			}

		}
		StartCoroutine (ramhaojiao());

	}


}
