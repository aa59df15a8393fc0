using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on: the save's error path, the tamper checks, the stat tables, unlock levels, deck weights.
public class RulesTests
{
	[Fact]
	public void ASaveThatCannotBeReadStartsAFreshOne()
	{
		Host.Fresh();
		Host.Boot().Dispose();
		// Saves LevelNow 12 and then deletes the CharactersSlot key from the save file on disk.
		// Restart keeps the same save folder, so the next boot meets the damaged file and replaces
		// it with a new save: level 1 and a zeroed peasant slot.
		ES2.Save(12, Host.Save("LevelNow"));
		string file = Path.Combine(Application.persistentDataPath, "Global.png");
		JObject save = JObject.Parse(File.ReadAllText(file));
		save.Remove("CharactersSlot");
		File.WriteAllText(file, save.ToString());
		Host.Restart();
		Host.Boot().Dispose();
		Assert.Equal(1, ES2.Load<int>(Host.Save("LevelNow")));
		Assert.Equal("0,0,0,0,0,0", Host.Slot(Chacter.Peasants));
	}

	[Fact]
	public void TamperedPointsAndScoreAreRefused()
	{
		Host.Fresh();
		Host.Boot().Dispose();
		Global.LevelNow = 2;
		BattleManager.initBattle();
		// Right after initBattle at stage 2, a MaxNum of 5000 is not accepted as earned, so adding
		// 100 leaves it at 5000. A score of 7000 gets the same treatment below.
		Global.MaxNum = 5000;
		Global.increaseMaxnum(100);
		Assert.Equal(5000, Global.MaxNum);
		BattleManager.score = 7000;
		BattleManager.increaseGlod();
		BattleManager.addEmenyMaxnum(Chacter.ENA, false);
		Assert.Equal(7000, BattleManager.score);

		// After a new initBattle, these three kills bring both MaxNum and score to 200.
		BattleManager.initBattle();
		BattleManager.addEmenyMaxnum(Chacter.Peasants, false);
		BattleManager.addEmenyMaxnum(Chacter.ENA, false);
		BattleManager.addEmenyMaxnum(Chacter.ENB1, false);
		Assert.Equal(200, Global.MaxNum);
		Assert.Equal(200, BattleManager.score);
	}

	[Fact]
	public void StatTablesClampTheLevelAndKnowOnlyTheirKinds()
	{
		Host.Fresh();
		Host.Boot().Dispose();
		// A level below 0 reads as level 0. A level past the table reads as its last row, where z
		// holds the table's level count.
		Assert.Equal(DefenseValues.getData(Chacter.Swordsmen, 0), DefenseValues.getData(Chacter.Swordsmen, -1));
		Vector3 top = CRIValues.getData(Chacter.Archers, 99);
		Assert.Equal(top, CRIValues.getData(Chacter.Archers, (int)top.z - 1));
		// Kinds that a table does not hold give Vector3.zero.
		Assert.Equal(Vector3.zero, DefenseValues.getData(Chacter.Card_Boom, 0));
		Assert.Equal(Vector3.zero, gailvValues.getData(Chacter.ENA, 0));
		Assert.True(gailvValues.getData(Chacter.Card_Frozen, 0).x > 0);

		// The sixth field of the slot string is the level used to read the odds, so 2 gives level
		// 2's value.
		Global.CharactersSlot["Pikemen"] = "0,0,0,0,0,2";
		Assert.Equal(gailvValues.getData(Chacter.Pikemen, 2).x, new CharacterItem(Chacter.Pikemen).Gailv);
		Assert.Equal(0f, new CharacterItem(Chacter.None).Gailv);
	}

	[Fact]
	public void UnitsUnlockAtTheirStage()
	{
		Host.Fresh();
		Host.Boot().Dispose();
		Global.LevelUnlock = 12;
		// -1 means the unit is already open at LevelUnlock 12. Any other value is the stage where
		// it opens.
		Assert.Equal(-1, Global.checkUnlock(Chacter.Archers));
		Assert.Equal(-1, Global.checkUnlock(Chacter.EagleWarrior));
		Assert.Equal(13, Global.checkUnlock(Chacter.Warlock));
		Assert.Equal(41, Global.checkUnlock(Chacter.RoyalKnights));
	}
}
