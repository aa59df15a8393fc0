/*
 * Stores per-unit level tables as lists of Vector2 and looks up one row by unit kind and level.
 * init appends every row. getData maps a Chacter value to its list, clamps the level to that
 * list's bounds, widens the chosen Vector2 to a Vector3 and puts the list's row count in z.
 * Callers therefore get x and y from the table plus how many levels exist, all read from shared
 * static lists that only init fills here. init has to run once before getData; an unhandled
 * Chacter gives Vector3.zero, and an empty list throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpeedValues : MonoBehaviour {
    /// <summary>
    /// The player unit tables hold four rows each, index 0 to 3, and in every one of them both x
    /// and y rise with the index.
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
    /// Camp holds a single (0, 0) row, so getData returns (0, 0, 1) whatever Lv is passed.
    /// </summary>
    public static List<Vector2> Camp = new List<Vector2>();

    /// <summary>
    /// ENA1, ENB1 and ENC1 are separate lists from ENA, ENB and ENC, with their own rows and their
    /// own cases in getData.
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
    /// Adds rows without clearing first, so a second call leaves each list with twice the rows:
    /// Peasants would grow to eight, getData would report z = 8, and levels 4 to 7 would repeat the
    /// first four rows.
    /// </summary>
    public static void init() {
        Peasants.Add(new Vector2(3, 60));
        Peasants.Add(new Vector2(3.3f, 460));
        Peasants.Add(new Vector2(3.8f, 1260));
        // Because it is last, this row is what every Lv of 3 or more returns after clamping; for
        // example, Lv 9 gives (4, 100000000, 4).
        Peasants.Add(new Vector2(4, 100000000));

        Swordsmen.Add(new Vector2(2.5f, 200));
        Swordsmen.Add(new Vector2(2.8f, 800));
        Swordsmen.Add(new Vector2(3, 2300));
        Swordsmen.Add(new Vector2(3.3f, 999999));

        Pikemen.Add(new Vector2(2.5f, 200));
        Pikemen.Add(new Vector2(2.7f, 800));
        Pikemen.Add(new Vector2(2.9f, 2200));
        // 10000000000 is beyond int range, so it is a long literal converted implicitly to float;
        // it equals 9765625 times 1024, so the float holds it exactly.
        Pikemen.Add(new Vector2(3.1f, 10000000000));

        Archers.Add(new Vector2(2.7f, 200));
        Archers.Add(new Vector2(3f, 1200));
        Archers.Add(new Vector2(3.3f, 4000));
        Archers.Add(new Vector2(3.6f, 100000000));

        // SergeantSwordsmen is filled after Archers although it is declared before it; each list
        // is independent, so the order of these blocks changes no lookup.
        SergeantSwordsmen.Add(new Vector2(2.2f, 300));
        SergeantSwordsmen.Add(new Vector2(2.5f, 1000));
        SergeantSwordsmen.Add(new Vector2(2.9f, 2600));
        SergeantSwordsmen.Add(new Vector2(3.2f, 1000000000f));

        EagleWarrior.Add(new Vector2(2.7f, 1200));
        EagleWarrior.Add(new Vector2(3, 4000));
        EagleWarrior.Add(new Vector2(3.2f, 9000));
        EagleWarrior.Add(new Vector2(3.5f, 100000000));

        // Warlock, ArmouredSwordsmen and RoyalGuards share the x values 1.5, 2.0, 2.5 and 3, so
        // only their y columns tell their rows apart.
        Warlock.Add(new Vector2(1.5f, 1200));
        Warlock.Add(new Vector2(2.0f, 4500));
        Warlock.Add(new Vector2(2.5f, 10000));
        Warlock.Add(new Vector2(3, 999999));

        ArmouredSwordsmen.Add(new Vector2(1.5f, 500));
        ArmouredSwordsmen.Add(new Vector2(2.0f, 2500));
        ArmouredSwordsmen.Add(new Vector2(2.5f, 5500));
        ArmouredSwordsmen.Add(new Vector2(3, 9999999));

        // FeudalKnights and RoyalKnights share the x values 3.6, 3.9, 4.4 and 5, the highest x in
        // the player tables; only their y columns differ.
        FeudalKnights.Add(new Vector2(3.6f, 1500));
        FeudalKnights.Add(new Vector2(3.9f, 3500));
        FeudalKnights.Add(new Vector2(4.4f, 12000));
        FeudalKnights.Add(new Vector2(5, 9999999));

        RoyalGuards.Add(new Vector2(1.5f, 2000));
        RoyalGuards.Add(new Vector2(2.0f, 4500));
        RoyalGuards.Add(new Vector2(2.5f, 9000));
        RoyalGuards.Add(new Vector2(3, 1000000000));

        Wizards.Add(new Vector2(2.5f, 2000));
        Wizards.Add(new Vector2(2.6f, 4500));
        Wizards.Add(new Vector2(2.7f, 8000));
        Wizards.Add(new Vector2(3, 100000000));

        RoyalKnights.Add(new Vector2(3.6f, 3000));
        RoyalKnights.Add(new Vector2(3.9f, 10000));
        RoyalKnights.Add(new Vector2(4.4f, 24000));
        RoyalKnights.Add(new Vector2(5, 9999999));

        Camp.Add(new Vector2(0, 0));

        // Each EN table gets exactly two rows, first (2.5, 100) and then (3.0, 100), except ENB1,
        // whose second row has y 200.
        ENA.Add(new Vector2(2.5f, 100f));
        ENA.Add(new Vector2(3.0f, 100f));

        ENA1.Add(new Vector2(2.5f, 100f));
        ENA1.Add(new Vector2(3.0f, 100f));

        ENB.Add(new Vector2(2.5f, 100f));
        ENB.Add(new Vector2(3.0f, 100f));

        ENB1.Add(new Vector2(2.5f, 100f));
        ENB1.Add(new Vector2(3.0f, 200f));

        ENC.Add(new Vector2(2.5f, 100f));
        ENC.Add(new Vector2(3.0f, 100f));

        ENC1.Add(new Vector2(2.5f, 100f));
        ENC1.Add(new Vector2(3.0f, 100f));

        END.Add(new Vector2(2.5f, 100f));
        END.Add(new Vector2(3.0f, 100f));

        ENE.Add(new Vector2(2.5f, 100f));
        ENE.Add(new Vector2(3.0f, 100f));

        ENF.Add(new Vector2(2.5f, 100f));
        ENF.Add(new Vector2(3.0f, 100f));

        ENG.Add(new Vector2(2.5f, 100f));
        ENG.Add(new Vector2(3.0f, 100f));

        ENH.Add(new Vector2(2.5f, 100f));
        ENH.Add(new Vector2(3.0f, 100f));

        ENI.Add(new Vector2(2.5f, 100f));
        ENI.Add(new Vector2(3.0f, 100f));

        ENJ.Add(new Vector2(2.5f, 100f));
        ENJ.Add(new Vector2(3.0f, 100f));

        ENK.Add(new Vector2(2.5f, 100f));
        ENK.Add(new Vector2(3.0f, 100f));

        ENL.Add(new Vector2(2.5f, 100f));
        ENL.Add(new Vector2(3.0f, 100f));
    }

    /// <summary>
    /// Every case follows the same steps on its own list: clamp Lv down to Count - 1, raise it to 0
    /// if negative, and copy the row into vector3, where the implicit Vector2-to-Vector3 conversion
    /// sets z to 0. It then overwrites z with Count. Vector2 and Vector3 are structs, so the result
    /// is a copy, and editing it never changes the tables.
    /// </summary>
    public static Vector3 getData(Chacter chac, int Lv) {
        // Stays Vector3.zero for any Chacter value without a case. That differs from a real (0, 0)
        // row such as Camp's only in z, which is 0 here and at least 1 for every matched case.
        Vector3 vector3 = Vector3.zero;

        switch (chac) {
            case Chacter.Peasants:
                // Worked trace for Peasants: Lv 1 gives (3.3, 460, 4); Lv 6 is cut to 3 and gives
                // (4, 100000000, 4); Lv -2 is raised to 0 and gives (3, 60, 4).
                if (Lv > Peasants.Count - 1) {
                    Lv = Peasants.Count - 1;
                }
                // Runs after the upper clamp, so on an empty list, where Count - 1 is -1, Lv still
                // ends at 0. The index on the next line then throws ArgumentOutOfRangeException,
                // which is why init must come first.
                if (Lv < 0) Lv = 0;
                vector3 = Peasants[Lv];
                // z is the row count, one more than the highest usable Lv: 4 for every player
                // table, 1 for Camp and 2 for each EN table.
                vector3.z = Peasants.Count;
                break;
            case Chacter.Swordsmen:
                if (Lv > Swordsmen.Count - 1) {
                    Lv = Swordsmen.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = Swordsmen[Lv];
                vector3.z = Swordsmen.Count;
                break;
            case Chacter.Pikemen:
                if (Lv > Pikemen.Count - 1) {
                    Lv = Pikemen.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = Pikemen[Lv];
                vector3.z = Pikemen.Count;
                break;
            case Chacter.SergeantSwordsmen:
                if (Lv > SergeantSwordsmen.Count - 1) {
                    Lv = SergeantSwordsmen.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = SergeantSwordsmen[Lv];
                vector3.z = SergeantSwordsmen.Count;
                break;
            case Chacter.Archers:
                if (Lv > Archers.Count - 1) {
                    Lv = Archers.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = Archers[Lv];
                vector3.z = Archers.Count;
                break;
            case Chacter.EagleWarrior:
                if (Lv > EagleWarrior.Count - 1) {
                    Lv = EagleWarrior.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = EagleWarrior[Lv];
                vector3.z = EagleWarrior.Count;
                break;
            case Chacter.ArmouredSwordsmen:
                if (Lv > ArmouredSwordsmen.Count - 1) {
                    Lv = ArmouredSwordsmen.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ArmouredSwordsmen[Lv];
                vector3.z = ArmouredSwordsmen.Count;
                break;
            case Chacter.Warlock:
                if (Lv > Warlock.Count - 1) {
                    Lv = Warlock.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = Warlock[Lv];
                vector3.z = Warlock.Count;
                break;
            case Chacter.FeudalKnights:
                if (Lv > FeudalKnights.Count - 1) {
                    Lv = FeudalKnights.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = FeudalKnights[Lv];
                vector3.z = FeudalKnights.Count;
                break;
            case Chacter.RoyalKnights:
                if (Lv > RoyalKnights.Count - 1) {
                    Lv = RoyalKnights.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = RoyalKnights[Lv];
                vector3.z = RoyalKnights.Count;
                break;
            case Chacter.Wizards:
                if (Lv > Wizards.Count - 1) {
                    Lv = Wizards.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = Wizards[Lv];
                vector3.z = Wizards.Count;
                break;
            case Chacter.RoyalGuards:
                if (Lv > RoyalGuards.Count - 1) {
                    Lv = RoyalGuards.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = RoyalGuards[Lv];
                vector3.z = RoyalGuards.Count;
                break;
            case Chacter.Camp:
                if (Lv > Camp.Count - 1) {
                    Lv = Camp.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = Camp[Lv];
                vector3.z = Camp.Count;
                break;
            // Every EN case returns (2.5, 100, 2) for Lv 0 or below and (3, 100, 2) for Lv 1 or
            // above; ENB1 alone gives (3, 200, 2) there.
            case Chacter.ENA:
                if (Lv > ENA.Count - 1) {
                    Lv = ENA.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENA[Lv];
                vector3.z = ENA.Count;
                break;
            case Chacter.ENA1:
                if (Lv > ENA1.Count - 1) {
                    Lv = ENA1.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENA1[Lv];
                vector3.z = ENA1.Count;
                break;
            case Chacter.ENB:
                if (Lv > ENB.Count - 1) {
                    Lv = ENB.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENB[Lv];
                vector3.z = ENB.Count;
                break;
            case Chacter.ENB1:
                if (Lv > ENB1.Count - 1) {
                    Lv = ENB1.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENB1[Lv];
                vector3.z = ENB1.Count;
                break;
            case Chacter.ENC:
                if (Lv > ENC.Count - 1) {
                    Lv = ENC.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENC[Lv];
                vector3.z = ENC.Count;
                break;
            case Chacter.ENC1:
                if (Lv > ENC1.Count - 1) {
                    Lv = ENC1.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENC1[Lv];
                vector3.z = ENC1.Count;
                break;
            case Chacter.END:
                if (Lv > END.Count - 1) {
                    Lv = END.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = END[Lv];
                vector3.z = END.Count;
                break;
            case Chacter.ENE:
                if (Lv > ENE.Count - 1) {
                    Lv = ENE.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENE[Lv];
                vector3.z = ENE.Count;
                break;
            case Chacter.ENF:
                if (Lv > ENF.Count - 1) {
                    Lv = ENF.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENF[Lv];
                vector3.z = ENF.Count;
                break;
            case Chacter.ENG:
                if (Lv > ENG.Count - 1) {
                    Lv = ENG.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENG[Lv];
                vector3.z = ENG.Count;
                break;
            case Chacter.ENH:
                if (Lv > ENH.Count - 1) {
                    Lv = ENH.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENH[Lv];
                vector3.z = ENH.Count;
                break;
            case Chacter.ENI:
                if (Lv > ENI.Count - 1) {
                    Lv = ENI.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENI[Lv];
                vector3.z = ENI.Count;
                break;
            case Chacter.ENJ:
                if (Lv > ENJ.Count - 1) {
                    Lv = ENJ.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENJ[Lv];
                vector3.z = ENJ.Count;
                break;
            case Chacter.ENK:
                if (Lv > ENK.Count - 1) {
                    Lv = ENK.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENK[Lv];
                vector3.z = ENK.Count;
                break;
            case Chacter.ENL:
                if (Lv > ENL.Count - 1) {
                    Lv = ENL.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                vector3 = ENL[Lv];
                vector3.z = ENL.Count;
                break;
        }

        // Reached with vector3 still zero only when no case matched; each listed case has already
        // replaced it with a row and a nonzero z.
        return vector3;
    }
}
