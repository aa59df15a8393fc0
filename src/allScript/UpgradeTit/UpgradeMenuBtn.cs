/*
 * Shows one tab button in the upgrade menu and switches its look between selected and unselected.
 * The caption is a sprite whose name comes from a localization key, so each language can supply
 * its own artwork. The selected variant adds "S" to that name. setSelected also swaps the
 * backgrounds, the label gradient and the label anchors.
 */
using UnityEngine;

public class UpgradeMenuBtn : MonoBehaviour
{
    public UpgradeMenuenum menuTpye;
    public UILabel menuTxt;
    public UISprite bg;
    public UISprite selectedbg;
    public UISprite mtxt;
    /// <summary>
    /// Start only sets the unselected caption sprite. Backgrounds, colours and anchors stay as in
    /// the scene until setSelected is called.
    /// </summary>
    void Start()
    {
        switch (menuTpye)
        {
            case UpgradeMenuenum.Army:
                mtxt.spriteName = Localization.Get("armyTxt");
                break;
            case UpgradeMenuenum.Camp:
                mtxt.spriteName =  Localization.Get("campText");
                break;
            case UpgradeMenuenum.Items:
                mtxt.spriteName =  Localization.Get("itemsText");
                break;
            case UpgradeMenuenum.Cards:
                mtxt.spriteName =  Localization.Get("cardsText");
                break;
        }
    }
    public void setSelected(bool isSelected)
    {
        // Selected tabs hide the plain background, show the highlight and use a yellow-to-red
        // gradient on the label.
        if (isSelected)
        {
            bg.enabled = false;
            selectedbg.gameObject.SetActive(true);
            menuTxt.gradientTop = new Color32(255, 248, 0, 255);
            menuTxt.gradientBottom = new Color32(255, 88, 88, 255);
            // The Camp tab uses its own left offset. The other tabs share one set of anchor
            // values.
            if (menuTpye == UpgradeMenuenum.Camp)
            {
                
                // Each Set takes a relative position on bg plus a pixel offset. Here the label
                // starts 8% of bg's width before its left edge.
                menuTxt.leftAnchor.Set(bg.transform, -0.08f, 0);
                menuTxt.topAnchor.Set(bg.transform, 0.5819671f, 0);
                menuTxt.bottomAnchor.Set(bg.transform, 0.02459016f, 0);
                 
            }
            else
            {
                menuTxt.leftAnchor.Set(bg.transform, 0.03092784f, -1);
                menuTxt.topAnchor.Set(bg.transform, 0.5819671f, 0);
                menuTxt.bottomAnchor.Set(bg.transform, 0.02459016f, 0);
            }
           

            switch (menuTpye)
            {
                case UpgradeMenuenum.Army:
                    // The selected artwork is the localized name with "S" appended. If "armyTxt"
                    // yields "ArmyEN", the sprite becomes "ArmyENS".
                    mtxt.spriteName =  Localization.Get("armyTxt")+"S";
                    break;
                case UpgradeMenuenum.Camp:
                    mtxt.spriteName =  Localization.Get("campText")+"S";
                    break;
                case UpgradeMenuenum.Items:
                    mtxt.spriteName =  Localization.Get("itemsText")+"S";
                    break;
                case UpgradeMenuenum.Cards:
                    mtxt.spriteName =  Localization.Get("cardsText")+"S";
                    break;
            }
        }
        else
        {

            bg.enabled = true;
            selectedbg.gameObject.SetActive(false);
            // Unselected tabs use a yellow-green to white gradient, and the label bottom sits
            // higher on bg than when selected.
            menuTxt.gradientTop = new Color32(220, 255, 0, 255);
            menuTxt.gradientBottom = new Color32(255, 255, 255, 255);

            if (menuTpye == UpgradeMenuenum.Camp)
            {
               
                menuTxt.leftAnchor.Set(bg.transform, 0f, -1);
                menuTxt.topAnchor.Set(bg.transform, 0.5819672f, 0);
                menuTxt.bottomAnchor.Set(bg.transform, 0.09016393f, 0);
                
            }
            else
            {
                menuTxt.leftAnchor.Set(bg.transform, 0.08247422f, 0);
                menuTxt.topAnchor.Set(bg.transform, 0.5819671f, 0);
                menuTxt.bottomAnchor.Set(bg.transform, 0.09016392f, 0);
            }

            switch (menuTpye)
            {
                case UpgradeMenuenum.Army:
                    // This restores the plain caption sprite that Start also sets.
                    mtxt.spriteName = Localization.Get("armyTxt");
                    break;
                case UpgradeMenuenum.Camp:
                    mtxt.spriteName =  Localization.Get("campText");
                    break;
                case UpgradeMenuenum.Items:
                    mtxt.spriteName =  Localization.Get("itemsText");
                    break;
                case UpgradeMenuenum.Cards:
                    mtxt.spriteName =  Localization.Get("cardsText");
                    break;
            }
        }
    }
}
