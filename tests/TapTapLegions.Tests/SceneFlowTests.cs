/*
 * Follows scene changes through the loading scene that Host.LoadingScene registers, and the unlock
 * pop-ups that appear there before the map. Each test starts a curtain, runs PlayerLoop for a few
 * seconds and checks Application.loadedLevelName. The unlock tests also check the all-zero slot
 * string written for each newly opened unit.
 */
using UnityEngine;
using Xunit;

public class SceneFlowTests
{
	[Fact]
	public void CurtainGoesThroughTheLoadingSceneToTheNextScene()
	{
		Host.Fresh();
		Host.LoadingScene();
		using (Host.Boot())
		{
			Global.LevelNow = 3;
			Host.Find<indexScript>().play();
			// After 3 s the map is loaded but the curtain is still up. Two seconds later it has
			// gone.
			PlayerLoop.Run(3f);
			Assert.Equal("maps", Application.loadedLevelName);
			Assert.NotNull(GameObject.Find("loadingCamera"));
			PlayerLoop.Run(2f);
			Assert.Null(GameObject.Find("loadingCamera"));
			Host.NoErrors();
		}
	}

	[Fact]
	public void NguiCurtainHandsItsNextSceneToTheLoadingScene()
	{
		Host.Fresh();
		Host.LoadingScene();
		using (Host.Boot())
		{
			// The older NGUI curtain reads its next scene from the static loading.nextSense.
			loading.nextSense = "upgrade";
			Object.Instantiate(Resources.Load("loading"));
			PlayerLoop.Run(1.5f);
			Assert.Equal("upgrade", Application.loadedLevelName);
			Host.NoErrors();
		}
	}

	[Fact]
	public void UnlockedUnitThenCardPopUpBeforeTheMap()
	{
		Host.Fresh();
		Host.LoadingScene();
		using (Host.Boot())
		{
			Global.LevelNow = 2;
			Global.LevelUnlock = 2;
			Host.Find<indexScript>().play();
			// At stage 2 the archers pop-up comes first, and their slot is written. The game waits
			// in the loading scene until the pop-up is closed.
			PlayerLoop.Run(4f);
			UnlockArmyTit army = Host.Find<UnlockArmyTit>();
			Assert.Equal(Chacter.Archers, army.thischacter);
			Assert.Equal("0,0,0,0,0,0", Host.Slot(Chacter.Archers));
			Assert.Equal("loading", Application.loadedLevelName);
			army.close();
			PlayerLoop.Run(0.5f);
			// The card pop-up follows for Card_Invalid, and the map loads only after it closes.
			UnlockCardTit card = Host.Find<UnlockCardTit>();
			Assert.Equal(Chacter.Card_Invalid, card.thischacter);
			Assert.Equal("0,0,0,0,0,0", Host.Slot(Chacter.Card_Invalid));
			card.close();
			PlayerLoop.Run(0.5f);
			Assert.Equal("maps", Application.loadedLevelName);
			Host.NoErrors();
		}
	}

	[Fact]
	public void CardAClearedStageBroughtUnlocksOnceOnTheWayToTheMap()
	{
		Battle.Start(2, 2);
		Host.LoadingScene();
		Scenes.StageData();
		// Archers are already open, so the only pop-up is the Gold card, which StageData allows
		// from stage 2 on.
		Global.CharactersSlot[Chacter.Archers.ToString()] = "0,0,0,0,0,0";
		PlayerLoop.Run(1f);
		// Breaking the gates wins stage 2. Running 12 s gives the results screen time to finish.
		foreach (GameObject gate in Battle.Gates) gate.GetComponent<CharacterBase>().beAttack(500f, 0, Chacter.Peasants);
		PlayerLoop.Run(12f);
		Host.Find<waveDonetit>().gomap();
		PlayerLoop.Run(4f);
		UnlockCardTit card = Host.Find<UnlockCardTit>();
		Assert.Equal(Chacter.Card_Glod, card.thischacter);
		Assert.Equal("0,0,0,0,0,0", Host.Slot(Chacter.Card_Glod));
		card.close();
		PlayerLoop.Run(0.5f);
		Assert.Equal("maps", Application.loadedLevelName);

		// A second curtain to the map shows no card pop-up, so the card unlocks only once.
		Object.Instantiate(Resources.Load("loadingCamera"));
		PlayerLoop.Run(4f);
		Assert.Null(Host.Find<UnlockCardTit>());
		Assert.Equal("maps", Application.loadedLevelName);
		Scenes.Upgrade().ddodsetd();
		Assert.NotNull(GameObject.Find("Card_Glod")); // its row shows
		Host.NoErrors();
	}

	[Fact]
	public void UnlockedItemComesWithFiveOfIt()
	{
		Host.Fresh();
		Host.LoadingScene();
		using (Host.Boot())
		{
			// With archers and sergeant already open, the stage 4 pop-up is the item: God's Finger
			// at level 0, with five of it.
			Global.LevelNow = 4;
			Global.LevelUnlock = 4;
			foreach (Chacter c in new[] { Chacter.Archers, Chacter.SergeantSwordsmen })
				Global.CharactersSlot[c.ToString()] = "0,0,0,0,0,0";
			Host.Find<indexScript>().play();
			PlayerLoop.Run(4f);
			UnlockItemsTit items = Host.Find<UnlockItemsTit>();
			Assert.Equal(ItemsEnum.ItemsGodsFinger, items.thisItem);
			Assert.Equal(0, Global.getItemsNowLv(ItemsEnum.ItemsGodsFinger));
			Assert.Equal("5", Global.GetItems10(ItemsEnum.ItemsGodsFinger));
			items.close();
			PlayerLoop.Run(0.5f);
			Assert.Equal("maps", Application.loadedLevelName);
			Host.NoErrors();
		}
	}
}
