/*
 * Publishes effect prefabs set in the Inspector into static fields of Global when this component
 * awakes, so other code can reach them through Global without a reference to this object.
 * Character prefabs go into the Global.No table, keyed by the string names of Chacter members.
 * Code that reads these fields should run only after this Awake; another instance would write its
 * own prefabs over them.
 */
using UnityEngine;

public class EEF : MonoBehaviour {

    public GameObject NewEffect_3, NewEffect_4, NewEffect_5, NewEffect_6;
    public GameObject Explosion_12;
    /// <summary>
    /// No1 to No13 are paired in order with the thirteen Chacter keys in Awake, so reordering
    /// either list changes which prefab a key gets.
    /// </summary>
    public GameObject No1, No2, No3, No4, No5, No6, No7, No8, No9, No10, No11, No12, No13;

    public GameObject bloodsmall;
    public GameObject addBloodEff;
    public GameObject wizardsBallEff;
    public GameObject wizardslightEff;
    public GameObject ENHeff;
    public GameObject baojiBoom;
    public GameObject egateWallBehit, egateWoodBehit, egateiceBehit;

    public GameObject Tapguang;

    public GameObject[] hitObj;
    public GameObject[] baojiObj;

    public GameObject rockBoom;

    public GameObject cardboom, cardboomGround;
    public GameObject Card_Trick0Pr, Card_Trick1Pr, Card_Frozen0, Card_Frozen1;
    public GameObject iceblock;

    private void Awake()
    {
        // Unity adds "(Clone)" to instantiated objects; removing it keeps the prefab's name on a
        // spawned copy.
        gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);

        // The key is the member name as text, for example "Archers", not the enum value.
        Global.No[Chacter.Archers.ToString()] = No1;
        Global.No[Chacter.ArmouredSwordsmen.ToString()] = No2;
        Global.No[Chacter.EagleWarrior.ToString()] = No3;
        Global.No[Chacter.FeudalKnights.ToString()] = No4;
        Global.No[Chacter.Peasants.ToString()] = No5;
        Global.No[Chacter.Pikemen.ToString()] = No6;
        Global.No[Chacter.RoyalGuards.ToString()] = No7;
        Global.No[Chacter.RoyalKnights.ToString()] = No8;
        Global.No[Chacter.SergeantSwordsmen.ToString()] = No9;
        Global.No[Chacter.Swordsmen.ToString()] = No10;
        Global.No[Chacter.Warlock.ToString()] = No11;
        Global.No[Chacter.Wizards.ToString()] = No12;
        Global.No[Chacter.Coins.ToString()] = No13;

        Global.bloodsmall = bloodsmall;
        Global.addBloodEff = addBloodEff;
        Global.wizardsBallEff = wizardsBallEff;
        Global.wizardslightEff = wizardslightEff;
        Global.ENHeff = ENHeff;
        // Explosion_12 is published under another name, Global.boom.
        Global.boom = Explosion_12;
        Global.baojiBoom = baojiBoom;
        Global.egateWallBehit = egateWallBehit;
        Global.egateWoodBehit = egateWoodBehit;
        Global.egateiceBehit = egateiceBehit;

        Global.Tapguang = Tapguang;

        // Arrays are reference types, so Global shares these arrays with this component rather
        // than copying their elements.
        Global.hitObj = hitObj;
        Global.rockBoom = rockBoom;

        Global.baojiObj = baojiObj;

        Global.cardboom = cardboom;
        Global.cardboomGround = cardboomGround;
        Global.Card_Trick0Pr = Card_Trick0Pr;
        Global.Card_Trick1Pr = Card_Trick1Pr;
        Global.Card_Frozen0 = Card_Frozen0;
        Global.Card_Frozen1 = Card_Frozen1;
        Global.iceblock = iceblock;
    }
}
