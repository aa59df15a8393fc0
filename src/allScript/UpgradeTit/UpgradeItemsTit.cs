/*
 * Shows an upgrade popup for one consumable item and charges soft currency from the same balance
 * as the army popup. Start disables every UICamera except those named with "teach" and places this
 * popup's camera on top. The close path restores the highest remaining camera. init reads the
 * item's current and next level data to fill the before and after labels and the price. doUpgrade
 * writes the new level into the five-field "Items" entry of Global.CharactersSlot, saves it,
 * signals the opener with "setdata" and closes. A coroutine refreshes the balance label every
 * second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpgradeItemsTit : MonoBehaviour
{
    public ItemsEnum thisitems;
    public UISprite ico;
    public UILabel chacterName;
    public UISprite canshu1Ico;
    public UILabel canshu1dataNow;
    public UILabel canshu1dataAfter;
    public UISprite canshu2Ico;
    public UILabel canshu2dataNow;
    public UILabel canshu2dataAfter;
    public UILabel useCoins;
    public UILabel HasCoins;
    int needCoins;
    /// <summary>
    /// Data for the level held when init ran. Both the price and the level cap in doUpgrade come
    /// from it.
    /// </summary>
    ItemClass thisdata;

    GameObject fromoBj;
    public UIWidget container;
    public UICamera uic;
    /// <summary>
    /// Camera snapshot taken in Start and used by Behitdone to hand input back.
    /// </summary>
    UICamera[] Array;
    float max = 0;
    Camera uca;
    private bool isclick = false;

    void Awake()
    {
        container.width = Screen.width;
        container.height = Screen.height;
        gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
        container.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
    }
    void Start()
    {
        Array = (UICamera[])FindObjectsOfType(typeof(UICamera));
        foreach (UICamera c in Array)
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
        uic.enabled = true;
        uca = uic.GetComponent<Camera>();
        uca.depth = max + 1;
        LeanTween.scale(container.gameObject, new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeOutBack);

        // Unlike the army popup, the balance refresh starts here, so it runs once per popup even
        // if init is called again.
        StartCoroutine("gethasCoins");
        Global.blurBg();
    }
    public void init(ItemsEnum itms, GameObject parentObj)
    {
        fromoBj = parentObj;
        thisitems = itms;
        // The current level and the next level are both looked up, giving the before and after
        // columns.
        thisdata = ItemsValues.getData(itms, Global.getItemsNowLv(itms));
        needCoins = thisdata.NeedCoins;
        useCoins.text = needCoins.ToString("#,###");
        chacterName.text = Localization.Get(thisitems.ToString());
        ico.spriteName = thisitems.ToString() + "112";

        canshu1dataNow.text = thisdata.attackValue.ToString();
        canshu2dataNow.text = thisdata.stime.ToString();
        ItemClass nextdata=ItemsValues.getData(itms, Global.getItemsNowLv(itms) + 1);
        canshu1dataAfter.text = nextdata.attackValue.ToString();
        canshu2dataAfter.text =  nextdata.stime.ToString();

        if (thisitems == ItemsEnum.ItemsBugle)
        {
            canshu1Ico.spriteName = "SPDIcoAdd";
            // These items store a multiplier and display the bonus over 1 as a percentage. For
            // example, 1.25 shows as "25%".
            canshu1dataNow.text = ((thisdata.attackValue - 1)*100).ToString() + "%";
            canshu1dataAfter.text = ((nextdata.attackValue - 1) * 100).ToString() + "%";
        }
        else if (thisitems == ItemsEnum.ItemsArrowVolley)
        {
            canshu2Ico.gameObject.SetActive(false);
            canshu1dataNow.text = canshu1dataNow.text;
            canshu1dataAfter.text = canshu1dataAfter.text;
        }
        else if (thisitems == ItemsEnum.ItemsSpartansouls)
        {
            canshu1Ico.spriteName = "AttackIcoAdd";
            canshu1dataNow.text = ((thisdata.attackValue - 1) * 100).ToString() + "%";
            canshu1dataAfter.text = ((nextdata.attackValue - 1) * 100).ToString() + "%";
        }
        else if (thisitems == ItemsEnum.ItemsBoulder)
        {
            // Boulder and ArrowVolley show only the first stat, so the second icon is hidden.
            canshu2Ico.gameObject.SetActive(false);
        }

    }
    public void doUpgrade()
    {
        
        if (int.Parse(Global.GetItems10(ItemsEnum.bsc)) >= needCoins)
        {
            // Set only after the coin check passes, so a press without enough coins can be
            // repeated after buying more.
            if (!isclick) { isclick = true; } else { return; }
            int levellv = Global.getItemsNowLv(thisitems);
            // At the cap nothing is charged or saved, and the popup just closes.
            if (levellv + 1 <= thisdata.MAXLV)
            {
                Global.AddItemsCount(ItemsEnum.bsc, 0 - thisdata.NeedCoins, true);
                // The "Items" entry holds one level per item in this order: GodsFinger, Bugle,
                // ArrowVolley, Spartansouls and Boulder. Fewer than five fields makes the rebuild
                // below throw.
                string shuzu = Global.CharactersSlot["Items"].ToString();
                string[] last = shuzu.Split(',');
                switch (thisitems)
                {
                    case ItemsEnum.ItemsGodsFinger:
                        last[0] = (levellv + 1).ToString();
                        break;
                    case ItemsEnum.ItemsArrowVolley:
                        last[2] = (levellv + 1).ToString();
                        break;
                    case ItemsEnum.ItemsBugle:
                        last[1] = (levellv + 1).ToString();
                        break;
                    case ItemsEnum.ItemsSpartansouls:
                        last[3] = (levellv + 1).ToString();
                        break;
                    case ItemsEnum.ItemsBoulder:
                        last[4] = (levellv + 1).ToString();
                        break;
                    default:
                        break;

                }
                Global.CharactersSlot["Items"] = last[0] + "," + last[1] + "," + last[2] + "," + last[3] + "," + last[4];
                ES2.Save(Global.CharactersSlot, "Global.png?tag=CharactersSlot" + IndexGreatUUID.jiamistr);

                // The opener gets "setdata" so it can redraw. No error is raised if it lacks that
                // method.
                fromoBj.SendMessage("setdata", SendMessageOptions.DontRequireReceiver);
                NGUITools.PlaySound(Global.ADO_LevelUp);
                closeTit();
            }
            else
            {
                closeTit();
            }
        }
        else
        {
            GameObject.Instantiate(Resources.Load("UI/NoCoinsTit"));
        }
    }
    public IEnumerator gethasCoins()
    {
        HasCoins.text = int.Parse(Global.GetItems10(ItemsEnum.bsc)).ToString("#,##0");
        yield return new WaitForSeconds(1f);
        StartCoroutine("gethasCoins");
    }

    public void close()
    {
        NGUITools.PlaySound(Global.ADO_menuCancel);
        closeTit();
    }
    void closeTit()
    {
        LeanTween.scale(container.gameObject, new Vector3(0f, 0f, 1f), 0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(Behitdone);
        // The blur is removed at the start of the shrink here, while the army popup removes it
        // only after the tween completes.
        Global.blurBgCancen();
    }
    private void Behitdone()
    {
        container.gameObject.SetActive(false);
        // Setting -1 also excludes this camera from the search, which needs a depth above -1.
        uic.GetComponent<Camera>().depth = -1;
        float depthMax = -1;
        UICamera nextCam = null;
        foreach (UICamera uc in Array)
        {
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

        Destroy(this.gameObject);
    }

    public void buyCoins()
    {
        NGUITools.PlaySound(Global.ADO_Click);
        shop mm = ((GameObject)Instantiate(Resources.Load("steam/Shop"))).GetComponent<shop>();
        // The shop opens over this popup, and the one-second refresh then shows the new balance.
        mm.shopType = 0;
    }
}
