using UnityEngine;

// the map camera's component: the map's canvas, where map tips are placed
public class maps : MonoBehaviour {
	public GameObject canvs;
}
