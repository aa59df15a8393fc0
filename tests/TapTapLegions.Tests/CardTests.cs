/*
 * Plays each card kind on a level 2 battle that has run for one second. Deal waits until some deck
 * slot is no longer cooling, puts the card and its face into that slot, and Play taps it.
 * DismissTip closes the teaching tip that a card opens and checks that the UI is released
 * afterwards. The tests then check time, score, damage, freezing, copies and the counters on
 * Global.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CardTests
{
	static void Fight()
	{
		Battle.Start(2, 2);
		PlayerLoop.Run(1f);
	}

	// the deal puts the card, with the face it drew, in a slot; the player taps it
	static BattleUI_ClickerItem Deal(Chacter card, string face = null)
	{
		// waits at most 50 steps of 0.1 s, 5 s in all; if every slot is still cooling, First
		// throws.
		for (int i = 0; i < 50 && Battle.Deck.clickItems.All(c => c.isLengque); i++) PlayerLoop.Run(0.1f);
		BattleUI_ClickerItem slot = Battle.Deck.clickItems.First(c => !c.isLengque);
		slot.setChacter(card);
		// the face decides which version of the card is played; here Card_Frozen1 froze the enemy
		// and Card_Frozen0 froze the peasant.
		if (face != null) slot.ICO.spriteName = face;
		return slot;
	}

	static void Play(Chacter card, string face = null) { Deal(card, face).OnPress(true); }

	static void DismissTip(Chacter card)
	{
		teachCard tip = Host.Find<teachCard>();
		// one frame runs before the tip is read.
		PlayerLoop.Run(0.1f);
		Assert.Equal(card, tip.thiscard);
		tip.goOnclick();
		// after the click, 2 s pass before the UI flag is checked.
		PlayerLoop.Run(2f);
		Assert.False(Global.isUI);
	}

	[Fact]
	public void TimeGoldAndInvalidCards()
	{
		Fight();
		float left = Global.TimeGiven - Global.timeKeeper;
		BattleUI_ClickerItem hourglass = Deal(Chacter.Card_Hourglass);
		hourglass.Card_HourglassTime = -3;
		hourglass.OnPress(true);
		// with -3 the new time is what was left minus 3, and the clock starts again from 0.
		Assert.Equal(left - 3, Global.TimeGiven, 3);
		Assert.Equal(0f, Global.timeKeeper);
		Assert.Equal(-3, Global.times);
		DismissTip(Chacter.Card_Hourglass);

		Play(Chacter.Card_Glod);
		Assert.Equal(10, BattleManager.score);

		Play(Chacter.Card_Invalid);
		Assert.Contains(AudioSourceScript.Audiolib.Card_InvalidSd, PlayerLoop.Played);
		DismissTip(Chacter.Card_Invalid);
		Assert.Equal(1, PlayerPrefs.GetInt("Card_InvalidTeach"));
		Host.NoErrors();
	}

	[Fact]
	public void BoomTrickAndFrozenCardsHitTheirSide()
	{
		Fight();
		// with both counters at 2 the tests open no tip for Boom or Trick; Frozen still shows one.
		Global.cardBombTeach = 2;
		Global.cardTickTeach = 2;
		CharacterBase enemy = Battle.Enemy(Chacter.ENA, 500f, 1f);
		enemy.transform.localPosition = new Vector3(38, 20, 15); // beside the gate: the bomb falls on one of them
		CharacterBase peasant = Battle.Send(Chacter.Peasants, 20);
		PlayerLoop.Run(0.1f);
		float hp = enemy.HPValue;
		Play(Chacter.Card_Boom, "Card_Boom1");
		PlayerLoop.Run(1.5f);
		// 220 is less than the gate's 400 HP, so the gate near x 40 still stands after the bomb.
		Assert.Equal(hp - 220f, enemy.HPValue, 3); // the Boom card's first level, from the save
		Assert.Equal(1, Global.bombs);

		Play(Chacter.Card_Trick, "Card_Trick1");
		Assert.Equal(CStates.Behit, enemy._CharecterStates);
		Assert.Equal(1, Global.tricks);

		Play(Chacter.Card_Frozen, "Card_Frozen1");
		Assert.True(enemy.isFreeZe);
		Assert.False(peasant.isFreeZe);
		Assert.NotNull(Host.Find<iceBlockBase>());
		enemy.HPValue = 0; // killed in the ice: it falls, and counts, once the ice breaks
		int score = BattleManager.score;
		// 2.5 s on, the enemy is still in the ice and its kill has not been counted; one more
		// second later it falls and adds 100.
		PlayerLoop.Run(2.5f);
		Assert.True(enemy.isFreeZe);
		Assert.Equal(score, BattleManager.score);
		PlayerLoop.Run(1f);
		Assert.False(enemy.isFreeZe);
		Assert.True(enemy.isdeath);
		Assert.Equal(score + 100, BattleManager.score);

		Play(Chacter.Card_Frozen, "Card_Frozen0");
		Assert.True(peasant.isFreeZe);
		DismissTip(Chacter.Card_Frozen);
		Assert.Equal(2, Global.frozen);
		Host.NoErrors();
	}

	[Fact]
	public void BoomWithNothingInSightHitsWhereItLandsOnTheLane()
	{
		Fight();
		Global.cardBombTeach = 2;
		// moving the root moves every unit and gate with it; the enemies made below stand 5 apart,
		// at local x 9 to 34.
		Battle.Units.transform.position = new Vector3(100, 0, 0);
		CharacterBase[] row = Enumerable.Range(0, 6).Select(i => Battle.Enemy(Chacter.ENA, 5000f, 1f)).ToArray();
		for (int i = 0; i < row.Length; i++) row[i].transform.localPosition = new Vector3(9 + 5 * i, 20, 15);
		PlayerLoop.Run(0.1f);
		Play(Chacter.Card_Boom, "Card_Boom1");
		PlayerLoop.Run(1.5f);
		// at least one enemy has lost more than 200 HP.
		Assert.Contains(row, e => e.HPValue < e.HPValueBase - 200f);
		Host.NoErrors();
	}

	[Fact]
	public void BackupCopiesAUnitAndArmageddonStrikesTheField()
	{
		Fight();
		// gate 0 moves to x 100; gate 1 was already at x 80.
		Battle.Gates[0].transform.localPosition = new Vector3(100, 20, 15); // the gate stands beyond the card's reach
		Battle.Send(Chacter.Swordsmen, 20);
		Play(Chacter.Card_Backup, "Card_Backup0");
		PlayerLoop.Run(2.5f);
		// the Backup card's copy makes two Swordsmen.
		Assert.Equal(2, Object.FindObjectsOfType<CharacterBase>().Count(c => c.thisCharacater == Chacter.Swordsmen));
		Assert.Equal(1, Global.backup);

		CharacterBase enemy = Battle.Enemy(Chacter.ENA, 100f, 1f);
		enemy.transform.localPosition = new Vector3(24, 20, 15);
		Play(Chacter.Card_Armageddon);
		PlayerLoop.Run(6f);
		// after six seconds only the camp, the gates and dead units remain.
		Assert.True(Object.FindObjectsOfType<CharacterBase>().All(c => c.thisCharacater == Chacter.Camp || c.thisCharacater == Chacter.EGate || c.isdeath));
		Host.NoErrors();
	}
}
