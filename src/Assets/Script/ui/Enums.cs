/*
 * Holds an empty MonoBehaviour and two enums that list the upgrade stat kinds and the upgrade menu
 * tabs.
 */
using UnityEngine;

public class Enums : MonoBehaviour {
	
}

public enum UpgradeArmyTitEnmu {
	ATK,
	DEF,
	HP,
	SPD,
	CRI,
	Heal,
	SPDAdd,
	ATKAdd,
	Coins
}

public enum UpgradeMenuenum {
	Army,
	Camp,
	Items,
	Cards
}
