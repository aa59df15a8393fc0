/*
 * Shows a popup for upgrading one unit stat and charges the soft currency read and spent through
 * Global.GetItems10 and Global.AddItemsCount with ItemsEnum.bsc. Start raises this popup's UI
 * camera above every other one and disables the rest, except cameras whose names contain "teach".
 * Closing restores the highest remaining camera. init fills the labels and stores the price and
 * the opener object. doUpgrade bumps one level field in Global.CharactersSlot, saves it, tells the
 * opener to refresh through "setdata", then closes. A one-second coroutine keeps the balance label
 * current, so coins bought through buyCoins show up while the popup is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class UpgradeArmyTit : MonoBehaviour
{
    public UpgradeArmyTitEnmu thisType;
    public Chacter chacter;
    public UILabel titTxt;
    public UISprite ico;
    public UILabel chacterName;
    public UILabel dataNow;
    public UILabel dataAfter;
    public UILabel useCoins;
    public UILabel HasCoins;
    public UISprite headIco;
    /// <summary>
    /// Price passed to init. doUpgrade compares the balance against this value, but the amount it
    /// deducts comes from the level table.
    /// </summary>
    int needCoins;


    /// <summary>
    /// Opener passed to init. It receives "setdata" after a successful upgrade so it can redraw its
    /// own figures.
    /// </summary>
    GameObject fromoBj;
    public UIWidget container;
    public UICamera uic;
    /// <summary>
    /// Snapshot of every UICamera taken in Start. Behitdone searches it to re-enable a camera, so
    /// cameras created later are never restored.
    /// </summary>
    public UICamera[] Array;
    float max = 0;
    Camera uca;
    public UISprite ico1;
    /// <summary>
    /// Set by the first doUpgrade that passes the coin check. Later calls return at once while the
    /// close tween runs, so one press cannot charge twice.
    /// </summary>
    private bool isclick = false;

    void Awake()
    {
        // The container covers the whole screen and starts at 1% scale, so the tween in Start can
        // grow it into view.
        container.width = Screen.width;
        container.height = Screen.height;

        gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
        container.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

    }
	void Start ()
    {
        // Records the highest camera depth and disables input on every camera whose name lacks
        // "teach", so only this popup and tutorial cameras react.
        Array = (UICamera[]) FindObjectsOfType(typeof(UICamera));
        foreach (UICamera  c in Array)
        {
            if (c.GetComponent<Camera>().depth > max)
            {
                max = c.GetComponent<Camera>().depth;
            }
            if (c.name.IndexOf("teach") == -1)
            {
                c.enabled = false;
            }
        }
        uic.enabled= true;
        uca = uic.GetComponent<Camera>();
        // With cameras at depths 0 and 2, max is 2 and this camera gets depth 3, drawing above
        // everything else.
        uca.depth = max + 1;

        // Grows from 0.01 to full size in 0.2 s, and the back ease overshoots slightly before
        // settling.
        LeanTween.scale(container.gameObject, new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeOutBack );

        Global.blurBg();
    }
    /// <summary>
    /// The caller supplies the values shown. The stat type only picks the title key and head icon,
    /// and the card checks after the switch can replace the title and icons.
    /// </summary>
    public void init(UpgradeArmyTitEnmu tp, Chacter chter, float datanow, float dataafter, int usercoins, GameObject parentObj)
    {
        needCoins = usercoins;
        thisType = tp;
        chacter = chter;
        chacterName.text = Localization.Get(chacter.ToString());
        ico.spriteName = chacter.ToString() + "112";
        dataNow.text = datanow.ToString();
        dataAfter.text = dataafter.ToString();
        // "#,###" prints 12345 as "12,345" but prints 0 as an empty string, unlike the "#,##0"
        // format used for the balance.
        useCoins.text = needCoins.ToString("#,###");

        switch (tp)
        {
            case UpgradeArmyTitEnmu.ATK:
                titTxt.text = Localization.Get("ATKtxt");
                headIco.spriteName = "AttackIco";
                break;
            case UpgradeArmyTitEnmu.DEF:
                titTxt.text = Localization.Get("DEFtxt"); 
                headIco.spriteName = "DefIco";
                break;
            case UpgradeArmyTitEnmu.HP:
                titTxt.text = Localization.Get("HPtxt"); 
                headIco.spriteName = "HPIco";
                break;
            case UpgradeArmyTitEnmu.SPD:
                titTxt.text = Localization.Get("SPDtxt"); 
                headIco.spriteName = "SPDIco";
                break;
            case UpgradeArmyTitEnmu.CRI:
                titTxt.text = Localization.Get("CRItxt"); 
                // Only the crit values get a percent sign. The numbers themselves are shown as
                // passed in.
                dataNow.text = dataNow.text + "%";
                dataAfter.text = dataAfter.text + "%";
                headIco.spriteName = "CriIco";
                break;
            case UpgradeArmyTitEnmu.Heal:
                titTxt.text = Localization.Get("HealTxt");
                headIco.spriteName ="HPIcoAdd";
                break;
            case UpgradeArmyTitEnmu.SPDAdd:
                titTxt.text = Localization.Get("SPDtxt");
                headIco.spriteName = "SPDIcoAdd";
                break;
            case UpgradeArmyTitEnmu.ATKAdd:
                titTxt.text = Localization.Get("ATKtxt");
                headIco.spriteName = "AttackIcoAdd";
                break;
            case UpgradeArmyTitEnmu.Coins:
                titTxt.text = Localization.Get("Coinstxt");
                headIco.spriteName = "Coinslitte";
                break;
            default:
                break;
                 
        }
        fromoBj = parentObj;
       
        // Started here rather than in Start, so calling init a second time starts a second refresh
        // loop.
        StartCoroutine("gethasCoins");

        // Card entries override the icons and title set earlier. Card_Glod shows a single icon,
        // and the other cards pair a "0" and a "1" sprite.
        if (chacter == Chacter.Card_Glod)
        {
            ico.spriteName = chacter.ToString();
            ico1.gameObject.SetActive(false);
            titTxt.text = Localization.Get(Chacter.Card_Glod.ToString());
         }
        else if (chacter == Chacter.Card_Boom)
        {
            ico.spriteName = chacter.ToString() + "0";
            ico1.spriteName = chacter.ToString()+"1";
            titTxt.text = Localization.Get("ATK");
        }
        else if (chacter == Chacter.Card_Backup)
        { 
            ico.spriteName = chacter.ToString() + "0";
            ico1.spriteName = chacter.ToString()+"1";
            titTxt.text = Localization.Get("Soliderstxt");
        }
        else if (chacter == Chacter.Card_Frozen)
        { 
            ico.spriteName = chacter.ToString() + "0";
            ico1.spriteName = chacter.ToString()+"1";
            titTxt.text = Localization.Get("time");
        }else if (chacter == Chacter.Card_Supply)
        {
            titTxt.text = Localization.Get("time");
        }
       
    }

    public void doUpgrade()
    {
        // The balance is stored as a string and parsed here. If it does not parse as an int, the
        // method throws before anything changes.
        if (int.Parse(Global.GetItems10(ItemsEnum.bsc)) >= needCoins)
        {
            if (!isclick) { isclick = true; } else { return; }
            // Each slot string is expected to hold six comma-separated fields, indexed 0 to 5. The
            // switch below maps stat types to fields: 0 attack, 1 defense, 2 HP, 3 speed and 4
            // crit.
            string shuzu = Global.CharactersSlot[chacter.ToString()].ToString();
            if (chacter == Chacter.Card_Glod)
            {
                // Card_Glod reads its levels from the Coins entry instead of its own.
                shuzu = Global.CharactersSlot[Chacter.Coins.ToString()].ToString();
            }

            string[] last = shuzu.Split(',');
            switch (thisType)
            {
                case UpgradeArmyTitEnmu.ATK:
                case UpgradeArmyTitEnmu.ATKAdd:
                    int lv = int.Parse(last[0]);
                    // Each table returns a Vector3 whose y is the cost of this level and whose z
                    // is the level cap.
                    Vector3 vd = AttackValues.getData(chacter, lv);
                    // For example, lv 4 with z 10 gives 5 ≤ 10, so vd.y is deducted and field 0
                    // becomes "5". At lv 10 nothing is charged, but the slot is still rewritten,
                    // saved and the popup closes.
                    if (lv + 1 <= (int)vd.z)
                    {
                        Global.AddItemsCount(ItemsEnum.bsc, 0- (int)vd.y,true);
                        last[0] = (lv + 1).ToString();
                        
                    }
                    break;
                case UpgradeArmyTitEnmu.DEF:
                    lv = int.Parse(last[1]);
                    vd = DefenseValues.getData(chacter, lv);
                    if (lv + 1 <= (int)vd.z)
                    {
                        Global.AddItemsCount(ItemsEnum.bsc, 0 - (int)vd.y, true);
                        last[1] = (lv + 1).ToString();
                    }
                    break;
                case UpgradeArmyTitEnmu.HP:
                    lv = int.Parse(last[2]);
                    vd = HPValues.getData(chacter, lv);
                    if (lv + 1 <= (int)vd.z)
                    {
                        Global.AddItemsCount(ItemsEnum.bsc, 0 - (int)vd.y, true);
                        last[2] = (lv + 1).ToString();
                    }
                    break;
                case UpgradeArmyTitEnmu.SPD:
                case UpgradeArmyTitEnmu.SPDAdd:

                    lv = int.Parse(last[3]);
                    vd = SpeedValues.getData(chacter, lv);
                    if (lv + 1 <= (int)vd.z)
                    {
                        Global.AddItemsCount(ItemsEnum.bsc, 0 - (int)vd.y, true);
                        last[3] = (lv + 1).ToString();
                    }

                    break;
                case UpgradeArmyTitEnmu.CRI:
                    lv = int.Parse(last[4]);
                    vd = CRIValues.getData(chacter, lv);
                    if (lv + 1 <= (int)vd.z)
                    {
                        Global.AddItemsCount(ItemsEnum.bsc, 0 - (int)vd.y, true);
                        last[4] = (lv + 1).ToString();
                    }
                    break;
                case UpgradeArmyTitEnmu.Heal:
                    // Heal and Coins share field 0 and the attack table with ATK.
                    lv = int.Parse(last[0]);
                    vd = AttackValues.getData(chacter, lv);
                    if (lv + 1 <= (int)vd.z)
                    {
                        Global.AddItemsCount(ItemsEnum.bsc, 0 - (int)vd.y, true);
                        last[0] = (lv + 1).ToString();
                    }
                    break;
                case UpgradeArmyTitEnmu.Coins:
                    lv = int.Parse(last[0]);
                    vd = AttackValues.getData(chacter, lv);
                    if (lv + 1 <= (int)vd.z)
                    {
                        Global.AddItemsCount(ItemsEnum.bsc, 0 - (int)vd.y, true);
                        last[0] = (lv + 1).ToString();
                    }
                    break;
                default:
                    break;

            }

            // Writing both entries keeps the Coins and Card_Glod slots equal. Rebuilding from
            // last[0..5] throws if the stored string had fewer than six fields.
            if (chacter == Chacter.Card_Glod)
            {
                Global.CharactersSlot[Chacter.Coins.ToString()] = last[0] + "," + last[1] + "," + last[2] + ","
                + last[3] + "," + last[4] + "," + last[5];
            }
            Global.CharactersSlot[chacter.ToString()] = last[0] + "," + last[1] + "," + last[2] + ","
                + last[3] + "," + last[4] + "," + last[5];

            // Persists the whole CharactersSlot table, not just the changed entry.
            ES2.Save(Global.CharactersSlot, "Global.png?tag=CharactersSlot" + IndexGreatUUID.jiamistr);

            // DontRequireReceiver keeps the call from logging an error if the opener has no
            // setdata method.
            fromoBj.SendMessage("setdata", SendMessageOptions.DontRequireReceiver);
            NGUITools.PlaySound(Global.ADO_LevelUp);
            closeTit();
        }
        else {
            GameObject.Instantiate(Resources.Load("UI/NoCoinsTit"));
        }
    }

    public void close()
    {
        NGUITools.PlaySound(Global.ADO_menuCancel);
        closeTit();

    }

    /// <summary>
    /// Behitdone runs only after the 0.2 s shrink finishes, so camera restoration and destruction
    /// are deferred until then.
    /// </summary>
    void closeTit()
    {
        LeanTween.scale(container.gameObject, new Vector3(0f, 0f, 1f), 0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(Behitdone);
        
    }
    private void Behitdone()
    {
        Global.blurBgCancen();
        container.gameObject.SetActive(false);
        // Dropping this camera to -1 also keeps it out of the search below, because a camera
        // qualifies only with depth above -1.
        uic.GetComponent<Camera>().depth = -1;
        float depthMax =  -1;
        UICamera nextCam = null;
        foreach (UICamera uc in Array)
        {
            // Picks the deepest camera that still exists, is not a "teach" camera and is not on
            // this object. From cameras at 0 and 2, the one at 2 is re-enabled.
            if (uc != null && uc.name.IndexOf("teach") == -1 && uc.gameObject.GetInstanceID() != this.gameObject.GetInstanceID() && depthMax < uc.GetComponent<Camera>().depth)
            {
                depthMax = uc.GetComponent<Camera>().depth;
                nextCam = uc;
            }
        }
        if (nextCam != null)
        {
            nextCam.enabled = true;
        }
        Global.isUI = false;

        // Destroying the object also stops the gethasCoins loop, which otherwise restarts itself
        // every second forever.
        Destroy(this.gameObject);
    }

    public IEnumerator gethasCoins()
    {
        HasCoins.text = int.Parse(Global.GetItems10(ItemsEnum.bsc)).ToString("#,##0");
        yield return new WaitForSeconds(1f);
        StartCoroutine("gethasCoins");
    }
    /// <summary>
    /// Opens the shop on top of this popup without closing it. The balance label catches up on the
    /// next one-second refresh.
    /// </summary>
    public void buyCoins()
    {
        NGUITools.PlaySound(Global.ADO_Click);
        shop mm =((GameObject)Instantiate(Resources.Load("steam/Shop"))).GetComponent<shop>();
        mm.shopType = 0;
    }

}
