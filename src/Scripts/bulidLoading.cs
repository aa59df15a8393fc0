/*
 * On start, looks for a loadingCamera object; when it exists, the first unlock found in a fixed
 * order (army units, then items, then cards of the unlocked stages) opens its pop-up, and Start
 * returns without loading any scene. Only when nothing is found does it call doout and load
 * loadingCamera.nextSense. Without a loadingCamera object it loads that scene at once.
 */
using UnityEngine;
using System.Collections.Generic;

// the loading scene: opens the unlock pop-up the level has earned (a unit, an item, a card a stage brings), else opens the curtain and goes on to the next scene
public class bulidLoading : MonoBehaviour {

	static readonly Chacter[] lockedArmy = { Chacter.Archers, Chacter.SergeantSwordsmen, Chacter.EagleWarrior, Chacter.Warlock, Chacter.ArmouredSwordsmen, Chacter.FeudalKnights, Chacter.RoyalGuards, Chacter.Wizards, Chacter.RoyalKnights };
	static readonly ItemsEnum[] lockedItems = { ItemsEnum.ItemsGodsFinger, ItemsEnum.ItemsBugle, ItemsEnum.ItemsArrowVolley, ItemsEnum.ItemsSpartansouls, ItemsEnum.ItemsBoulder };

	void Start () {
		GameObject lo = GameObject.Find("loadingCamera");
		if (lo != null) {
			foreach (Chacter c in lockedArmy) {
				// CharactersSlot must hold every unit in lockedArmy, since its indexer throws for
				// a missing key; the array's order decides which pop-up comes first.
				if (Global.CharactersSlot[c.ToString()].Split(',')[0] == "-1" && Global.checkUnlock(c) == -1) {
					((GameObject)Instantiate(Resources.Load("UIN/UnlockArmyTit"))).GetComponent<UnlockArmyTit>().init(c);
					return;
				}
			}
			foreach (ItemsEnum it in lockedItems) {
				if (Global.getItemsNowLv(it) == -1 && ItemsValues.getData(it, 0).unlockwv <= Global.LevelUnlock) {
					((GameObject)Instantiate(Resources.Load("UIN/UnlockItemsTit"))).GetComponent<UnlockItemsTit>().init(it);
					return;
				}
			}
			for (int i = 1; i <= Global.LevelUnlock; i++) {
				List<string> cards;
				// Stages without a card list are skipped, and Card_Invalid is never offered as an
				// unlock.
				if (!Global.stagecard.TryGetValue("Stage" + i, out cards)) continue;
				foreach (string c in cards) {
					if (c != Chacter.Card_Invalid.ToString() && Global.CharactersSlot[c].Split(',')[0] == "-1") {
						((GameObject)Instantiate(Resources.Load("UIN/UnlockCardTit"))).GetComponent<UnlockCardTit>().init((Chacter)System.Enum.Parse(typeof(Chacter), c));
						return;
					}
				}
			}
			lo.GetComponent<loadingCamera>().doout();
		}
		Application.LoadLevel(loadingCamera.nextSense);
	}
}
