/*
 * Plays whole battles on top of the scene Battle builds, moving time with PlayerLoop.Run and
 * raising the spine "aniAttack" event by hand so each hit lands on a known frame. The tests cover
 * the start of a battle, dealing and tapping cards, the unit cap, melee, ranged and healing hits,
 * a vampire, wave markers, gates, the camp and the clock. Results are read from statics on Global
 * and BattleManager, and each test ends with Host.NoErrors.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	static void Fight(int level = 1)
	{
		// the level is used both as the current level and as the highest unlocked one.
		Battle.Start(level, level);
	}

	[Fact]
	public void StageSetUpReadiesTheBattle()
	{
		Fight();
		Battle.Stage.battles.name = "Battle4";
		PlayerLoop.Run(0.2f);
		// this is the army a fresh save holds, the same list the boot tests read from the save.
		Assert.Equal(new List<string> { "Peasants", "Swordsmen", "Pikemen", "Card_Invalid" }, Global.ChoosenArmy);
		Assert.Same(Object.FindObjectOfType<BattleScript>(), BattleManager.battleNow);
		Assert.Equal(6.5f, BattleManager.battleNow.transform.localPosition.y);
		// two waves because Build makes one per gate and defaults to two gates.
		Assert.Equal(2, BattleManager.battleNow.Waves.Count);
		Assert.True(Battle.Waves[0].activeSelf);
		Assert.False(Battle.Waves[1].activeSelf);
		Assert.Equal(15f, BattleManager.ymin);
		Assert.Equal(500, BattleManager.score3star);
		// the signatures are built from the value and the level: score 0 at level 1 gives ("0",
		// "1") and ("0", "1sc"); a later test with 100 at level 2 expects ("100", "2").
		Assert.Equal(Global.Items_getMd5("0", "1"), Global.MaxNumT);
		Assert.Equal(Global.Items_getMd5("0", "1sc"), BattleManager.scoreSig);
		Assert.Equal(1.3f, Global.lockTime);
		// 0.2 s is still inside the 0.5 s startDelay that Build gives the manager; after the next
		// 0.5 s, 0.7 s in total, the battle has started.
		Assert.False(Global.startFlag);
		PlayerLoop.Run(0.5f);
		Assert.True(Global.startFlag);
		PlayerLoop.Run(1.5f);
		Assert.Null(GameObject.Find("Coins"));
		Assert.Equal(Vector3.one, GameObject.Find("gou").transform.localScale);
		Assert.InRange(GameObject.Find("nomoremoves").GetComponent<nomoremoves>().jindutiao.fillAmount, 0.5f, 1f);
		// the loot object ends up at the start point, world x 6.
		Assert.Equal(BattleManager.startpos.transform.position, GameObject.Find("loot").transform.position);
		Host.NoErrors();
	}

	[Fact]
	public void DeckDealsByOddsAndATapSendsTheUnit()
	{
		Battle.Start(2, 2);
		// the army is replaced after Start and before the first frame, so the deal draws only
		// Peasants, plus Card_Invalid for the "None" entry.
		Global.ChoosenArmy = new List<string> { "Peasants", "None" };
		PlayerLoop.Run(1f);
		Assert.All(Battle.Deck.clickItems, s => Assert.True(s.thisChacter == Chacter.Peasants || s.thisChacter == Chacter.Card_Invalid));
		BattleUI_ClickerItem slot = Battle.Deck.clickItems.First(s => s.thisChacter == Chacter.Peasants);
		slot.OnPress(true);
		CharacterBase unit = Object.FindObjectsOfType<CharacterBase>().Single(c => c.thisCharacater == Chacter.Peasants);
		Assert.Equal(Battle.Units.transform, unit.transform.parent);
		// x 6 is the start point, 4 for "left" plus 2 for "startpos".
		Assert.Equal(6f, unit.transform.localPosition.x, 2);
		Assert.InRange(unit.transform.localPosition.y, 15f, 25f);
		Assert.True(slot.isLengque);
		// a second tap while the slot is still cooling (isLengque) must not add a second peasant.
		slot.OnPress(true);
		Assert.Single(Object.FindObjectsOfType<CharacterBase>(), c => c.thisCharacater == Chacter.Peasants);
		PlayerLoop.Run(1.5f);
		Assert.False(slot.isLengque);

		// the S key acts on the second slot, index 1.
		PlayerLoop.PressKey(KeyCode.S);
		PlayerLoop.Run(0.1f);
		Assert.True(Battle.Deck.clickItems[1].isLengque);
		Host.NoErrors();
	}

	[Fact]
	public void DeckLeavesOutAUnitPastItsCapUntilTheNextBattle()
	{
		// level 2 with level 4 unlocked, so Pikemen can be chosen.
		Battle.Start(2, 4);
		Global.ChoosenArmy = new List<string> { "Peasants", "Pikemen" };
		PlayerLoop.Run(1f);
		// Battle.Send makes the units directly, so the deck's cap is reached without any tapping.
		for (int i = 0; i < 14; i++) Battle.Send(Chacter.Pikemen, 10);
		PlayerLoop.Run(0.1f);
		Battle.Deck.getNewItems(true); // the deck's first deal, with 14 Pikemen on the field
		Assert.DoesNotContain(Battle.Deck.clickItems, s => s.thisChacter == Chacter.Pikemen);
		// 500 damage is more than the 400 HP each gate has, so both gates fall.
		foreach (GameObject gate in Battle.Gates) gate.GetComponent<CharacterBase>().beAttack(500f, 0, Chacter.Peasants);

		// a reload of "gameSenseTEST" now rebuilds the scene through Build, which clears and
		// refills the static lists.
		PlayerLoop.SceneBuilders["gameSenseTEST"] = () => Battle.Build();
		Application.LoadLevel("gameSenseTEST");
		// the seed fixes the new deal, so the check below that Pikemen are back is repeatable.
		Random.InitState(1);
		PlayerLoop.Run(0.2f);
		Assert.Contains(Battle.Deck.clickItems, s => s.thisChacter == Chacter.Pikemen);
		Host.NoErrors();
	}

	/// <summary>
	/// unlike Battle.Send, this leaves the unit where it was made, at the start point.
	/// </summary>
	static CharacterBase Send(Chacter ch)
	{
		BattleManager.battlemanager.CreatCharacater(ch);
		CharacterBase[] all = Object.FindObjectsOfType<CharacterBase>();
		return all[all.Length - 1];
	}

	[Fact]
	public void UnitsMeetAndHitOnTheAttackEventUntilOneDies()
	{
		Fight(2);
		PlayerLoop.Run(1f);
		CharacterBase peasant = Send(Chacter.Peasants);
		// an ENA with 12 HP and attack 4, created at the current gate.
		CharacterBase enemy = Battle.Enemy(Chacter.ENA, 12f, 4f);
		Assert.Equal(TeamEnum.C.ToString(), enemy.tag);
		// six seconds give the peasant and the enemy time to walk toward each other along x.
		PlayerLoop.Run(6f);
		Assert.Equal(CStates.Attack, peasant._CharecterStates);
		Assert.Equal(CStates.Attack, enemy._CharecterStates);
		Assert.True(enemy.transform.position.x - peasant.transform.position.x < 4f);
		// at x -30 the second peasant has nothing within its reach of 2.
		CharacterBase behind = Battle.Send(Chacter.Peasants, -30); // a second one of the kind, nothing in its reach
		PlayerLoop.Run(0.1f);
		Assert.NotEqual(peasant.anima.AnimationName, behind.anima.AnimationName);
		float whole = enemy.HPValue;
		// an attack event from a unit with nothing in reach changes no HP.
		behind.anima.state.RaiseEvent(0, "aniAttack");
		Assert.Equal(whole, enemy.HPValue);
		PlayerLoop.Run(0.1f); // its swing's sound is over

		AudioClip[] hit = AudioSourceScript.Audiolib.PeasantsHitSd;
		int hitSounds = PlayerLoop.Played.Count(c => c == hit[0] || c == hit[1]);
		float hp = enemy.HPValue;
		// two hits raised in the same frame take 5 HP each but add only one hit sound.
		peasant.anima.state.RaiseEvent(0, "aniAttack");
		peasant.anima.state.RaiseEvent(0, "aniAttack");
		Assert.Equal(hp - 2 * 5f, enemy.HPValue, 3);
		Assert.Equal(hitSounds + 1, PlayerLoop.Played.Count(c => c == hit[0] || c == hit[1]));

		enemy.anima.state.RaiseEvent(0, "aniAttack");
		// the peasant starts the fight at 50 HP, so one enemy hit leaves 50 minus the enemy's
		// attack.
		Assert.Equal(50f - enemy.AttackValue, peasant.HPValue, 3);

		// the extra argument on this third hit is what kills the enemy.
		peasant.anima.state.RaiseEvent(0, "aniAttack", 1);
		Assert.True(enemy.isdeath);
		Assert.Equal(CStates.Death, enemy._CharecterStates);
		// the kill is worth 100 to both MaxNum and score, and the level 2 signatures are rebuilt
		// from that 100.
		Assert.Equal(100, Global.MaxNum);
		Assert.Equal(100, BattleManager.score);
		Assert.Equal(Global.Items_getMd5("100", "2"), Global.MaxNumT);
		Assert.Equal(Global.Items_getMd5("100", "2sc"), BattleManager.scoreSig);
		// 3.5 s later the dead enemy's object has been destroyed.
		PlayerLoop.Run(3.5f);
		Assert.True(enemy == null);
		Host.NoErrors();
	}

	[Fact]
	public void ArchersAndWizardsStrikeFromAfar()
	{
		Fight(2);
		PlayerLoop.Run(1f);
		CharacterBase enemy = Battle.Enemy(Chacter.ENA, 500f, 1f);
		// the enemy stands at x 14, out of melee reach but within the shooters' reach of 10 set
		// below.
		enemy.transform.localPosition = new Vector3(14, 20, 15);
		foreach (Chacter ch in new[] { Chacter.Archers, Chacter.Wizards })
		{
			CharacterBase shooter = Send(ch);
			shooter.AttackDistance = 10f;
			PlayerLoop.Run(0.1f);
			float hp = enemy.HPValue;
			shooter.anima.state.RaiseEvent(0, "aniAttack");
			// 0.6 s lets the shot reach the enemy before its HP is read.
			PlayerLoop.Run(0.6f);
			// a ranged hit takes the shooter's attack minus the enemy's defense.
			Assert.Equal(hp - (shooter.AttackValue - enemy.defenseValue), enemy.HPValue, 3);
		}
		Host.NoErrors();
	}

	[Fact]
	public void WarlockHealsAWoundedAlly()
	{
		Fight(2);
		// the Warlock's slot string is set before the first frame runs.
		Global.CharactersSlot["Warlock"] = "0,0,0,0,0,0";
		PlayerLoop.Run(1f);
		CharacterBase peasant = Send(Chacter.Peasants);
		peasant.transform.localPosition = new Vector3(12, peasant.transform.localPosition.y, peasant.transform.localPosition.z);
		CharacterBase warlock = Send(Chacter.Warlock);
		warlock.AttackDistance = 10f;
		PlayerLoop.Run(0.1f);
		peasant.beAttack(30f, 0, Chacter.ENA);
		// the peasant has 50 HP, so 30 damage leaves 20; the heal below brings it back to 50.
		Assert.Equal(20f, peasant.HPValue, 3);
		warlock.anima.state.RaiseEvent(0, "aniAttack");
		Assert.Equal(50f, peasant.HPValue, 3);
		Host.NoErrors();
	}

	[Fact]
	public void AVampireTurnsAUnitThatStillCountsOnce()
	{
		Fight(2);
		PlayerLoop.Run(1f);
		// Build makes only ENA and ENB prefabs, so ENH is added here before the enemy is created.
		BattleManager.AllChacters["ENH"] = Battle.Unit(Chacter.ENH, TeamEnum.C);
		CharacterBase pikeman = Battle.Send(Chacter.Pikemen, 20);
		CharacterBase vampire = Battle.Enemy(Chacter.ENH, 500f, 1f);
		vampire.transform.localPosition = new Vector3(21, 20, 15);
		// critical 100 makes the vampire's hit the one that turns the unit.
		vampire.critical = 100f;
		PlayerLoop.Run(0.1f);
		Assert.Equal(1, Global.PikemenCount);
		vampire.anima.state.RaiseEvent(0, "aniAttack");
		PlayerLoop.Run(2.1f);
		Assert.Equal(TeamEnum.C, pikeman.thisTeam);
		// once turned to team C, the pikeman still counts once, not twice.
		Assert.Equal(1, Global.PikemenCount);
		Host.NoErrors();
	}

	[Fact]
	public void WaveMarkersBringEnemiesAtTheGate()
	{
		Fight(2);
		CharacterBase prefab = BattleManager.AllChacters["ENB"].GetComponent<CharacterBase>();
		// changes made to the prefab must show up on the enemy the marker brings.
		prefab.defenseValue = 2f;
		prefab.critical = 30f;
		ChacterInEditor marker = Battle.Marker(0, Chacter.ENB, 0f, 33f);
		// the wave moves from x 200 to x 3, which brings the marker at wave x 0 to world x 3.
		Battle.Waves[0].transform.position = new Vector3(3, 0, 0);
		PlayerLoop.Run(0.6f);
		Assert.DoesNotContain(Object.FindObjectsOfType<CharacterBase>(), c => c.thisCharacater == Chacter.ENB);
		PlayerLoop.Run(1.5f);
		CharacterBase enb = Object.FindObjectsOfType<CharacterBase>().Single(c => c.thisCharacater == Chacter.ENB);
		Assert.True(marker == null);
		Assert.Equal(TeamEnum.C, enb.thisTeam);
		// the enemy appears at gate 0, x 40, not where the marker was.
		Assert.Equal(40f, enb.transform.localPosition.x);
		// the HP comes out a little above the marker's: between 34.65 and 35.64 for 33.
		Assert.InRange(enb.HPValueBase, 33f * 1.05f, 33f * 1.08f);
		Assert.Equal(2f, enb.defenseValue);
		Assert.Equal(30f, enb.critical);
		Host.NoErrors();
	}

	[Fact]
	public void GatesFallOneByOneAndTheLastWinsTheLevel()
	{
		Fight(2);
		PlayerLoop.Run(1f);
		// 500 damage is more than the gate's 400 HP.
		Battle.Gates[0].GetComponent<CharacterBase>().beAttack(500f, 0, Chacter.Peasants);
		Assert.Single(BattleManager.battleNow.Waves);
		Assert.True(Battle.Waves[1].activeSelf);
		Assert.False(Battle.Waves[0].activeSelf);
		// after gate 0 falls the lists shift, so gate 1 becomes entry 0.
		Assert.Same(Battle.Gates[1], BattleManager.battleNow.EgateObj[0]);
		Assert.Null(Object.FindObjectOfType<waveDonetit>());
		Battle.Gates[1].GetComponent<CharacterBase>().beAttack(500f, 0, Chacter.Peasants);
		Assert.NotNull(Object.FindObjectOfType<waveDonetit>());
		Assert.Equal("winTit", Object.FindObjectOfType<waveDonetit>().titSprite.spriteName);
		Assert.True(Global.isGameOver);
		Host.NoErrors();
	}

	[Fact]
	public void CampFallingLosesAndTheKingRunsOnTheFirstHit()
	{
		Fight(2);
		PlayerLoop.Run(1f);
		CharacterBase camp = BattleManager.battleNow.Camp.GetComponent<CharacterBase>();
		// the camp has 450 HP; 100 and then 400 add up to 500, which is more than that.
		Assert.Equal(450f, camp.HPValue);
		camp.beAttack(100f, 0, Chacter.ENA);
		// the first hit already clears hasKing and shows the king.
		Assert.False(car.hasKing);
		Assert.True(camp.GetComponent<car>().king.gameObject.activeSelf);
		camp.beAttack(400f, 0, Chacter.ENA);
		waveDonetit result = Object.FindObjectOfType<waveDonetit>();
		Assert.NotEqual("winTit", result.titSprite.spriteName);
		Assert.True(Global.isGameOver);
		Host.NoErrors();
	}

	[Fact]
	public void ClockRunsOutAndTheDeckCloses()
	{
		Fight(2);
		PlayerLoop.Run(5f);
		// after five seconds the clock has counted between 3 and 5 of them, because the start
		// delay comes first.
		Assert.InRange(Global.timeKeeper, 3f, 5f);
		Assert.Equal((Global.TimeGiven - Global.timeKeeper).ToString(), Battle.Hud.timeLabel.text);
		Assert.True(BattleUI_Items.isdoorOpen);
		// setting the clock to the full time ends it within the next second of frames.
		Global.timeKeeper = Global.TimeGiven;
		PlayerLoop.Run(1f);
		Assert.False(BattleUI_Items.isdoorOpen);
		Assert.False(Global.canMove);
		Assert.Equal("0", Battle.Hud.timeLabel.text);

		// one call adds 10 to the score.
		BattleManager.increaseGlod();
		Assert.Equal(10, BattleManager.score);
		Global.increaseMaxnum(350);
		PlayerLoop.Run(1f);
		Assert.Equal("350", Battle.Hud.scoreTxt.text);
		// the score signature follows score (10) and the level, not the 350 given to MaxNum.
		Assert.Equal(Global.Items_getMd5("10", "2sc"), BattleManager.scoreSig);
		Host.NoErrors();
	}
}
