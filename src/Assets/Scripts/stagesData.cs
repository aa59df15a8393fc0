/*
 * Builds per-stage lookup tables in Global from the list edited on this component. For each entry
 * it records the fill rate, the maximum character count and a list of card names, all keyed by the
 * entry's name. The tables are filled only while Global.canfill is empty, so a second instance or
 * a later Start leaves existing data untouched.
 */
using UnityEngine;
using System.Collections.Generic;
public class stagesData : MonoBehaviour {
    /// <summary>
    /// Settings for one stage; name is the key used in the Global tables.
    /// </summary>
    [System.Serializable]
    public class stagesClass
    {
        public string name;
        public float CanfillRate;
        public int MaxChacter;
        public bool Card_Invalid;
        public bool Card_Hourglass;
        public bool Card_Glod;
        public bool Card_Boom;
        public bool Card_Trick;
        public bool Card_Backup;
        public bool Card_Frozen;
        public bool Card_Armageddon;
        public stagesClass()
        {
            name = string.Empty;
        }
    }

    /// <summary>
    /// Wraps the list in a serializable class so Unity saves it and shows it as a field of the
    /// component.
    /// </summary>
    [System.Serializable]
    public class stageslistSerializable
    {
        [SerializeField]
        public List<stagesClass> myList = new List<stagesClass>();
    }
    public stageslistSerializable sts = new stageslistSerializable();
    void Start()
    {
        List<stagesClass> psoitionMarks = new List<stagesClass>();
        psoitionMarks = sts.myList;
        if (Global.canfill.Count == 0)
        {
            foreach (stagesClass mm in psoitionMarks)
            {
                    Global.canfill[mm.name] = mm.CanfillRate;
                    Global.maxChacter[mm.name] = mm.MaxChacter;
                    // Cards are appended in a fixed order, from Invalid first to Armageddon last.
                    // An entry with no card flags still gets a key, with an empty list.
                    List<string> mmarmyc = new List<string>();
                    if (mm.Card_Invalid)
                    {
                        mmarmyc.Add(Chacter.Card_Invalid.ToString());
                    }
                    if (mm.Card_Hourglass)
                    {
                        mmarmyc.Add(Chacter.Card_Hourglass.ToString());
                    }
                    if (mm.Card_Glod)
                    {
                        mmarmyc.Add(Chacter.Card_Glod.ToString());
                    }
                    if (mm.Card_Boom)
                    {
                        mmarmyc.Add(Chacter.Card_Boom.ToString());
                    }
                    if (mm.Card_Trick)
                    {
                        mmarmyc.Add(Chacter.Card_Trick.ToString());
                    }
                    if (mm.Card_Backup)
                    {
                        mmarmyc.Add(Chacter.Card_Backup.ToString());
                    }
                    if (mm.Card_Frozen)
                    {
                        mmarmyc.Add(Chacter.Card_Frozen.ToString());
                    }
                    if (mm.Card_Armageddon)
                    {
                        mmarmyc.Add(Chacter.Card_Armageddon.ToString());
                    }
                    Global.stagecard[mm.name] = mmarmyc;

            }
        }
    }
}
