/*
 * Creates the UI and map prefabs when the scene starts.
 */
using UnityEngine;

public class bulidMaps: MonoBehaviour
{
	public GameObject ui ;
	public GameObject maps ;
	void Start () 
	{
 		Instantiate(ui);
 		Instantiate(maps);

	}
}
