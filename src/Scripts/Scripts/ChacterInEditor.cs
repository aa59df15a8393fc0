/*
 * Turns a scene-placed marker into a spawned enemy. Every 0.05 s it checks whether the marker has
 * reached negative world x. If a first gate exists and the stage is still running, it asks
 * BattleManager to create the configured enemy with these stats at the marker's starting local y,
 * then destroys itself.
 */
using UnityEngine;
using System.Collections;


public class ChacterInEditor : MonoBehaviour {
	[SerializeField]
	public Chacter chacter;
	[SerializeField]
	public float AttackValue;
	[SerializeField]
	public float defenseValue;
	[SerializeField]
	public float HPValue;
	[SerializeField]
	public float critical;
	[SerializeField]
	public float speed = 3f;
	public tk2dSprite icon;
	public float bey;
	void Start()
	{
		StartCoroutine (CheckCreat ());

		// The icon appears only when running in the editor.
		if (!Application.isEditor) {
			icon.gameObject.SetActive(false);
		}
		// This is read in Start, before the marker moves, so the enemy spawns at the original y.
		bey = transform.localPosition.y;
		}

	public IEnumerator CheckCreat()
	{
		while (true) 
		{
			yield return new WaitForSeconds (0.05f);
			if (BattleManager.battleNow.EgateObj.Count > 0) {
				if (transform.position.x < 0) {
					if (!waveDonetit.StageOver && BattleManager.battleNow.EgateObj [0] != null) {
						BattleManager.CreatEnEmy (chacter, AttackValue, defenseValue, HPValue, speed, critical, bey);
						GameObject.Destroy (gameObject);
					}
				}
			}
			
		}
		
	}
	
}
