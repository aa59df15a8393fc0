/*
 * Keeps the defence table and the one clamped row lookup that CRIValues and gailvValues also call
 * with their own tables. The generic getData returns a unit's row for a level as a Vector3, or all
 * zeros for a unit the table lacks. Defence rises by 1 per level, and the units come in pairs with
 * the same rows, starting from 0 for Peasants and Swordsmen up to 5 for Wizards and RoyalKnights.
 * init must run before any lookup, because the tables start empty.
 */
using System.Collections.Generic;
using UnityEngine;

// defence of the army units by level: x the value, y the upgrade cost, z the number of levels
public class DefenseValues : MonoBehaviour
{
	public static Dictionary<Chacter, List<Vector2>> values = new Dictionary<Chacter, List<Vector2>>();

	public static void init()
	{
		values.Clear();
		values[Chacter.Peasants] = new List<Vector2> { new Vector2(0, 300), new Vector2(1, 900), new Vector2(2, 2400), new Vector2(3, 999999) };
		values[Chacter.Swordsmen] = new List<Vector2> { new Vector2(0, 300), new Vector2(1, 900), new Vector2(2, 2400), new Vector2(3, 999999) };
		values[Chacter.Pikemen] = new List<Vector2> { new Vector2(1, 300), new Vector2(2, 900), new Vector2(3, 2400), new Vector2(4, 999999) };
		values[Chacter.Archers] = new List<Vector2> { new Vector2(1, 300), new Vector2(2, 900), new Vector2(3, 2400), new Vector2(4, 999999) };
		values[Chacter.SergeantSwordsmen] = new List<Vector2> { new Vector2(2, 300), new Vector2(3, 900), new Vector2(4, 2400), new Vector2(5, 999999) };
		values[Chacter.EagleWarrior] = new List<Vector2> { new Vector2(2, 300), new Vector2(3, 900), new Vector2(4, 2400), new Vector2(5, 999999) };
		values[Chacter.Warlock] = new List<Vector2> { new Vector2(3, 300), new Vector2(4, 900), new Vector2(5, 2400), new Vector2(6, 999999) };
		values[Chacter.ArmouredSwordsmen] = new List<Vector2> { new Vector2(3, 300), new Vector2(4, 900), new Vector2(5, 2400), new Vector2(6, 999999) };
		values[Chacter.FeudalKnights] = new List<Vector2> { new Vector2(4, 300), new Vector2(5, 900), new Vector2(6, 2400), new Vector2(7, 999999) };
		values[Chacter.RoyalGuards] = new List<Vector2> { new Vector2(4, 300), new Vector2(5, 900), new Vector2(6, 2400), new Vector2(7, 999999) };
		values[Chacter.Wizards] = new List<Vector2> { new Vector2(5, 300), new Vector2(6, 900), new Vector2(7, 2400), new Vector2(8, 999999) };
		values[Chacter.RoyalKnights] = new List<Vector2> { new Vector2(5, 300), new Vector2(6, 900), new Vector2(7, 2400), new Vector2(8, 999999) };
	}

	public static Vector3 getData(Chacter chac, int Lv)
	{
		return getData(values, chac, Lv);
	}

	// a table's row at that level (clamped): x the value, y the upgrade cost, z the number of levels
	public static Vector3 getData(Dictionary<Chacter, List<Vector2>> table, Chacter chac, int Lv)
	{
		// The zero vector is what a missing unit returns: value 0, cost 0 and 0 rows.
		Vector3 temp = Vector3.zero;
		List<Vector2> list;
		if (!table.TryGetValue(chac, out list))
			return temp;
		// Levels past the end read the last row: with 4 rows, Lv 6 becomes 3, so Pikemen give (4,
		// 999999, 4).
		if (Lv > list.Count - 1)
			Lv = list.Count - 1;
		// Negative levels read the first row, so Lv -1 for RoyalKnights gives (5, 300, 4).
		if (Lv < 0)
		{
			Lv = 0;
		}
		temp = list[Lv];
		// The Vector2 row widens to a Vector3 with z 0, so z is filled here, which lets callers
		// know the top level without touching the table.
		temp.z = list.Count;
		return temp;
	}
}
