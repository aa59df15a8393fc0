/*
 * Holds lookup tables of two-number rows, one table per kind, and returns one row at a time by
 * kind and level. init fills every static list with fixed rows: most get ten rows, Camp gets seven
 * and each EN list gets two. getData then picks the list that matches a Chacter value and clamps
 * the level into that list's index range. It returns the row widened to a Vector3 whose z carries
 * the row count. The lists are shared static state, so init must run once before any getData call,
 * and code that edits a list changes what every later lookup returns.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour but declares only static members, so the tables exist once per
/// process and no instance or scene object is needed to read them.
/// </summary>
public class HPValues : MonoBehaviour
{
	/// <summary>
	/// Appends rows rather than replacing them, so it must run exactly once. A second call doubles
	/// every list: early levels return the same rows, but z doubles and levels past the first block
	/// reach the repeated rows (Peasants level 12 would return the copy of row 2). The row index in
	/// each list is the level that getData looks up, so rows must stay in level order.
	/// </summary>
	public static void init()
	{
		// Peasants rows for levels 0 to 9. In this table and the others, x and y both rise from
		// row to row, starting here at (50, 50) for level 0.
		HPValues.Peasants.Add(new Vector2(50f, 50f));
		HPValues.Peasants.Add(new Vector2(105f, 200f));
		HPValues.Peasants.Add(new Vector2(150f, 500f));
		HPValues.Peasants.Add(new Vector2(220f, 950f));
		HPValues.Peasants.Add(new Vector2(280f, 1550f));
		HPValues.Peasants.Add(new Vector2(360f, 2350f));
		HPValues.Peasants.Add(new Vector2(450f, 3300f));
		HPValues.Peasants.Add(new Vector2(550f, 4400f));
		HPValues.Peasants.Add(new Vector2(660f, 5650f));
		// Every level above 9 lands on this last row after clamping, so getData(Chacter.Peasants,
		// 15) returns (780, 9999999, 10).
		HPValues.Peasants.Add(new Vector2(780f, 9999999f));
		// Swordsmen also has ten rows, so getData reports z as 10 for this kind.
		HPValues.Swordsmen.Add(new Vector2(200f, 200f));
		HPValues.Swordsmen.Add(new Vector2(290f, 580f));
		HPValues.Swordsmen.Add(new Vector2(400f, 1395f));
		HPValues.Swordsmen.Add(new Vector2(530f, 2615f));
		HPValues.Swordsmen.Add(new Vector2(680f, 4262f));
		HPValues.Swordsmen.Add(new Vector2(850f, 6201f));
		HPValues.Swordsmen.Add(new Vector2(1040f, 8589f));
		HPValues.Swordsmen.Add(new Vector2(1250f, 11480f));
		HPValues.Swordsmen.Add(new Vector2(1480f, 14690f));
		// The literal 99999999f cannot be held exactly in a float and is stored as 100000000. The
		// 999999999f literals in Pikemen and SergeantSwordsmen become 1000000000, while 9999999f
		// fits exactly.
		HPValues.Swordsmen.Add(new Vector2(1700f, 99999999f));
		// Pikemen has ten rows, so getData(Chacter.Pikemen, 2) returns (75, 206, 10).
		HPValues.Pikemen.Add(new Vector2(30f, 50f));
		HPValues.Pikemen.Add(new Vector2(50f, 100f));
		HPValues.Pikemen.Add(new Vector2(75f, 206f));
		HPValues.Pikemen.Add(new Vector2(105f, 458f));
		HPValues.Pikemen.Add(new Vector2(145f, 720f));
		HPValues.Pikemen.Add(new Vector2(195f, 1006f));
		HPValues.Pikemen.Add(new Vector2(255f, 1450f));
		HPValues.Pikemen.Add(new Vector2(320f, 2020f));
		HPValues.Pikemen.Add(new Vector2(380f, 3130f));
		HPValues.Pikemen.Add(new Vector2(478f, 999999999f));
		HPValues.Archers.Add(new Vector2(31f, 80f));
		HPValues.Archers.Add(new Vector2(41f, 130f));
		HPValues.Archers.Add(new Vector2(60f, 150f));
		HPValues.Archers.Add(new Vector2(90f, 490f));
		HPValues.Archers.Add(new Vector2(130f, 730f));
		HPValues.Archers.Add(new Vector2(170f, 1090f));
		HPValues.Archers.Add(new Vector2(220f, 1500f));
		HPValues.Archers.Add(new Vector2(280f, 2150f));
		HPValues.Archers.Add(new Vector2(340f, 3220f));
		HPValues.Archers.Add(new Vector2(410f, 99999999f));
		HPValues.SergeantSwordsmen.Add(new Vector2(250f, 800f));
		HPValues.SergeantSwordsmen.Add(new Vector2(400f, 1606f));
		HPValues.SergeantSwordsmen.Add(new Vector2(580f, 3220f));
		HPValues.SergeantSwordsmen.Add(new Vector2(760f, 5651f));
		HPValues.SergeantSwordsmen.Add(new Vector2(960f, 8860f));
		HPValues.SergeantSwordsmen.Add(new Vector2(1160f, 12800f));
		HPValues.SergeantSwordsmen.Add(new Vector2(1380f, 17600f));
		HPValues.SergeantSwordsmen.Add(new Vector2(1600f, 23200f));
		HPValues.SergeantSwordsmen.Add(new Vector2(1880f, 30000f));
		HPValues.SergeantSwordsmen.Add(new Vector2(2200f, 999999999f));
		HPValues.EagleWarrior.Add(new Vector2(80f, 500f));
		HPValues.EagleWarrior.Add(new Vector2(110f, 750f));
		HPValues.EagleWarrior.Add(new Vector2(150f, 1200f));
		HPValues.EagleWarrior.Add(new Vector2(205f, 1900f));
		HPValues.EagleWarrior.Add(new Vector2(255f, 3100f));
		HPValues.EagleWarrior.Add(new Vector2(330f, 4900f));
		HPValues.EagleWarrior.Add(new Vector2(425f, 7840f));
		HPValues.EagleWarrior.Add(new Vector2(503f, 9800f));
		HPValues.EagleWarrior.Add(new Vector2(608f, 13500f));
		HPValues.EagleWarrior.Add(new Vector2(720f, 99999999f));
		HPValues.Warlock.Add(new Vector2(200f, 1200f));
		HPValues.Warlock.Add(new Vector2(255f, 2010f));
		HPValues.Warlock.Add(new Vector2(296f, 2835f));
		HPValues.Warlock.Add(new Vector2(382f, 3592f));
		HPValues.Warlock.Add(new Vector2(472f, 4516f));
		HPValues.Warlock.Add(new Vector2(570f, 5308f));
		HPValues.Warlock.Add(new Vector2(680f, 6106f));
		HPValues.Warlock.Add(new Vector2(770f, 6998f));
		HPValues.Warlock.Add(new Vector2(820f, 8000f));
		HPValues.Warlock.Add(new Vector2(910f, 9999999f));
		HPValues.ArmouredSwordsmen.Add(new Vector2(500f, 1600f));
		HPValues.ArmouredSwordsmen.Add(new Vector2(750f, 2820f));
		HPValues.ArmouredSwordsmen.Add(new Vector2(1030f, 5230f));
		HPValues.ArmouredSwordsmen.Add(new Vector2(1320f, 8860f));
		HPValues.ArmouredSwordsmen.Add(new Vector2(1630f, 13660f));
		HPValues.ArmouredSwordsmen.Add(new Vector2(1960f, 19580f));
		HPValues.ArmouredSwordsmen.Add(new Vector2(2310f, 25800f));
		HPValues.ArmouredSwordsmen.Add(new Vector2(2610f, 32200f));
		HPValues.ArmouredSwordsmen.Add(new Vector2(3040f, 39000f));
		HPValues.ArmouredSwordsmen.Add(new Vector2(3500f, 99999999f));
		HPValues.FeudalKnights.Add(new Vector2(350f, 1520f));
		HPValues.FeudalKnights.Add(new Vector2(398f, 2512f));
		HPValues.FeudalKnights.Add(new Vector2(460f, 4085f));
		HPValues.FeudalKnights.Add(new Vector2(540f, 6510f));
		HPValues.FeudalKnights.Add(new Vector2(645f, 9065f));
		HPValues.FeudalKnights.Add(new Vector2(788f, 12800f));
		HPValues.FeudalKnights.Add(new Vector2(910f, 16660f));
		HPValues.FeudalKnights.Add(new Vector2(1055f, 21063f));
		HPValues.FeudalKnights.Add(new Vector2(1200f, 28500f));
		HPValues.FeudalKnights.Add(new Vector2(1500f, 9999999f));
		// RoyalGuards has the largest x values of any table, reaching 19005 in its last row.
		HPValues.RoyalGuards.Add(new Vector2(2100f, 4800f));
		HPValues.RoyalGuards.Add(new Vector2(2760f, 6880f));
		HPValues.RoyalGuards.Add(new Vector2(3680f, 9020f));
		HPValues.RoyalGuards.Add(new Vector2(4990f, 13116f));
		HPValues.RoyalGuards.Add(new Vector2(6860f, 16025f));
		HPValues.RoyalGuards.Add(new Vector2(9006f, 21120f));
		HPValues.RoyalGuards.Add(new Vector2(11670f, 27250f));
		HPValues.RoyalGuards.Add(new Vector2(14030f, 34100f));
		HPValues.RoyalGuards.Add(new Vector2(16999f, 42000f));
		HPValues.RoyalGuards.Add(new Vector2(19005f, 99999999f));
		// Wizards steps y by a fixed 800, from 1000 up to 7400, before the last row.
		HPValues.Wizards.Add(new Vector2(200f, 1000f));
		HPValues.Wizards.Add(new Vector2(230f, 1800f));
		HPValues.Wizards.Add(new Vector2(253f, 2600f));
		HPValues.Wizards.Add(new Vector2(299f, 3400f));
		HPValues.Wizards.Add(new Vector2(329f, 4200f));
		HPValues.Wizards.Add(new Vector2(362f, 5000f));
		HPValues.Wizards.Add(new Vector2(390f, 5800f));
		HPValues.Wizards.Add(new Vector2(430f, 6600f));
		HPValues.Wizards.Add(new Vector2(485f, 7400f));
		HPValues.Wizards.Add(new Vector2(539f, 99999999f));
		HPValues.RoyalKnights.Add(new Vector2(1062f, 3890f));
		HPValues.RoyalKnights.Add(new Vector2(1220f, 5980f));
		HPValues.RoyalKnights.Add(new Vector2(1366f, 8180f));
		HPValues.RoyalKnights.Add(new Vector2(1589f, 11360f));
		HPValues.RoyalKnights.Add(new Vector2(1803f, 13990f));
		HPValues.RoyalKnights.Add(new Vector2(2082f, 17900f));
		HPValues.RoyalKnights.Add(new Vector2(2303f, 25100f));
		HPValues.RoyalKnights.Add(new Vector2(2598f, 29500f));
		HPValues.RoyalKnights.Add(new Vector2(3067f, 35680f));
		HPValues.RoyalKnights.Add(new Vector2(3598f, 99999999f));
		// Camp has seven rows, not ten, so getData reports z as 7 and clamps any level above 6
		// down to 6. Changing the row count here changes both of those.
		HPValues.Camp.Add(new Vector2(450f, 1000f));
		HPValues.Camp.Add(new Vector2(1000f, 5000f));
		HPValues.Camp.Add(new Vector2(2000f, 10000f));
		HPValues.Camp.Add(new Vector2(5000f, 15000f));
		HPValues.Camp.Add(new Vector2(10000f, 30000f));
		HPValues.Camp.Add(new Vector2(15000f, 60000f));
		HPValues.Camp.Add(new Vector2(20000f, 99999999f));
		// Each EN list gets two rows, so every level from 1 up resolves to the second row and z is
		// 2. In all EN lists but ENB1, both rows have y = 100 and differ only in x (100, then
		// 120).
		HPValues.ENA.Add(new Vector2(100f, 100f));
		HPValues.ENA.Add(new Vector2(120f, 100f));
		HPValues.ENA1.Add(new Vector2(100f, 100f));
		HPValues.ENA1.Add(new Vector2(120f, 100f));
		HPValues.ENB.Add(new Vector2(100f, 100f));
		HPValues.ENB.Add(new Vector2(120f, 100f));
		HPValues.ENB1.Add(new Vector2(100f, 100f));
		// This is the only EN row with y = 200, so getData(Chacter.ENB1, 5) clamps the level to 1
		// and returns (120, 200, 2).
		HPValues.ENB1.Add(new Vector2(120f, 200f));
		HPValues.ENC.Add(new Vector2(100f, 100f));
		HPValues.ENC.Add(new Vector2(120f, 100f));
		HPValues.ENC1.Add(new Vector2(100f, 100f));
		HPValues.ENC1.Add(new Vector2(120f, 100f));
		HPValues.END.Add(new Vector2(100f, 100f));
		HPValues.END.Add(new Vector2(120f, 100f));
		HPValues.ENE.Add(new Vector2(100f, 100f));
		HPValues.ENE.Add(new Vector2(120f, 100f));
		HPValues.ENF.Add(new Vector2(100f, 100f));
		HPValues.ENF.Add(new Vector2(120f, 100f));
		HPValues.ENG.Add(new Vector2(100f, 100f));
		HPValues.ENG.Add(new Vector2(120f, 100f));
		HPValues.ENH.Add(new Vector2(100f, 100f));
		HPValues.ENH.Add(new Vector2(120f, 100f));
		HPValues.ENI.Add(new Vector2(100f, 100f));
		HPValues.ENI.Add(new Vector2(120f, 100f));
		HPValues.ENJ.Add(new Vector2(100f, 100f));
		HPValues.ENJ.Add(new Vector2(120f, 100f));
		HPValues.ENK.Add(new Vector2(100f, 100f));
		HPValues.ENK.Add(new Vector2(120f, 100f));
		HPValues.ENL.Add(new Vector2(100f, 100f));
		// A Chacter case in getData needs its list filled here as well; otherwise its lookup
		// indexes an empty list.
		HPValues.ENL.Add(new Vector2(120f, 100f));
	}

	/// <summary>
	/// Clamps Lv to [0, Count - 1] of the matching list, copies that row into x and y, and sets z
	/// to the list's row count. For example, getData(Chacter.Swordsmen, 3) returns (530, 2615, 10)
	/// and getData(Chacter.Camp, -2) returns (450, 1000, 7). Lv is passed by value, so the clamping
	/// never changes the caller's variable.
	/// </summary>
	public static Vector3 getData(Chacter chac, int Lv)
	{
		// Stays (0, 0, 0) when chac matches none of the cases below, so such a value yields zeros
		// rather than an exception. After init, z is 0 only in that situation, because every
		// filled list has at least two rows.
		Vector3 result = Vector3.zero;
		switch (chac)
		{
		// Every case repeats the same three steps against its own list. The upper clamp runs
		// first, so on an empty list it sets Lv to -1. The lower clamp then raises Lv to 0, and
		// the indexer throws ArgumentOutOfRangeException, which is what happens if init has not
		// run.
		case Chacter.Peasants:
			if (Lv > HPValues.Peasants.Count - 1)
			{
				Lv = HPValues.Peasants.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			// Assigning a Vector2 to a Vector3 uses Unity's implicit conversion, which sets z to 0
			// until the next line overwrites it.
			result = HPValues.Peasants[Lv];
			// The list length is stored as a float, so the highest usable level is z - 1.
			result.z = HPValues.Peasants.Count;
			break;
		// Works the same way: for Swordsmen, Lv = 20 clamps to 9 and returns (1700, 100000000,
		// 10).
		case Chacter.Swordsmen:
			if (Lv > HPValues.Swordsmen.Count - 1)
			{
				Lv = HPValues.Swordsmen.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.Swordsmen[Lv];
			result.z = HPValues.Swordsmen.Count;
			break;
		case Chacter.Pikemen:
			if (Lv > HPValues.Pikemen.Count - 1)
			{
				Lv = HPValues.Pikemen.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.Pikemen[Lv];
			result.z = HPValues.Pikemen.Count;
			break;
		case Chacter.SergeantSwordsmen:
			if (Lv > HPValues.SergeantSwordsmen.Count - 1)
			{
				Lv = HPValues.SergeantSwordsmen.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.SergeantSwordsmen[Lv];
			result.z = HPValues.SergeantSwordsmen.Count;
			break;
		case Chacter.Archers:
			if (Lv > HPValues.Archers.Count - 1)
			{
				Lv = HPValues.Archers.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.Archers[Lv];
			result.z = HPValues.Archers.Count;
			break;
		case Chacter.EagleWarrior:
			if (Lv > HPValues.EagleWarrior.Count - 1)
			{
				Lv = HPValues.EagleWarrior.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.EagleWarrior[Lv];
			result.z = HPValues.EagleWarrior.Count;
			break;
		case Chacter.ArmouredSwordsmen:
			if (Lv > HPValues.ArmouredSwordsmen.Count - 1)
			{
				Lv = HPValues.ArmouredSwordsmen.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ArmouredSwordsmen[Lv];
			result.z = HPValues.ArmouredSwordsmen.Count;
			break;
		case Chacter.Warlock:
			if (Lv > HPValues.Warlock.Count - 1)
			{
				Lv = HPValues.Warlock.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.Warlock[Lv];
			result.z = HPValues.Warlock.Count;
			break;
		case Chacter.FeudalKnights:
			if (Lv > HPValues.FeudalKnights.Count - 1)
			{
				Lv = HPValues.FeudalKnights.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.FeudalKnights[Lv];
			result.z = HPValues.FeudalKnights.Count;
			break;
		case Chacter.RoyalKnights:
			if (Lv > HPValues.RoyalKnights.Count - 1)
			{
				Lv = HPValues.RoyalKnights.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.RoyalKnights[Lv];
			result.z = HPValues.RoyalKnights.Count;
			break;
		case Chacter.Wizards:
			if (Lv > HPValues.Wizards.Count - 1)
			{
				Lv = HPValues.Wizards.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.Wizards[Lv];
			result.z = HPValues.Wizards.Count;
			break;
		case Chacter.RoyalGuards:
			if (Lv > HPValues.RoyalGuards.Count - 1)
			{
				Lv = HPValues.RoyalGuards.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.RoyalGuards[Lv];
			result.z = HPValues.RoyalGuards.Count;
			break;
		// Clamps to 6 rather than 9 because the Camp list has seven rows.
		case Chacter.Camp:
			if (Lv > HPValues.Camp.Count - 1)
			{
				Lv = HPValues.Camp.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.Camp[Lv];
			result.z = HPValues.Camp.Count;
			break;
		// The EN cases clamp to 1, since each EN list holds two rows.
		case Chacter.ENA:
			if (Lv > HPValues.ENA.Count - 1)
			{
				Lv = HPValues.ENA.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENA[Lv];
			result.z = HPValues.ENA.Count;
			break;
		case Chacter.ENA1:
			if (Lv > HPValues.ENA1.Count - 1)
			{
				Lv = HPValues.ENA1.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENA1[Lv];
			result.z = HPValues.ENA1.Count;
			break;
		case Chacter.ENB:
			if (Lv > HPValues.ENB.Count - 1)
			{
				Lv = HPValues.ENB.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENB[Lv];
			result.z = HPValues.ENB.Count;
			break;
		case Chacter.ENB1:
			if (Lv > HPValues.ENB1.Count - 1)
			{
				Lv = HPValues.ENB1.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENB1[Lv];
			result.z = HPValues.ENB1.Count;
			break;
		case Chacter.ENC:
			if (Lv > HPValues.ENC.Count - 1)
			{
				Lv = HPValues.ENC.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENC[Lv];
			result.z = HPValues.ENC.Count;
			break;
		case Chacter.ENC1:
			if (Lv > HPValues.ENC1.Count - 1)
			{
				Lv = HPValues.ENC1.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENC1[Lv];
			result.z = HPValues.ENC1.Count;
			break;
		case Chacter.END:
			if (Lv > HPValues.END.Count - 1)
			{
				Lv = HPValues.END.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.END[Lv];
			result.z = HPValues.END.Count;
			break;
		case Chacter.ENE:
			if (Lv > HPValues.ENE.Count - 1)
			{
				Lv = HPValues.ENE.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENE[Lv];
			result.z = HPValues.ENE.Count;
			break;
		case Chacter.ENF:
			if (Lv > HPValues.ENF.Count - 1)
			{
				Lv = HPValues.ENF.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENF[Lv];
			result.z = HPValues.ENF.Count;
			break;
		case Chacter.ENG:
			if (Lv > HPValues.ENG.Count - 1)
			{
				Lv = HPValues.ENG.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENG[Lv];
			result.z = HPValues.ENG.Count;
			break;
		case Chacter.ENH:
			if (Lv > HPValues.ENH.Count - 1)
			{
				Lv = HPValues.ENH.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENH[Lv];
			result.z = HPValues.ENH.Count;
			break;
		case Chacter.ENI:
			if (Lv > HPValues.ENI.Count - 1)
			{
				Lv = HPValues.ENI.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENI[Lv];
			result.z = HPValues.ENI.Count;
			break;
		case Chacter.ENJ:
			if (Lv > HPValues.ENJ.Count - 1)
			{
				Lv = HPValues.ENJ.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENJ[Lv];
			result.z = HPValues.ENJ.Count;
			break;
		case Chacter.ENK:
			if (Lv > HPValues.ENK.Count - 1)
			{
				Lv = HPValues.ENK.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENK[Lv];
			result.z = HPValues.ENK.Count;
			break;
		// ENL is the last case. A Chacter value without a case like this falls through to the zero
		// vector, even if it has a list.
		case Chacter.ENL:
			if (Lv > HPValues.ENL.Count - 1)
			{
				Lv = HPValues.ENL.Count - 1;
			}
			if (Lv < 0)
			{
				Lv = 0;
			}
			result = HPValues.ENL[Lv];
			result.z = HPValues.ENL.Count;
			break;
		}
		// Vector3 is a struct, so changing the returned value does not alter the stored row.
		return result;
	}

	/// <summary>
	/// Each list is public, static and mutable, created empty when the type loads and filled here
	/// only by init. getData reads Count on every call, so rows added or removed elsewhere change
	/// both the clamp range and z.
	/// </summary>
	public static List<Vector2> Peasants = new List<Vector2>();

	public static List<Vector2> Swordsmen = new List<Vector2>();

	public static List<Vector2> Pikemen = new List<Vector2>();

	public static List<Vector2> SergeantSwordsmen = new List<Vector2>();

	public static List<Vector2> Archers = new List<Vector2>();

	public static List<Vector2> EagleWarrior = new List<Vector2>();

	public static List<Vector2> ArmouredSwordsmen = new List<Vector2>();

	public static List<Vector2> Warlock = new List<Vector2>();

	public static List<Vector2> FeudalKnights = new List<Vector2>();

	public static List<Vector2> RoyalKnights = new List<Vector2>();

	public static List<Vector2> Wizards = new List<Vector2>();

	public static List<Vector2> RoyalGuards = new List<Vector2>();

	/// <summary>
	/// Camp is the only non-EN list shorter than ten rows.
	/// </summary>
	public static List<Vector2> Camp = new List<Vector2>();

	/// <summary>
	/// The EN lists each hold two rows after init, and getData has a matching case for each of
	/// them.
	/// </summary>
	public static List<Vector2> ENA = new List<Vector2>();

	public static List<Vector2> ENA1 = new List<Vector2>();

	public static List<Vector2> ENB = new List<Vector2>();

	public static List<Vector2> ENB1 = new List<Vector2>();

	public static List<Vector2> ENC = new List<Vector2>();

	public static List<Vector2> ENC1 = new List<Vector2>();

	public static List<Vector2> END = new List<Vector2>();

	public static List<Vector2> ENE = new List<Vector2>();

	public static List<Vector2> ENF = new List<Vector2>();

	public static List<Vector2> ENG = new List<Vector2>();

	public static List<Vector2> ENH = new List<Vector2>();

	public static List<Vector2> ENI = new List<Vector2>();

	public static List<Vector2> ENJ = new List<Vector2>();

	public static List<Vector2> ENK = new List<Vector2>();

	/// <summary>
	/// Like the other EN lists, ENL starts empty, and a lookup on it throws until init fills it.
	/// </summary>
	public static List<Vector2> ENL = new List<Vector2>();
}
