/*
 * Plays a short exit animation on a spawned object, chosen by its name in Start. An object named
 * Coins rises 10 units, drops 5 and is destroyed 0.8 seconds later. Any other object hops up and
 * right, then flies to BattleManager.startpos over 0.68 seconds, or is destroyed after the hop if
 * startpos is null.
 */
using UnityEngine;
using System.Collections;

public class doJump : MonoBehaviour {


    void Start () {
        // Instantiate appends "(Clone)" to copies; removing it lets a Coins copy match the check
        // below.
        name = name.Replace ("(Clone)", string.Empty);
        if (name != "Coins") {
            StartCoroutine (dieb ());
        } else {
            StartCoroutine (dieb1 ());
        }
    }

    IEnumerator dieb(){
        yield return new WaitForSeconds (0.18f);
        LeanTween.move (gameObject, new Vector3 (transform.position.x + 1, transform.position.y + 3.6f, transform.position.z), 0.2f).setEase (LeanTweenType.easeInBack);
        yield return new WaitForSeconds (0.2f);
        if (BattleManager.startpos != null) {
            LeanTween.move (gameObject, BattleManager.startpos.transform.position, 0.68f).setEase (LeanTweenType.easeInBack);
        } else {
            Destroy (gameObject);
        }
    }

    IEnumerator dieb1(){
        LeanTween.move (gameObject, new Vector3 (transform.position.x, transform.position.y + 10, transform.position.z), 0.3f).setEase (LeanTweenType.easeInCirc);
        yield return new WaitForSeconds (0.6f);
        // The position is read after the 0.3-second rise has ended, so the drop starts from the
        // raised point.
        LeanTween.move (gameObject, new Vector3 (transform.position.x, transform.position.y - 5, transform.position.z), 0.3f);
        yield return new WaitForSeconds (0.2f);
        Destroy (gameObject);
    }
}
