/*
 * Removes the clone suffix from its name and opens the options UI prefab on click.
 */
using UnityEngine;

public class OptBtn: MonoBehaviour {

	// Use this for initialization
	void Start () {
	gameObject.name=gameObject.name.Replace("(Clone)",string.Empty);
	}

	public void OnClick(){
		NGUITools.PlaySound(Global.ADO_Click);
		Instantiate((Resources.Load("UI/OptUI")));
	}
}
