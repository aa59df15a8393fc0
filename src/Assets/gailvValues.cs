/*
 * Holds the per-level spawn weight table for the twelve army units and nine cards and reads it
 * through DefenseValues' clamped lookup. CharacterItem's constructor takes the level from the
 * sixth comma field of the unit's Global.CharactersSlot entry, or 0 when the unit has none, and
 * keeps getData(unit, level).x as its Gailv. init must run first, and a Chacter missing from the
 * table gives weight 0.
 */
using System.Collections.Generic;
using UnityEngine;

// spawn odds (%) of the army units and cards by level: x the value, y the upgrade cost, z the number of levels
public class gailvValues : MonoBehaviour
{
	/// <summary>
	/// Shared static state that stays empty until init runs, so a CharacterItem built earlier gets
	/// weight 0.
	/// </summary>
	public static Dictionary<Chacter, List<Vector2>> values = new Dictionary<Chacter, List<Vector2>>();

	public static void init()
	{
		values.Clear();
		// Every unit's and card's weight grows by 2 per level, while the costs 300, 900, 2400 and
		// 999999 are the same for all 21 entries.
		values[Chacter.Peasants] = new List<Vector2> { new Vector2(35, 300), new Vector2(37, 900), new Vector2(39, 2400), new Vector2(41, 999999) };
		values[Chacter.Swordsmen] = new List<Vector2> { new Vector2(30, 300), new Vector2(32, 900), new Vector2(34, 2400), new Vector2(36, 999999) };
		values[Chacter.Pikemen] = new List<Vector2> { new Vector2(25, 300), new Vector2(27, 900), new Vector2(29, 2400), new Vector2(31, 999999) };
		values[Chacter.Archers] = new List<Vector2> { new Vector2(25, 300), new Vector2(27, 900), new Vector2(29, 2400), new Vector2(31, 999999) };
		values[Chacter.SergeantSwordsmen] = new List<Vector2> { new Vector2(20, 300), new Vector2(22, 900), new Vector2(24, 2400), new Vector2(26, 999999) };
		values[Chacter.EagleWarrior] = new List<Vector2> { new Vector2(15, 300), new Vector2(17, 900), new Vector2(19, 2400), new Vector2(21, 999999) };
		values[Chacter.Warlock] = new List<Vector2> { new Vector2(15, 300), new Vector2(17, 900), new Vector2(19, 2400), new Vector2(21, 999999) };
		values[Chacter.ArmouredSwordsmen] = new List<Vector2> { new Vector2(15, 300), new Vector2(17, 900), new Vector2(19, 2400), new Vector2(21, 999999) };
		values[Chacter.FeudalKnights] = new List<Vector2> { new Vector2(12, 300), new Vector2(14, 900), new Vector2(16, 2400), new Vector2(18, 999999) };
		values[Chacter.RoyalGuards] = new List<Vector2> { new Vector2(12, 300), new Vector2(14, 900), new Vector2(16, 2400), new Vector2(18, 999999) };
		values[Chacter.Wizards] = new List<Vector2> { new Vector2(10, 300), new Vector2(12, 900), new Vector2(14, 2400), new Vector2(16, 999999) };
		values[Chacter.RoyalKnights] = new List<Vector2> { new Vector2(10, 300), new Vector2(12, 900), new Vector2(14, 2400), new Vector2(16, 999999) };
		// The card rows start at or below the weakest units' first-level weights, from 10 down to
		// 5 for Card_Armageddon.
		values[Chacter.Card_Supply] = new List<Vector2> { new Vector2(10, 300), new Vector2(12, 900), new Vector2(14, 2400), new Vector2(16, 999999) };
		values[Chacter.Card_Boom] = new List<Vector2> { new Vector2(10, 300), new Vector2(12, 900), new Vector2(14, 2400), new Vector2(16, 999999) };
		values[Chacter.Card_Invalid] = new List<Vector2> { new Vector2(10, 300), new Vector2(12, 900), new Vector2(14, 2400), new Vector2(16, 999999) };
		values[Chacter.Card_Hourglass] = new List<Vector2> { new Vector2(8, 300), new Vector2(10, 900), new Vector2(12, 2400), new Vector2(14, 999999) };
		values[Chacter.Card_Glod] = new List<Vector2> { new Vector2(8, 300), new Vector2(10, 900), new Vector2(12, 2400), new Vector2(14, 999999) };
		values[Chacter.Card_Trick] = new List<Vector2> { new Vector2(8, 300), new Vector2(10, 900), new Vector2(12, 2400), new Vector2(14, 999999) };
		values[Chacter.Card_Backup] = new List<Vector2> { new Vector2(8, 300), new Vector2(10, 900), new Vector2(12, 2400), new Vector2(14, 999999) };
		values[Chacter.Card_Frozen] = new List<Vector2> { new Vector2(8, 300), new Vector2(10, 900), new Vector2(12, 2400), new Vector2(14, 999999) };
		values[Chacter.Card_Armageddon] = new List<Vector2> { new Vector2(5, 300), new Vector2(7, 900), new Vector2(9, 2400), new Vector2(11, 999999) };
	}

	public static Vector3 getData(Chacter chac, int Lv)
	{
		// Example: a Swordsmen slot whose sixth field is "2" gives getData(Swordsmen, 2) = (34,
		// 2400, 4), so Gailv is 34; a level of 5 is clamped to 3 and gives 36.
		return DefenseValues.getData(values, chac, Lv);
	}
}
