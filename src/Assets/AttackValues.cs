/*
 * Stores fixed per-level lookup tables as shared static lists of Vector2 and answers level queries
 * against them. init fills every table in code. getData then picks a table by the Chacter value,
 * clamps the requested level into that table's range, and returns the row as a Vector3 whose z
 * holds the table's row count. All tables are static and public, so every caller shares the same
 * data. init must run before getData, or indexing an empty list throws.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, yet every member is static, so the tables belong to the type itself
/// and no component instance is needed to read them.
/// </summary>
public class AttackValues : MonoBehaviour
{
    /// <summary>
    /// Each list is one table in which index n is level n; getData copies the row's x and y into
    /// its result. The lists start empty and only init adds rows to them.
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
    /// Camp gets a single (0, 0) row in init, but no case in getData reads Camp.
    /// </summary>
    public static List<Vector2> Camp = new List<Vector2>();

    /// <summary>
    /// The EN tables each receive exactly two rows in init. ENA and ENA1, ENB and ENB1, and ENC and
    /// ENC1 are separate tables, each reached through its own getData case.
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

    public static List<Vector2> ENL = new List<Vector2>();

    /// <summary>
    /// The card tables are read through getData in the same way as the others. Card_Boom and
    /// Card_Backup end up with seven rows each, Card_Frozen with four.
    /// </summary>
    public static List<Vector2> Card_Boom = new List<Vector2>();
    public static List<Vector2> Card_Backup = new List<Vector2>();
    public static List<Vector2> Card_Frozen = new List<Vector2>();

    /// <summary>
    /// Card_Supply receives five rows, so getData clamps its levels to 0 through 4.
    /// </summary>
    public static List<Vector2> Card_Supply = new List<Vector2>();

    /// <summary>
    /// Coins is reached from two getData cases, Chacter.Card_Glod and Chacter.Coins, and both
    /// return the same rows.
    /// </summary>
    public static List<Vector2> Coins = new List<Vector2>();

    /// <summary>
    /// Set by init before it fills the tables. Nothing in this class reads it, so checking it
    /// before calling init again is left to callers.
    /// </summary>
    public static bool isinit = false;
    /// <summary>
    /// Appends rows with Add rather than replacing list contents, so each call grows every table. A
    /// second call would give Peasants 18 rows and change the count getData puts in z. Row order
    /// matters because getData indexes by level.
    /// </summary>
    public static void init()
    {
        // The flag is raised before any Add, so it already reads true while the tables are still
        // being filled.
        isinit = true;
        // Peasants gets nine rows, indices 0 to 8. Every other table filled between here and Camp
        // gets ten.
        Peasants.Add(new Vector2(5, 160));
        Peasants.Add(new Vector2(8, 340));
        Peasants.Add(new Vector2(11, 655));
        Peasants.Add(new Vector2(15, 1050));
        Peasants.Add(new Vector2(19, 1460));
        Peasants.Add(new Vector2(24, 1790));
        Peasants.Add(new Vector2(29, 2320));
        Peasants.Add(new Vector2(34, 2840));
        // The last row of each of these tables holds a very large y value. Because getData clamps
        // any level above the top to the last row, every level past the table returns this row.
        Peasants.Add(new Vector2(40, 999999));

        Swordsmen.Add(new Vector2(5, 100));
        Swordsmen.Add(new Vector2(8, 320));
        Swordsmen.Add(new Vector2(12, 710));
        Swordsmen.Add(new Vector2(17, 1356));
        Swordsmen.Add(new Vector2(23, 2120));
        Swordsmen.Add(new Vector2(30, 3088));
        Swordsmen.Add(new Vector2(37, 4261));
        Swordsmen.Add(new Vector2(44, 5780));
        Swordsmen.Add(new Vector2(52, 7300));
        Swordsmen.Add(new Vector2(60, 99999999));

        Pikemen.Add(new Vector2(10, 150));
        Pikemen.Add(new Vector2(15, 560));
        Pikemen.Add(new Vector2(21, 1380));
        Pikemen.Add(new Vector2(29, 2531));
        Pikemen.Add(new Vector2(39, 4168));
        Pikemen.Add(new Vector2(54, 6140));
        Pikemen.Add(new Vector2(75, 8560));
        Pikemen.Add(new Vector2(110, 11350));
        Pikemen.Add(new Vector2(145, 14550));
        // Vector2 stores floats, which hold whole numbers exactly only up to 16,777,216. 999999999
        // is therefore stored as 1,000,000,000 and 99999999 as 100,000,000, while 9999999 and
        // 999999 stay exact.
        Pikemen.Add(new Vector2(188, 999999999));

        Archers.Add(new Vector2(14, 200));
        Archers.Add(new Vector2(20, 615));
        Archers.Add(new Vector2(27, 1420));
        Archers.Add(new Vector2(36, 2610));
        Archers.Add(new Vector2(50, 4185));
        Archers.Add(new Vector2(65, 6190));
        Archers.Add(new Vector2(85, 8610));
        Archers.Add(new Vector2(95, 11460));
        Archers.Add(new Vector2(121, 15180));
        Archers.Add(new Vector2(142, 99999999));

        SergeantSwordsmen.Add(new Vector2(9, 500));
        SergeantSwordsmen.Add(new Vector2(14, 1015));
        SergeantSwordsmen.Add(new Vector2(19, 2050));
        SergeantSwordsmen.Add(new Vector2(25, 3560));
        SergeantSwordsmen.Add(new Vector2(30, 5510));
        SergeantSwordsmen.Add(new Vector2(38, 8080));
        SergeantSwordsmen.Add(new Vector2(46, 11035));
        SergeantSwordsmen.Add(new Vector2(61, 14568));
        SergeantSwordsmen.Add(new Vector2(75, 18500));
        SergeantSwordsmen.Add(new Vector2(86, 999999999));

        EagleWarrior.Add(new Vector2(28, 780));
        EagleWarrior.Add(new Vector2(38, 1580));
        EagleWarrior.Add(new Vector2(53, 3180));
        EagleWarrior.Add(new Vector2(73, 4020));
        EagleWarrior.Add(new Vector2(99, 7205));
        EagleWarrior.Add(new Vector2(131, 11265));
        EagleWarrior.Add(new Vector2(170, 16580));
        EagleWarrior.Add(new Vector2(221, 21600));
        EagleWarrior.Add(new Vector2(302, 28000));
        EagleWarrior.Add(new Vector2(415, 999999999));

        Warlock.Add(new Vector2(88, 1430));
        Warlock.Add(new Vector2(98, 2450));
        Warlock.Add(new Vector2(110, 3990));
        Warlock.Add(new Vector2(130, 5820));
        Warlock.Add(new Vector2(165, 8350));
        Warlock.Add(new Vector2(200, 11350));
        Warlock.Add(new Vector2(240, 15890));
        Warlock.Add(new Vector2(280, 22330));
        Warlock.Add(new Vector2(325, 30000));
        Warlock.Add(new Vector2(398, 999999999));

        ArmouredSwordsmen.Add(new Vector2(16, 1100));
        ArmouredSwordsmen.Add(new Vector2(21, 2015));
        ArmouredSwordsmen.Add(new Vector2(27, 3602));
        ArmouredSwordsmen.Add(new Vector2(36, 6330));
        ArmouredSwordsmen.Add(new Vector2(46, 9988));
        ArmouredSwordsmen.Add(new Vector2(55, 14400));
        ArmouredSwordsmen.Add(new Vector2(66, 19800));
        ArmouredSwordsmen.Add(new Vector2(79, 26100));
        ArmouredSwordsmen.Add(new Vector2(96, 33300));
        ArmouredSwordsmen.Add(new Vector2(118, 99999999));

        FeudalKnights.Add(new Vector2(80, 3010));
        FeudalKnights.Add(new Vector2(105, 3880));
        FeudalKnights.Add(new Vector2(148, 4590));
        FeudalKnights.Add(new Vector2(189, 5530));
        FeudalKnights.Add(new Vector2(223, 6650));
        FeudalKnights.Add(new Vector2(270, 11690));
        FeudalKnights.Add(new Vector2(340, 19680));
        FeudalKnights.Add(new Vector2(400, 28900));
        FeudalKnights.Add(new Vector2(460, 40000));
        FeudalKnights.Add(new Vector2(530, 9999999));

        RoyalGuards.Add(new Vector2(101, 4025));
        RoyalGuards.Add(new Vector2(155, 6089));
        RoyalGuards.Add(new Vector2(186, 8190));
        RoyalGuards.Add(new Vector2(223, 11058));
        RoyalGuards.Add(new Vector2(262, 14020));
        RoyalGuards.Add(new Vector2(293, 19850));
        RoyalGuards.Add(new Vector2(328, 24010));
        RoyalGuards.Add(new Vector2(362, 29045));
        RoyalGuards.Add(new Vector2(409, 35000));
        RoyalGuards.Add(new Vector2(453, 99999999));

        Wizards.Add(new Vector2(501, 4600));
        Wizards.Add(new Vector2(550, 6720));
        Wizards.Add(new Vector2(608, 8955));
        Wizards.Add(new Vector2(656, 13100));
        Wizards.Add(new Vector2(719, 16320));
        Wizards.Add(new Vector2(782, 21216));
        Wizards.Add(new Vector2(850, 26800));
        Wizards.Add(new Vector2(951, 34520));
        Wizards.Add(new Vector2(1150, 42000));
        Wizards.Add(new Vector2(1501, 99999999));

        RoyalKnights.Add(new Vector2(309, 4680));
        RoyalKnights.Add(new Vector2(346, 6780));
        RoyalKnights.Add(new Vector2(388, 8890));
        RoyalKnights.Add(new Vector2(433, 13120));
        RoyalKnights.Add(new Vector2(487, 15890));
        RoyalKnights.Add(new Vector2(540, 20860));
        RoyalKnights.Add(new Vector2(598, 27850));
        RoyalKnights.Add(new Vector2(651, 34680));
        RoyalKnights.Add(new Vector2(719, 42000));
        RoyalKnights.Add(new Vector2(818, 99999999));

        // This single row is the whole Camp table.
        Camp.Add(new Vector2(0, 0));

        // Coins gets seven rows, so getData clamps its levels to 0 through 6 and reports z = 7.
        Coins.Add(new Vector2(10, 500));
        Coins.Add(new Vector2(20, 1000));
        Coins.Add(new Vector2(30, 2000));
        Coins.Add(new Vector2(40, 3200));
        Coins.Add(new Vector2(45, 5500));
        Coins.Add(new Vector2(50, 10000));
        Coins.Add(new Vector2(55, 9999999));

        // Card_Supply is the only table here with fractional x values, which fall from 1.3 to 0.5
        // as the level rises. As floats, 1.3f, 1.1f, 0.9f and 0.7f are the nearest representable
        // values, not exact decimals.
        Card_Supply.Add(new Vector2(1.3f, 1000));
        Card_Supply.Add(new Vector2(1.1f, 5000));
        Card_Supply.Add(new Vector2(0.9f, 12000));
        Card_Supply.Add(new Vector2(0.7f, 30000));
        // The last two rows share the y value 30000 and differ only in x.
        Card_Supply.Add(new Vector2(0.5f, 30000));

        Card_Boom.Add(new Vector2(220, 600));
        Card_Boom.Add(new Vector2(250, 1000));
        Card_Boom.Add(new Vector2(300, 2200));
        Card_Boom.Add(new Vector2(350, 3500));
        Card_Boom.Add(new Vector2(410, 6500));
        Card_Boom.Add(new Vector2(500, 12500));
        Card_Boom.Add(new Vector2(600, 9999999));

        // In all seven Card_Backup rows x equals the index plus one; for example, level 3 returns
        // x = 4.
        Card_Backup.Add(new Vector2(1, 600));
        Card_Backup.Add(new Vector2(2, 1000));
        Card_Backup.Add(new Vector2(3, 1800));
        Card_Backup.Add(new Vector2(4, 3000));
        Card_Backup.Add(new Vector2(5, 6000));
        Card_Backup.Add(new Vector2(6, 13500));
        Card_Backup.Add(new Vector2(7, 9999999));

        // Card_Frozen has only four rows, so getData clamps any level above 3 to the (6, 10000)
        // row.
        Card_Frozen.Add(new Vector2(3, 1000));
        Card_Frozen.Add(new Vector2(4, 3000));
        Card_Frozen.Add(new Vector2(5, 5000));
        Card_Frozen.Add(new Vector2(6, 10000));

        // ENA's first row is level 0 and its second is level 1. With two rows, getData maps every
        // level of 1 or more to the second row and reports z = 2.
        ENA.Add(new Vector2(3, 100));
        ENA.Add(new Vector2(5, 100));
        ENA1.Add(new Vector2(6, 100));
        ENA1.Add(new Vector2(9, 100));

        ENB.Add(new Vector2(6, 100));
        ENB.Add(new Vector2(10, 100));
        ENB1.Add(new Vector2(15, 100));
        // This is the only EN row whose y is not 100.
        ENB1.Add(new Vector2(20, 200));

        ENC.Add(new Vector2(8, 100));
        ENC.Add(new Vector2(12, 100));
        ENC1.Add(new Vector2(15, 100));
        ENC1.Add(new Vector2(18, 100));

        END.Add(new Vector2(8, 100));
        END.Add(new Vector2(12, 100));

        ENE.Add(new Vector2(12, 100));
        ENE.Add(new Vector2(18, 100));

        ENF.Add(new Vector2(12, 100));
        ENF.Add(new Vector2(15, 100));

        ENG.Add(new Vector2(16, 100));
        ENG.Add(new Vector2(20, 100));

        ENH.Add(new Vector2(15, 100));
        ENH.Add(new Vector2(18, 100));

        ENI.Add(new Vector2(20, 100));
        ENI.Add(new Vector2(25, 100));

        ENJ.Add(new Vector2(18, 100));
        ENJ.Add(new Vector2(22, 100));

        ENK.Add(new Vector2(22, 100));
        ENK.Add(new Vector2(26, 100));

        ENL.Add(new Vector2(25, 100));
        ENL.Add(new Vector2(30, 100));


    }

    /// <summary>
    /// Returns the row for the given type and level as (x, y, rowCount), clamping the level instead
    /// of rejecting it. For Peasants, Lv = 12 becomes 8 and returns (40, 999999, 9), and Lv = -3
    /// becomes 0 and returns (5, 160, 9). For an empty table, as before init, both clamps end at 0
    /// and the list indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public static Vector3 getData(Chacter chac, int Lv)
    {
        // Stays Vector3.zero when chac matches no case, because the switch has no default branch.
        // A matched case always writes a row count of at least 1 into z, so z = 0 only for an
        // unmatched value.
        Vector3 temp = Vector3.zero;
        switch (chac)
        {
            // Every case repeats the same steps on its own list: clamp Lv down to the last index,
            // clamp it up to 0, copy the row, and store the row count in z.
            case Chacter.Card_Supply:
                // Lv is a zero-based index, so the highest valid level is Count - 1. For
                // Card_Supply's five rows that is 4, and Lv = 7 becomes 4.
                if (Lv > Card_Supply.Count - 1)
                    Lv = Card_Supply.Count - 1;
                // Negative levels are read as level 0 rather than throwing.
                if (Lv < 0)
                {
                    Lv = 0;
                }
                // Assigning a Vector2 to a Vector3 converts implicitly with z = 0, which the next
                // line overwrites.
                temp = Card_Supply[Lv];
                // z receives the row count (5 for Card_Supply), not the clamped level, so the
                // level actually used is not part of the result.
                temp.z = Card_Supply.Count;
                break;

            // Card_Glod reads the Coins table, as the Chacter.Coins case further down does, so
            // both return identical results for the same level.
            case Chacter.Card_Glod:
                if (Lv > Coins.Count - 1)
                    Lv = Coins.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = Coins[Lv];
                temp.z = Coins.Count;
                break;

            // Card_Frozen with Lv = 5 clamps to 3 and returns (6, 10000, 4).
            case Chacter.Card_Frozen:
                if (Lv > Card_Frozen.Count - 1)
                    Lv = Card_Frozen.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = Card_Frozen[Lv];
                temp.z = Card_Frozen.Count;
                break;

            case Chacter.Card_Backup:
                if (Lv > Card_Backup.Count - 1)
                    Lv = Card_Backup.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = Card_Backup[Lv];
                temp.z = Card_Backup.Count;
                break;

            case Chacter.Card_Boom:
                if (Lv > Card_Boom.Count - 1)
                    Lv = Card_Boom.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = Card_Boom[Lv];
                temp.z = Card_Boom.Count;
                break;

            case Chacter.Peasants:
                if (Lv > Peasants.Count - 1)
                    Lv = Peasants.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = Peasants[Lv];
                temp.z = Peasants.Count;
                break;

            // Swordsmen has ten rows, so z is 10. Lv = 9 is the highest level that is not clamped
            // and returns (60, 100000000, 10) after float rounding.
            case Chacter.Swordsmen:
                if (Lv > Swordsmen.Count - 1)
                    Lv = Swordsmen.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = Swordsmen[Lv];
                temp.z = Swordsmen.Count;
                break;

            case Chacter.Pikemen:
                if (Lv > Pikemen.Count - 1)
                    Lv = Pikemen.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = Pikemen[Lv];
                temp.z = Pikemen.Count;
                break;

            case Chacter.SergeantSwordsmen:
                if (Lv > SergeantSwordsmen.Count - 1)
                    Lv = SergeantSwordsmen.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = SergeantSwordsmen[Lv];
                temp.z = SergeantSwordsmen.Count;
                break;

            case Chacter.Archers:
                if (Lv > Archers.Count - 1)
                    Lv = Archers.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = Archers[Lv];
                temp.z = Archers.Count;
                break;

            case Chacter.EagleWarrior:
                if (Lv > EagleWarrior.Count - 1)
                    Lv = EagleWarrior.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = EagleWarrior[Lv];
                temp.z = EagleWarrior.Count;
                break;

            case Chacter.ArmouredSwordsmen:
                if (Lv > ArmouredSwordsmen.Count - 1)
                    Lv = ArmouredSwordsmen.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ArmouredSwordsmen[Lv];
                temp.z = ArmouredSwordsmen.Count;
                break;

            case Chacter.Warlock:
                if (Lv > Warlock.Count - 1)
                    Lv = Warlock.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = Warlock[Lv];
                temp.z = Warlock.Count;
                break;

            case Chacter.FeudalKnights:
                if (Lv > FeudalKnights.Count - 1)
                    Lv = FeudalKnights.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = FeudalKnights[Lv];
                temp.z = FeudalKnights.Count;
                break;

            case Chacter.RoyalKnights:
                if (Lv > RoyalKnights.Count - 1)
                    Lv = RoyalKnights.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = RoyalKnights[Lv];
                temp.z = RoyalKnights.Count;
                break;

            case Chacter.Wizards:
                if (Lv > Wizards.Count - 1)
                    Lv = Wizards.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = Wizards[Lv];
                temp.z = Wizards.Count;
                break;

            case Chacter.RoyalGuards:
                if (Lv > RoyalGuards.Count - 1)
                    Lv = RoyalGuards.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = RoyalGuards[Lv];
                temp.z = RoyalGuards.Count;
                break;
            // Each EN case works on a two-row table, so Lv of 0 or below gives the first row, any
            // higher level gives the second, and z is always 2.
            case Chacter.ENA:
                if (Lv > ENA.Count - 1)
                    Lv = ENA.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENA[Lv];
                temp.z = ENA.Count;
                break;
            // For example, ENA1 with Lv = 4 clamps to 1 and returns (9, 100, 2).
            case Chacter.ENA1:
                if (Lv > ENA1.Count - 1)
                    Lv = ENA1.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENA1[Lv];
                temp.z = ENA1.Count;
                break;

            case Chacter.ENB:
                if (Lv > ENB.Count - 1)
                    Lv = ENB.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENB[Lv];
                temp.z = ENB.Count;
                break;
            // ENB1 with Lv = 1 returns (20, 200, 2), the only EN result with a y of 200.
            case Chacter.ENB1:
                if (Lv > ENB1.Count - 1)
                    Lv = ENB1.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENB1[Lv];
                temp.z = ENB1.Count;
                break;

            case Chacter.ENC:
                if (Lv > ENC.Count - 1)
                    Lv = ENC.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENC[Lv];
                temp.z = ENC.Count;
                break;
            case Chacter.ENC1:
                if (Lv > ENC1.Count - 1)
                    Lv = ENC1.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENC1[Lv];
                temp.z = ENC1.Count;
                break;


            case Chacter.END:
                if (Lv > END.Count - 1)
                    Lv = END.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = END[Lv];
                temp.z = END.Count;
                break;
            case Chacter.ENE:
                if (Lv > ENE.Count - 1)
                    Lv = ENE.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENE[Lv];
                temp.z = ENE.Count;
                break;
            case Chacter.ENF:
                if (Lv > ENF.Count - 1)
                    Lv = ENF.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENF[Lv];
                temp.z = ENF.Count;
                break;
            case Chacter.ENG:
                if (Lv > ENG.Count - 1)
                    Lv = ENG.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENG[Lv];
                temp.z = ENG.Count;
                break;
            case Chacter.ENH:
                if (Lv > ENH.Count - 1)
                    Lv = ENH.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENH[Lv];
                temp.z = ENH.Count;
                break;
            case Chacter.ENI:
                if (Lv > ENI.Count - 1)
                    Lv = ENI.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENI[Lv];
                temp.z = ENI.Count;
                break;
            case Chacter.ENJ:
                if (Lv > ENJ.Count - 1)
                    Lv = ENJ.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENJ[Lv];
                temp.z = ENJ.Count;
                break;
            case Chacter.ENK:
                if (Lv > ENK.Count - 1)
                    Lv = ENK.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENK[Lv];
                temp.z = ENK.Count;
                break;
            case Chacter.ENL:
                if (Lv > ENL.Count - 1)
                    Lv = ENL.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = ENL[Lv];
                temp.z = ENL.Count;
                break;


            // Uses the same Coins list as the Card_Glod case: Lv = 10 clamps to 6 and returns (55,
            // 9999999, 7).
            case Chacter.Coins:
                if (Lv > Coins.Count - 1)
                    Lv = Coins.Count - 1;
                if (Lv < 0)
                {
                    Lv = 0;
                }
                temp = Coins[Lv];
                temp.z = Coins.Count;
                break;


        }

        // Vector3 is a struct, so changing the returned value leaves the stored tables as they
        // are.
        return temp;

    }
}
