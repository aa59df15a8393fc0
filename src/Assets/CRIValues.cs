/*
 * Holds a static table of per-level rows for the twelve army units and reads it through the
 * clamped lookup in DefenseValues. init must run before getData, because values starts empty and a
 * unit missing from it reads as all zeros. Calling init again clears the table and rebuilds the
 * same rows. Every unit here has the same four rows, with the value rising by 3 per level.
 */
using System.Collections.Generic;
using UnityEngine;

// critical-hit chance (%) of the army units by level: x the value, y the upgrade cost, z the number of levels
public class CRIValues : MonoBehaviour
{
	/// <summary>
	/// Shared static state: every caller sees the table that init last built.
	/// </summary>
	public static Dictionary<Chacter, List<Vector2>> values = new Dictionary<Chacter, List<Vector2>>();

	public static void init()
	{
		values.Clear();
		// The twelve rows below are identical, so changing one unit's numbers means editing only
		// its own line.
		values[Chacter.Peasants] = new List<Vector2> { new Vector2(5, 300), new Vector2(8, 900), new Vector2(11, 2400), new Vector2(14, 999999) };
		values[Chacter.Swordsmen] = new List<Vector2> { new Vector2(5, 300), new Vector2(8, 900), new Vector2(11, 2400), new Vector2(14, 999999) };
		values[Chacter.Pikemen] = new List<Vector2> { new Vector2(5, 300), new Vector2(8, 900), new Vector2(11, 2400), new Vector2(14, 999999) };
		values[Chacter.Archers] = new List<Vector2> { new Vector2(5, 300), new Vector2(8, 900), new Vector2(11, 2400), new Vector2(14, 999999) };
		values[Chacter.SergeantSwordsmen] = new List<Vector2> { new Vector2(5, 300), new Vector2(8, 900), new Vector2(11, 2400), new Vector2(14, 999999) };
		values[Chacter.EagleWarrior] = new List<Vector2> { new Vector2(5, 300), new Vector2(8, 900), new Vector2(11, 2400), new Vector2(14, 999999) };
		values[Chacter.Warlock] = new List<Vector2> { new Vector2(5, 300), new Vector2(8, 900), new Vector2(11, 2400), new Vector2(14, 999999) };
		values[Chacter.ArmouredSwordsmen] = new List<Vector2> { new Vector2(5, 300), new Vector2(8, 900), new Vector2(11, 2400), new Vector2(14, 999999) };
		values[Chacter.FeudalKnights] = new List<Vector2> { new Vector2(5, 300), new Vector2(8, 900), new Vector2(11, 2400), new Vector2(14, 999999) };
		values[Chacter.RoyalGuards] = new List<Vector2> { new Vector2(5, 300), new Vector2(8, 900), new Vector2(11, 2400), new Vector2(14, 999999) };
		values[Chacter.Wizards] = new List<Vector2> { new Vector2(5, 300), new Vector2(8, 900), new Vector2(11, 2400), new Vector2(14, 999999) };
		values[Chacter.RoyalKnights] = new List<Vector2> { new Vector2(5, 300), new Vector2(8, 900), new Vector2(11, 2400), new Vector2(14, 999999) };
	}

	public static Vector3 getData(Chacter chac, int Lv)
	{
		// Example: getData(Chacter.Archers, 1) gives (8, 900, 4); Lv 9 is clamped to 3 and gives
		// (14, 999999, 4); a card such as Card_Boom, which is absent here, gives (0, 0, 0).
		return DefenseValues.getData(values, chac, Lv);
	}
}
