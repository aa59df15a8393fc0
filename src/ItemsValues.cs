/*
 * Holds five static level tables of ItemClass rows and returns the row for one item kind and
 * level. init fills each list with ten rows, where index 0 is the first level. getData picks a
 * list from an ItemsEnum value, clamps the level into that list's range, writes unlockwv and MAXLV
 * onto the stored row and returns that same object. The lists are shared static state, so init
 * must run once before any getData call: a second run appends another ten rows to each list, and
 * getData on an empty list throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemsValues : MonoBehaviour {
    /// <summary>
    /// Each list is indexed by zero-based level; in this class only init adds to them, and getData
    /// only reads and stamps rows.
    /// </summary>
    public static List<ItemClass> ItemsGodsFinger = new List<ItemClass>();
    public static List<ItemClass> ItemsBugle = new List<ItemClass>();
    public static List<ItemClass> ItemsHeartOfAngel = new List<ItemClass>();
    public static List<ItemClass> ItemsSpartansouls = new List<ItemClass>();
    public static List<ItemClass> ItemsBoulder = new List<ItemClass>();

    /// <summary>
    /// Appends rather than replaces, so a second call doubles every list and getData then reports
    /// MAXLV 20. The ItemsBugle and ItemsSpartansouls rows hold identical values.
    /// </summary>
    public static void init() {
        ItemsGodsFinger.Add(new ItemClass(110, 6, 7, 960, 0, 120, 0));
        ItemsGodsFinger.Add(new ItemClass(150, 6, 7, 1960, 0, 150, 0));
        ItemsGodsFinger.Add(new ItemClass(190, 7, 8, 3520, 0, 180, 0));
        ItemsGodsFinger.Add(new ItemClass(230, 7, 8, 5110, 0, 200, 0));
        ItemsGodsFinger.Add(new ItemClass(260, 7, 8, 7900, 0, 230, 0));
        ItemsGodsFinger.Add(new ItemClass(300, 8, 9, 10110, 0, 250, 0));
        ItemsGodsFinger.Add(new ItemClass(330, 8, 9, 15300, 0, 280, 0));
        ItemsGodsFinger.Add(new ItemClass(370, 8, 9, 25200, 0, 300, 0));
        ItemsGodsFinger.Add(new ItemClass(400, 9, 10, 32000, 0, 350, 0));
        ItemsGodsFinger.Add(new ItemClass(460, 9, 10, 1960, 0, 400, 0));

        ItemsBugle.Add(new ItemClass(1.2f, 5, 7, 980, 0, 120, 0));
        ItemsBugle.Add(new ItemClass(1.3f, 5, 7, 2002, 0, 150, 0));
        ItemsBugle.Add(new ItemClass(1.4f, 5, 7, 3610, 0, 180, 0));
        ItemsBugle.Add(new ItemClass(1.4f, 6, 8, 5210, 0, 200, 0));
        ItemsBugle.Add(new ItemClass(1.5f, 6, 8, 7850, 0, 230, 0));
        ItemsBugle.Add(new ItemClass(1.6f, 6, 8, 10008, 0, 250, 0));
        ItemsBugle.Add(new ItemClass(1.7f, 6, 9, 15000, 0, 280, 0));
        ItemsBugle.Add(new ItemClass(1.7f, 7, 9, 25800, 0, 300, 0));
        ItemsBugle.Add(new ItemClass(1.8f, 7, 9, 32000, 0, 350, 0));
        ItemsBugle.Add(new ItemClass(1.9f, 7, 10, 1960, 0, 400, 0));

        ItemsHeartOfAngel.Add(new ItemClass(100, 0, 6, 550, 0, 100, 0));
        ItemsHeartOfAngel.Add(new ItemClass(120, 0, 6, 1220, 0, 120, 0));
        ItemsHeartOfAngel.Add(new ItemClass(150, 0, 6, 2010, 0, 150, 0));
        ItemsHeartOfAngel.Add(new ItemClass(180, 0, 6, 3200, 0, 180, 0));
        ItemsHeartOfAngel.Add(new ItemClass(220, 0, 6, 4950, 0, 200, 0));
        ItemsHeartOfAngel.Add(new ItemClass(260, 0, 6, 5300, 0, 220, 0));
        ItemsHeartOfAngel.Add(new ItemClass(300, 0, 6, 7800, 0, 240, 0));
        ItemsHeartOfAngel.Add(new ItemClass(350, 0, 6, 9300, 0, 270, 0));
        ItemsHeartOfAngel.Add(new ItemClass(400, 0, 6, 13800, 0, 300, 0));
        ItemsHeartOfAngel.Add(new ItemClass(480, 0, 6, 1960, 0, 350, 0));

        ItemsSpartansouls.Add(new ItemClass(1.2f, 5, 7, 980, 0, 120, 0));
        ItemsSpartansouls.Add(new ItemClass(1.3f, 5, 7, 2002, 0, 150, 0));
        ItemsSpartansouls.Add(new ItemClass(1.4f, 5, 7, 3610, 0, 180, 0));
        ItemsSpartansouls.Add(new ItemClass(1.4f, 6, 8, 5210, 0, 200, 0));
        ItemsSpartansouls.Add(new ItemClass(1.5f, 6, 8, 7850, 0, 230, 0));
        ItemsSpartansouls.Add(new ItemClass(1.6f, 6, 8, 10008, 0, 250, 0));
        ItemsSpartansouls.Add(new ItemClass(1.7f, 6, 9, 15000, 0, 280, 0));
        ItemsSpartansouls.Add(new ItemClass(1.7f, 7, 9, 25800, 0, 300, 0));
        ItemsSpartansouls.Add(new ItemClass(1.8f, 7, 9, 32000, 0, 350, 0));
        ItemsSpartansouls.Add(new ItemClass(1.9f, 7, 10, 1960, 0, 400, 0));

        ItemsBoulder.Add(new ItemClass(3500, 0, 8, 2000, 0, 200, 0));
        ItemsBoulder.Add(new ItemClass(4500, 0, 8, 3200, 0, 250, 0));
        ItemsBoulder.Add(new ItemClass(5100, 0, 9, 4800, 0, 300, 0));
        ItemsBoulder.Add(new ItemClass(6000, 0, 9, 6600, 0, 350, 0));
        ItemsBoulder.Add(new ItemClass(6900, 0, 9, 8900, 0, 400, 0));
        ItemsBoulder.Add(new ItemClass(7900, 0, 10, 10120, 0, 450, 0));
        ItemsBoulder.Add(new ItemClass(9000, 0, 10, 18880, 0, 500, 0));
        ItemsBoulder.Add(new ItemClass(10100, 0, 10, 30100, 0, 550, 0));
        ItemsBoulder.Add(new ItemClass(11500, 0, 11, 40000, 0, 600, 0));
        ItemsBoulder.Add(new ItemClass(12800, 0, 11, 960, 0, 700, 0));
    }


    /// <summary>
    /// Returns null for any ItemsEnum value without a case below. ItemClass is a reference type (re
    /// starts as null), so the result is the list's own object and not a copy, and a caller that
    /// edits it changes what later calls return for that level.
    /// </summary>
    public static ItemClass getData(ItemsEnum chac, int Lv) {
        ItemClass re = null;

        switch (chac) {
            case ItemsEnum.ItemsGodsFinger:
                // Clamping example: Lv 12 against ten rows becomes 9 and yields the last row, and
                // Lv -3 becomes 0. On an empty list Count - 1 is -1, the next check lifts Lv to 0,
                // and the index then throws.
                if (Lv > ItemsGodsFinger.Count - 1) {
                    Lv = ItemsGodsFinger.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                re = ItemsGodsFinger[Lv];
                // unlockwv is written on every lookup rather than in init, so it depends only on
                // the item kind: 4 here, then 10, 18, 30 and 60 in the other cases.
                re.unlockwv = 4;
                // MAXLV is the row count, one above the highest valid Lv: with ten rows it is 10,
                // while Lv stops at 9.
                re.MAXLV = ItemsGodsFinger.Count;
                break;
            case ItemsEnum.ItemsBugle:
                if (Lv > ItemsBugle.Count - 1) {
                    Lv = ItemsBugle.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                re = ItemsBugle[Lv];
                re.unlockwv = 10;
                re.MAXLV = ItemsBugle.Count;
                break;
            // This case reads the ItemsHeartOfAngel table and stamps unlockwv 18 on it; no case in
            // this switch is labelled ItemsEnum.ItemsHeartOfAngel.
            case ItemsEnum.ItemsArrowVolley:
                if (Lv > ItemsHeartOfAngel.Count - 1) {
                    Lv = ItemsHeartOfAngel.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                re = ItemsHeartOfAngel[Lv];
                re.unlockwv = 18;
                re.MAXLV = ItemsHeartOfAngel.Count;
                break;
            case ItemsEnum.ItemsSpartansouls:
                if (Lv > ItemsSpartansouls.Count - 1) {
                    Lv = ItemsSpartansouls.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                re = ItemsSpartansouls[Lv];
                re.unlockwv = 30;
                re.MAXLV = ItemsSpartansouls.Count;
                break;
            case ItemsEnum.ItemsBoulder:
                if (Lv > ItemsBoulder.Count - 1) {
                    Lv = ItemsBoulder.Count - 1;
                }
                if (Lv < 0) Lv = 0;
                re = ItemsBoulder[Lv];
                re.unlockwv = 60;
                re.MAXLV = ItemsBoulder.Count;
                break;
        }

        return re;
    }
}
