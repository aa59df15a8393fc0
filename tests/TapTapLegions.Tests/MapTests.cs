using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MapTests
{
	/// <summary>
	/// Serves both ItemsCnt and ChooseItems tiles, which each take the beClick message. The toggle
	/// is passed in separately because each tile keeps it in its clickChoose field.
	/// </summary>
	static void Tap(UIToggle toggle, MonoBehaviour tile)
	{
		toggle.value = !toggle.value; // the tap flips the toggle, then NGUI calls the tile
		tile.SendMessage("beClick");
	}

	[Fact]
	public void MapShowsLocksStarsAndTheKing()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelUnlock = 3;
			Global.LevelNow = 2;
			Global.stars["star1"] = "3";
			Global.stars["star2"] = "1";
			Scenes.Map();
			PlayerLoop.Run(1f);
			// Level 1 has "3" stars, so its third star shows.
			LVdian one = GameObject.Find("LVdian1").GetComponent<LVdian>();
			Assert.True(one.star3.activeSelf);
			LVdian two = GameObject.Find("LVdian2").GetComponent<LVdian>();
			Assert.True(two.star1.activeSelf);
			Assert.False(two.star2.activeSelf);
			// Level 3 is the highest unlocked level. It gets the current-level icon and its
			// number.
			LVdian three = GameObject.Find("LVdian3").GetComponent<LVdian>();
			Assert.Equal("levelnowIco", three.Lvunlockdian.spriteName);
			Assert.Equal("3", three.theText.text);
			// Level 4 is past LevelUnlock, so it shows the lock and hides its number.
			LVdian four = GameObject.Find("LVdian4").GetComponent<LVdian>();
			Assert.True(four.Lvlockdian.enabled);
			Assert.False(four.theText.gameObject.activeSelf);
			// The king arrow stands over marker 2, which is LevelNow, at z -2.
			Vector3 king = mapsCam.mpcam.kingArrow.transform.position;
			Assert.Equal(two.transform.position.x, king.x, 2);
			Assert.Equal(-2f, king.z, 2);
			Assert.Equal(AudioSourceScript.Audiolib.map_music, AudioSourceScript.Audiolib.GetComponent<AudioSource>().clip);
			Host.NoErrors();
		}
	}

	[Fact]
	public void PickingALevelWithoutLivesWaitsForALife()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelUnlock = 3;
			Scenes.Map();
			Scenes.ChooseTitPrefab();
			Scenes.NomoreCampsTitPrefab();
			// NomoreCampsTitPrefab clears the prefab's own label, so the pop-up must find this
			// scene label by its name. Its text is what the pop-up is expected to copy.
			new GameObject("retimeShow", typeof(UILabel)).GetComponent<UILabel>().text = "09:59";
			PlayerLoop.Run(0.5f);
			// Removes eight lives, so level 2 is picked with no life left.
			Global.AddItemsCount(ItemsEnum.Life, -8);
			GameObject.Find("LVdian2").GetComponent<LVdian>().clicked();
			PlayerLoop.Run(0.5f);
			// Without a life, the army choice does not open. The waiting pop-up opens instead and
			// sets isUI.
			Assert.Null(Host.Find<ChooseTit>());
			Assert.Equal("09:59", Host.Find<NomoreCampsTit>().tm.text);
			Assert.True(Global.isUI);
			// A single life arriving closes the waiting pop-up within a second and clears isUI.
			Global.AddItemsCount(ItemsEnum.Life, 1);
			PlayerLoop.Run(1f);
			Assert.Null(Host.Find<NomoreCampsTit>());
			Assert.False(Global.isUI);

			// With a life, the same click opens the army choice for stage 2 and makes it LevelNow.
			GameObject.Find("LVdian2").GetComponent<LVdian>().clicked();
			PlayerLoop.Run(0.5f);
			Assert.Equal(2, Global.LevelNow);
			Assert.Equal(2, Host.Find<ChooseTit>().stageID);
			Host.NoErrors();
		}
	}

	[Fact]
	public void ChoosingTheArmyTotalsTheOddsAndRefusesAFullBar()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelUnlock = 6;
			// An all-zero slot string is what the unlock flow writes when a unit opens (see
			// SceneFlowTests), so Archers and SergeantSwordsmen can be picked here.
			Global.CharactersSlot["Archers"] = "0,0,0,0,0,0";
			Global.CharactersSlot["SergeantSwordsmen"] = "0,0,0,0,0,0";
			Global.ChoosenArmy = new List<string> { "Peasants", "Swordsmen", "Pikemen" };
			Scenes.Map();
			Scenes.ChooseTitPrefab();
			PlayerLoop.Run(0.5f);
			GameObject.Find("LVdian1").GetComponent<LVdian>().clicked();
			PlayerLoop.Run(0.5f);
			Host.NoErrors();
			ChooseSlotContainer bar = Host.Find<ChooseSlotContainer>();
			// slotList ends with one entry per preset army unit, not the seven slots the prefab
			// was built with.
			Assert.Equal(3, bar.slotList.Count);
			// The preset army fills the bar to its stage 1 limit, so the fight button is on.
			Assert.Equal("90 / 90", bar.gailvs.text);
			Assert.True(bar.fightBtn.isEnabled);

			ItemsCnt pikemen = GameObject.Find("ItemsCnt3").GetComponent<ItemsCnt>();
			// Removing the pikemen drops the total by 25 to 65, which is under 90. The fight
			// button turns off and the needmoreUnit tip shows.
			Tap(pikemen.clickChoose, pikemen);
			PlayerLoop.Run(0.5f);
			Assert.Equal("65 / 90", bar.gailvs.text);
			Assert.False(bar.fightBtn.isEnabled);
			Assert.Equal("needmoreUnit", bar.tipsLabel.text);

			ItemsCnt archers = GameObject.Find("ItemsCnt4").GetComponent<ItemsCnt>();
			// The archers add 25 back, so the total returns to 90 and the fight button turns back
			// on.
			Tap(archers.clickChoose, archers);
			PlayerLoop.Run(0.5f);
			Assert.Equal("90 / 90", bar.gailvs.text);
			Assert.True(bar.fightBtn.isEnabled);

			ItemsCnt sergeant = GameObject.Find("ItemsCnt5").GetComponent<ItemsCnt>();
			// The bar is full, so the sergeant is refused: the tile stays unselected, its toggle
			// is turned back off, and the tip reads cantAdd.
			Tap(sergeant.clickChoose, sergeant);
			PlayerLoop.Run(0.2f);
			Assert.False(sergeant.isSelected);
			Assert.False(sergeant.clickChoose.value);
			Assert.Equal("cantAdd", bar.tipsLabel.text);
			Host.NoErrors();
		}
	}

	[Fact]
	public void ConfirmingSavesTheArmyAndGoesToBattle()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelUnlock = 6;
			Global.CharactersSlot["Archers"] = "0,0,0,0,0,0";
			Global.ChoosenArmy = new List<string> { "Peasants", "Archers", "Swordsmen" };
			Scenes.Map();
			Scenes.ChooseTitPrefab();
			PlayerLoop.Run(0.5f);
			GameObject.Find("LVdian1").GetComponent<LVdian>().clicked();
			PlayerLoop.Run(0.5f);
			Host.Find<ChooseTit>().goNext();
			List<string> saved = ES2.LoadList<string>(Host.Save("ChoosenArmy"));
			// Sorted so the check does not depend on the order in which the save holds the army.
			saved.Sort();
			Assert.Equal(new List<string> { "Archers", "Peasants", "Swordsmen" }, saved);
			// goNext saves the army, then starts a curtain toward the battle scene.
			Assert.Equal("gameSenseTEST", loadingCamera.nextSense);
			Assert.NotNull(Host.Find<loadingCamera>());
			Host.NoErrors();
		}
	}

	[Fact]
	public void BuyingAnItemBeforeBattleCostsCoins()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelUnlock = 5;
			// The buy button is built under the name GodsFinger, and the checks below expect the
			// God's Finger count to change.
			GameObject go = Host.Build("GodsFinger", typeof(Buyitems));
			Buyitems buy = go.GetComponent<Buyitems>();
			GameObject countGo = Host.Build("count", typeof(ItemCount));
			UILabel coins = Host.Build("coins", typeof(BuyItemCheckCoins)).GetComponent<BuyItemCheckCoins>().coinsTxt;
			buy.addOjb = countGo;
			PlayerLoop.Run(0.1f);
			// With no coins, the purchase fails: the count stays 0 and the menu error sound plays.
			buy.doBuy();
			Assert.Equal("0", Global.GetItems10(ItemsEnum.ItemsGodsFinger));
			Assert.Contains(Global.ADO_menuERR, PlayerLoop.Played);

			// With 500 coins, one God's Finger costs 120 and leaves 380.
			Global.AddItemsCount(ItemsEnum.bsc, 500);
			buy.doBuy();
			Assert.Equal("1", Global.GetItems10(ItemsEnum.ItemsGodsFinger));
			Assert.Equal("380", Global.GetItems10(ItemsEnum.bsc));
			// The count and coin labels refresh on their own within 0.6 s, not at the moment of
			// the purchase.
			PlayerLoop.Run(0.6f);
			Assert.Equal("1", countGo.GetComponent<ItemCount>().countTxt.text);
			Assert.Equal("380", coins.text);
			Host.NoErrors();
		}
	}

	[Fact]
	public void MapTutorialLeadsFromLevelTwoToTheArmyChoice()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			// LevelUnlock 2 is the state in which the map tutorial runs. The archers are unlocked
			// so the second tutorial can point at their tile.
			Global.LevelUnlock = 2;
			Global.CharactersSlot["Archers"] = "0,0,0,0,0,0";
			Global.ChoosenArmy = new List<string> { "Peasants", "Swordsmen" };
			Scenes.Map();
			Scenes.ChooseTitPrefab();
			PlayerLoop.Run(2f);
			teach2 t2 = Host.Find<teach2>();
			// The tutorial hand is parented to the level 2 marker.
			Assert.Equal(GameObject.Find("LVdian2").transform, t2.hand.transform.parent);
			GameObject.Find("LVdian2").GetComponent<LVdian>().clicked();
			PlayerLoop.Run(1.5f);
			Assert.Null(Host.Find<teach2>());
			// Tests the hand with ==, because Unity's overloaded equality treats a destroyed
			// object as null.
			Assert.True(t2.hand == null);
			teach30 t30 = Host.Find<teach30>();
			// The next tutorial points at the archers tile. After the archers are picked, it moves
			// to the fight button NextBtn.
			Assert.Equal("ItemsCnt4", t30.hand.transform.parent.name);
			ItemsCnt archers = GameObject.Find("ItemsCnt4").GetComponent<ItemsCnt>();
			Tap(archers.clickChoose, archers);
			PlayerLoop.Run(1.5f);
			Assert.Equal("NextBtn", t30.hand.transform.parent.name);
			Host.NoErrors();
		}
	}

	[Fact]
	public void OlderMapTutorialWaitsForTheTapAndTheArmy()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelUnlock = 1;
			Global.ChoosenArmy = new List<string> { "Peasants" };
			Scenes.StageData();
			Scenes.ChooseArmyTitPrefab();
			// The camera carries maps so that teachmap1 can attach to its canvs.
			GameObject cam = Host.Build("tk2dCamera", typeof(Camera), typeof(maps));
			// Built inactive so that thisID and now are set before Placeholders.Fill and waking.
			// Host.Build would wake the object before they could be set.
			GameObject lv = PlayerLoop.NewInactive("lvDian1", typeof(tk2dButton), typeof(lvDian));
			lv.GetComponent<lvDian>().thisID = 1;
			lv.GetComponent<lvDian>().now = new GameObject("now", typeof(tk2dSprite));
			Placeholders.Fill(lv);
			lv.SetActive(true);
			GameObject teach = Host.Build("teachmap", typeof(teachmap));
			GameObject ok = new GameObject("okbtn", typeof(BoxCollider));
			// The okbtn collider stands at x 1, y 1. The mouse is later aimed at that point.
			ok.transform.position = new Vector3(1f, 1f, 10f);
			PlayerLoop.Run(1.5f);
			Assert.Equal("1", lv.GetComponent<lvDian>().shuzi1.text);

			Input.mousePosition = cam.GetComponent<Camera>().WorldToScreenPoint(new Vector3(1f, 1f, 0f));
			PlayerLoop.PressKey(KeyCode.Mouse0);
			PlayerLoop.Run(1.5f);
			Assert.Null(Host.Find<teachmap>());
			teachmap1 t1 = Host.Find<teachmap1>();
			Assert.Equal(cam.GetComponent<maps>().canvs.transform, t1.transform.parent);

			// Opening the level brings up the older army choice. teachmap2 attaches to its
			// container and keeps the next button off until there are enough units.
			lv.SendMessage("Onclick");
			PlayerLoop.Run(0.5f);
			Assert.Null(Host.Find<teachmap1>());
			teachmap2 t2 = Host.Find<teachmap2>();
			Assert.Equal(Host.Find<ChooseArmyTit>().container.transform, t2.transform.parent);
			Assert.False(t2.nextBtn.isEnabled);
			ChooseItems swords = GameObject.Find("ChooseItems2").GetComponent<ChooseItems>();
			ChooseItems pikes = GameObject.Find("ChooseItems3").GetComponent<ChooseItems>();
			// Picking swordsmen and pikemen turns the next button on.
			Tap(swords.clickChoose, swords);
			Tap(pikes.clickChoose, pikes);
			PlayerLoop.Run(0.5f);
			Assert.True(t2.nextBtn.isEnabled);
			Host.NoErrors();
		}
	}

	[Fact]
	public void BoostPopUpGivesABoostThenGoesToBattleWithout()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			GameObject go = Host.Build("goodNews", typeof(goodNews));
			PlayerLoop.Run(0.2f);
			// Building goodNews raises at least one boost above 1, so their product exceeds 1.
			Assert.True(Global.videoBoostATK * Global.videoBoostSPD * Global.videoBoostHP > 1f);
			Assert.StartsWith("goodnewstxt+", go.GetComponent<goodNews>().tm.text);
			// donope resets all three boosts to 1, heads to the battle scene, and clears isUI.
			go.GetComponent<goodNews>().donope();
			Assert.Equal(1f, Global.videoBoostATK * Global.videoBoostSPD * Global.videoBoostHP);
			Assert.Equal("gameSenseTEST", loadingCamera.nextSense);
			Assert.False(Global.isUI);
			Host.NoErrors();
		}
	}
}
