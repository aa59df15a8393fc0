using System;
using UnityEngine;

// What the map and upgrade scenes and their prefabs hold, built as the scenes would hold them.
public static class Scenes
{
	/// <summary>
	/// Local position is kept (false), so each part's layout stays relative to its parent.
	/// </summary>
	public static GameObject Part(GameObject parent, string name, params Type[] types)
	{
		GameObject go = PlayerLoop.NewPrefab(name, types);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>
	/// Reuses T if it came with the types given, and adds it otherwise.
	/// </summary>
	static T Part<T>(GameObject parent, string name, params Type[] more) where T : Component
	{
		GameObject go = Part(parent, name, more);
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	// the stages' limits as the map scene's stagesData holds them: Stage N lets N+2 units in (7 at most) and leaves 10% unfilled;
	// the Gold card comes from Stage 2 on, Boom from Stage 4
	public static void StageData()
	{
		Global.canfill.Clear();
		// Stays inactive until the list is filled, so the component wakes with all 64 stages.
		GameObject go = PlayerLoop.NewInactive("stagesData", typeof(stagesData));
		stagesData data = go.GetComponent<stagesData>();
		// For example, stage 1 lets in 3 units, stage 5 and above let in 7.
		for (int i = 1; i <= 64; i++)
			data.sts.myList.Add(new stagesData.stagesClass { name = "Stage" + i, CanfillRate = 10, MaxChacter = Math.Min(i + 2, 7), Card_Invalid = true, Card_Glod = i > 1, Card_Boom = i > 3 });
		go.SetActive(true);
	}

	// the NGUI map: bulidMaps with its ui (the top bar) and maps (mapsCam, LVdian1..64, a background, the map picture)
	public static void Map()
	{
		StageData();
		GameObject maps = Part(null, "maps", typeof(mapsCam));
		UIScrollView sv = Part<UIScrollView>(maps, "UIsv");
		maps.GetComponent<mapsCam>().UIsv = sv;
		// Tiles sit 100 apart, and odd stages are raised by 50.
		for (int i = 1; i <= 64; i++) Part(sv.gameObject, "LVdian" + i, typeof(LVdian)).transform.localPosition = new Vector3(i * 100, (i % 2) * 50, 0);
		Part<mapsBG>(sv.gameObject, "bg1", typeof(UISprite)).scollview = sv.transform;
		Part<mapitem>(maps, "mapitem").mapSprit = Part<UISprite>(maps, "mappic2");
		Placeholders.Fill(maps);
		GameObject ui = Part(null, "UITop", typeof(UITop));
		Placeholders.Fill(ui);
		// Stays inactive until ui and maps are assigned.
		GameObject b = PlayerLoop.NewInactive("bulidMaps", typeof(bulidMaps));
		b.GetComponent<bulidMaps>().ui = ui;
		b.GetComponent<bulidMaps>().maps = maps;
		b.SetActive(true);
	}

	static ChooseSlotContainer SlotBar(GameObject root)
	{
		ChooseSlotContainer bar = Part<ChooseSlotContainer>(root, "slotContainer");
		// Seven slots, the most any stage lets in.
		for (int i = 0; i < 7; i++)
		{
			SelectedSlot s = Part<SelectedSlot>(bar.gameObject, "slot" + i);
			s.chacter = Chacter.None;
			bar.slotList.Add(s);
		}
		bar.fightBtn = Part<UIButton>(bar.gameObject, "NextBtn");
		bar.fillChacterConter = Part<LEVELContainer>(bar.gameObject, "fill");
		return bar;
	}

	/// <summary>
	/// This order names the tiles: ItemsCnt1 Peasants up to ItemsCnt5 SergeantSwordsmen.
	/// </summary>
	static readonly Chacter[] tiles = { Chacter.Peasants, Chacter.Swordsmen, Chacter.Pikemen, Chacter.Archers, Chacter.SergeantSwordsmen };

	// the ChooseTit prefab: the slot bar with seven slots and the fight button NextBtn, the unit tiles ItemsCnt1..5
	public static void ChooseTitPrefab()
	{
		GameObject root = Part(null, "ChooseTit", typeof(UIRoot), typeof(ChooseTit));
		ChooseSlotContainer bar = SlotBar(root);
		root.GetComponent<ChooseTit>().slotContainer = bar;
		for (int i = 0; i < tiles.Length; i++)
		{
			ItemsCnt tile = Part<ItemsCnt>(root, "ItemsCnt" + (i + 1));
			tile.chacter = tiles[i];
			tile.clickChoose = Part<UIToggle>(tile.gameObject, "clickChoose", typeof(UISprite), typeof(BoxCollider));
		}
		Placeholders.Fill(root);
		bar.fillChacterConter.Item = null; // the slot bar's level row has no item of its own
		// Registered under the path the game loads it from.
		Resources.Register("UIN/ChooseTit", root);
	}

	// the older ChooseArmyTit prefab: the same slot bar, and ChooseItems tiles
	public static void ChooseArmyTitPrefab()
	{
		GameObject root = Part(null, "ChooseArmyTit", typeof(ChooseArmyTit));
		ChooseSlotContainer bar = SlotBar(root);
		root.GetComponent<ChooseArmyTit>().slotContainer = bar;
		for (int i = 0; i < tiles.Length; i++)
		{
			ChooseItems tile = Part<ChooseItems>(root, "ChooseItems" + (i + 1));
			tile.chacter = tiles[i];
			tile.clickChoose = Part<UIToggle>(tile.gameObject, "clickChoose", typeof(UISprite));
		}
		Placeholders.Fill(root);
		bar.fillChacterConter.Item = null;
		Resources.Register("UI/ChooseArmyTit", root);
	}

	// the NomoreCampsTit prefab: its life timer label is the scene's "retimeShow", found by name
	public static void NomoreCampsTitPrefab()
	{
		GameObject root = Part(null, "NomoreCampsTit", typeof(NomoreCampsTit));
		Placeholders.Fill(root);
		// Cleared after Fill, so the pop-up looks the label up by name.
		root.GetComponent<NomoreCampsTit>().retimeShow = null;
		Resources.Register("UI/NomoreCampsTit", root);
	}

	static GameObject AddButtons(GameObject content, params string[] names)
	{
		foreach (string n in names) Part(content, n, typeof(UISprite), typeof(UIButton));
		return content;
	}

	// the upgrade scene: upgradeBuild with its upgradeRoot (upgradeMain, four tabs, a row of each kind, the coins label)
	public static upgradeMain Upgrade()
	{
		GameObject root = Part(null, "UpgradeRoot", typeof(upgradeMain));
		Part(root, "BackBtn", typeof(UISprite));
		upgradeMain m = root.GetComponent<upgradeMain>();
		m.armyContainer = Part(root, "armyContainer");
		m.campContainer = Part(root, "campContainer");
		m.itemContainer = Part(root, "itemContainer");
		m.cardsContainer = Part(root, "cardsContainer");
		m.armyBtn = Part<UpgradeMenuBtn>(root, "armyBtn");
		m.campBtn = Part<UpgradeMenuBtn>(root, "campBtn");
		m.campBtn.menuTpye = UpgradeMenuenum.Camp;
		m.itemBtn = Part<UpgradeMenuBtn>(root, "itemBtn");
		m.itemBtn.menuTpye = UpgradeMenuenum.Items;
		m.cardsBtn = Part<UpgradeMenuBtn>(root, "cardsBtn");
		m.cardsBtn.menuTpye = UpgradeMenuenum.Cards;
		Part(root, "coins", typeof(UILabel), typeof(upgradeGetCoins));

		ArmyItems army = Part<ArmyItems>(m.armyContainer, "Peasants");
		army.unlockcontent = AddButtons(Part(army.gameObject, "unlockcontent"), "ATKAddBtn", "DEFAddBtn", "HPAddBtn", "SPDAddBtn");
		army.CriIco = Part<UISprite>(army.gameObject, "CriIco");
		AddButtons(army.CriIco.gameObject, "CRIAddBtn");
		foreach (Chacter c in new[] { Chacter.Camp, Chacter.Card_Supply })
		{
			CampItems camp = Part<CampItems>(m.campContainer, c.ToString());
			camp.chacter = c;
			camp.unlockcontent = AddButtons(Part(camp.gameObject, "unlockcontent"), "AddBtn");
		}
		ItemItems item = Part<ItemItems>(m.itemContainer, "ItemsGodsFinger");
		item.unlockcontent = AddButtons(Part(item.gameObject, "unlockcontent"), "AddBtn");
		foreach (Chacter c in new[] { Chacter.Card_Boom, Chacter.Card_Glod })
		{
			cardsItems card = Part<cardsItems>(m.cardsContainer, c.ToString());
			card.chacter = c;
			card.addBtn = Part(card.gameObject, "addBtn", typeof(UISprite));
		}
		Placeholders.Fill(root);

		GameObject b = PlayerLoop.NewInactive("upgradeBuild", typeof(upgradeBuild));
		b.GetComponent<upgradeBuild>().upgradeRoot = root;
		b.SetActive(true);
		// Lets upgradeBuild set up the scene before the upgradeMain that is then present is
		// returned.
		PlayerLoop.Run(0.5f);
		return UnityEngine.Object.FindObjectOfType<upgradeMain>();
	}
}
