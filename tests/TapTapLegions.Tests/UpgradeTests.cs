/*
 * Opens the upgrade screen with a set coin balance and drives its tabs, unit, camp, card and item
 * upgrades, checking coins spent, saved slot strings and refreshed labels. Each purchase goes
 * through a row's upgrade call, then a confirmation dialog's doUpgrade after a 0.5 s step, so the
 * dialog exists before it is looked up. Slot strings from Host.Slot hold one comma-separated level
 * per stat, so a single upgrade flips exactly one entry.
 */
using UnityEngine;
using Xunit;

public class UpgradeTests
{
	[Fact]
	public void UpgradeScreenSwitchesTabsShowsCoinsAndGoesBack()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelUnlock = 3;
			Global.AddItemsCount(ItemsEnum.bsc, 1500);
			upgradeMain main = Scenes.Upgrade();
			Assert.True(main.armyContainer.activeSelf);
			Assert.False(main.campContainer.activeSelf);
			Assert.True(main.armyBtn.selectedbg.gameObject.activeSelf);
			// 1500 coins are shown with a thousands separator as "1,500".
			Assert.Equal("1,500", GameObject.Find("coins").GetComponent<UILabel>().text);
			PlayerLoop.Run(0.6f);
			teach50 tip = Host.Find<teach50>();
			Assert.Equal("mapteach3txt", tip.txt.text);
			tip.clickc();
			// The ddodset calls switch tabs: b shows camp, c shows items, d shows cards, each
			// hiding the army tab.
			main.ddodsetb();
			Assert.True(main.campContainer.activeSelf);
			Assert.False(main.armyContainer.activeSelf);
			main.ddodsetc();
			Assert.True(main.itemContainer.activeSelf);
			main.ddodsetd();
			Assert.True(main.cardsContainer.activeSelf);
			Assert.True(main.cardsBtn.selectedbg.gameObject.activeSelf);
			Assert.False(main.armyBtn.selectedbg.gameObject.activeSelf);
			PlayerLoop.Run(1f);
			Assert.Null(Host.Find<teach50>());
			main.buyCoins();
			PlayerLoop.Run(0.1f);
			Assert.NotNull(Host.Find<shop>());
			main.back();
			// Back sets the next scene to "maps" and creates a loadingCamera to carry out the
			// change.
			Assert.Equal("maps", loadingCamera.nextSense);
			Assert.NotNull(Host.Find<loadingCamera>());
			Host.NoErrors();
		}
	}

	[Fact]
	public void UnitStatUpgradeSpendsCoinsAndRefreshesTheRow()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelUnlock = 4;
			Global.AddItemsCount(ItemsEnum.bsc, 1000);
			Scenes.Upgrade();
			ArmyItems row = Host.Find<ArmyItems>();
			Assert.Equal("5", row.ATKvalue.text);
			row.doUpgradeATK();
			PlayerLoop.Run(0.5f);
			UpgradeArmyTit tit = Host.Find<UpgradeArmyTit>();
			Assert.Equal("160", tit.useCoins.text);
			tit.doUpgrade();
			// 1000 - 160 = 840 coins remain, the first slot entry (attack) goes to 1, and the row
			// label moves from 5 to 8.
			Assert.Equal("840", Global.GetItems10(ItemsEnum.bsc));
			Assert.Equal("1,0,0,0,0,0", Host.Slot(Chacter.Peasants));
			Assert.Equal("8", row.ATKvalue.text);
			PlayerLoop.Run(0.5f);
			Assert.Null(Host.Find<UpgradeArmyTit>());

			row.doUpgradeDEF();
			PlayerLoop.Run(0.5f);
			Host.Find<UpgradeArmyTit>().doUpgrade();
			// The defence upgrade costs 300 more, leaving 840 - 300 = 540, and sets the second
			// slot entry to 1.
			Assert.Equal("540", Global.GetItems10(ItemsEnum.bsc));
			Assert.Equal("1,1,0,0,0,0", Host.Slot(Chacter.Peasants));
			Assert.Equal("1", row.DEFvalue.text);
			Host.NoErrors();
		}
	}

	[Fact]
	public void TooFewCoinsOpenTheNoCoinsTipAndItsShop()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelUnlock = 4;
			Global.AddItemsCount(ItemsEnum.bsc, 100);
			Scenes.Upgrade();
			Host.Find<ArmyItems>().doUpgradeATK();
			PlayerLoop.Run(0.5f);
			Host.Find<UpgradeArmyTit>().doUpgrade();
			PlayerLoop.Run(0.5f);
			// With 100 coins the 160-coin upgrade is refused: balance and slot stay unchanged and
			// the no-coins tip opens instead.
			Assert.Equal("100", Global.GetItems10(ItemsEnum.bsc));
			Assert.Equal("0,0,0,0,0,0", Host.Slot(Chacter.Peasants));
			Host.Find<NoCoinsTit>().popShop();
			PlayerLoop.Run(0.5f);
			Assert.NotNull(Host.Find<shop>());
			Host.NoErrors();
		}
	}

	[Fact]
	public void CampSupplyAndCardUpgrades()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelUnlock = 4;
			Global.AddItemsCount(ItemsEnum.bsc, 10000);
			upgradeMain main = Scenes.Upgrade();
			main.ddodsetb();
			foreach (CampItems camp in Object.FindObjectsOfType<CampItems>())
			{
				camp.doUpgrade();
				PlayerLoop.Run(0.5f);
				Host.Find<UpgradeArmyTit>().doUpgrade();
				PlayerLoop.Run(0.5f);
			}
			Assert.Equal("0,0,1,0,0,0", Host.Slot(Chacter.Camp));
			Assert.Equal("1,0,0,0,0,0", Host.Slot(Chacter.Card_Supply));
			// The camp tab's upgrades charge 1000 twice, leaving 8000 before the card upgrade.
			Assert.Equal(10000 - 1000 - 1000, int.Parse(Global.GetItems10(ItemsEnum.bsc)));

			main.ddodsetd();
			cardsItems card = Host.Find<cardsItems>();
			card.Onclick();
			PlayerLoop.Run(0.5f);
			UpgradeArmyTit tit = Host.Find<UpgradeArmyTit>();
			Assert.Equal(Chacter.Card_Boom, tit.chacter);
			// The card's cost is read from AttackValues level 0's y, and its new attack comes from
			// level 1's x.
			int cost = (int)AttackValues.getData(Chacter.Card_Boom, 0).y;
			tit.doUpgrade();
			Assert.Equal("1,0,0,0,0,0", Host.Slot(Chacter.Card_Boom));
			Assert.Equal(8000 - cost, int.Parse(Global.GetItems10(ItemsEnum.bsc)));
			Assert.Equal((int)AttackValues.getData(Chacter.Card_Boom, 1).x, Global.Card_BoomAttack);
			Host.NoErrors();
		}
	}

	[Fact]
	public void ItemUpgradeRaisesTheItemLevel()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelUnlock = 5;
			Global.CharactersSlot["Items"] = "0,-1,-1,-1,-1,-1";
			Global.AddItemsCount(ItemsEnum.bsc, 5000);
			upgradeMain main = Scenes.Upgrade();
			main.ddodsetc();
			ItemItems row = Host.Find<ItemItems>();
			Assert.Equal("110", row.ATKvalue.text);
			row.doUpgrade();
			PlayerLoop.Run(0.5f);
			Host.Find<UpgradeItemsTit>().doUpgrade();
			Assert.Equal(1, Global.getItemsNowLv(ItemsEnum.ItemsGodsFinger));
			// The first item upgrade spends 960 coins (5000 - 960 = 4040) and lifts the shown
			// value from 110 to 150.
			Assert.Equal("4040", Global.GetItems10(ItemsEnum.bsc));
			Assert.Equal("150", row.ATKvalue.text);
			Host.NoErrors();
		}
	}
}
