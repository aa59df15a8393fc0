/*
 * After a 0.18-second wait from Start, tweens the SkeletonAnimation skeleton's alpha from 1 to 0
 * over 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class doAlpha : MonoBehaviour {


    private SkeletonAnimation ska;
    void Start () {
        ska = gameObject.GetComponent<SkeletonAnimation> ();
        StartCoroutine (dieb ());
    }

    IEnumerator dieb(){
        yield return new WaitForSeconds (0.18f);
        LeanTween.value (gameObject, doalpha1, 1, 0, 0.2f);
    }

    void doalpha1(float val){
        // Leaves objects without the component untouched.
        if (ska != null)
            ska.skeleton.A = val;
    }

}
