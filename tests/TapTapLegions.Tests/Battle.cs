/*
 * Builds the battle scene for the tests out of bare GameObjects, with the fields and child parts
 * the game's components read. Start resets the host, boots it, sets the level and then calls
 * Build. Build wires the effects, the BattleManager and its unit prefabs, the battlefield with the
 * camp, one gate and one wave per gate, the deck and the HUD, and it clears the static lists first
 * so it can run again when the scene reloads. Unit, Enemy, Send, Marker and Item then add pieces
 * during a test; Enemy and Send take the newest CharacterBase to be the last one FindObjectsOfType
 * returns.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// What the battle scene ("gameSenseTEST") and its prefabs hold, built as the scene would hold them. The road runs
// along x; a unit's body meets the whole road (lanes run in y and z), so units in any lane meet.
public static class Battle
{
	/// <summary>
	/// these statics are overwritten by every Build, so after a scene reload they point at the new
	/// scene's objects.
	/// </summary>
	public static BattleManager Manager;
	public static stage1 Stage;
	public static BattleUI_Items Deck;
	public static Bat_UI Hud;
	public static GameObject Units;
	public static List<GameObject> Gates = new List<GameObject>();
	public static List<GameObject> Waves = new List<GameObject>();

	/// <summary>
	/// gives a unit body the stats and child parts CharacterBase reads: a collider only 1.5 wide
	/// along x, attack reach 2, attack 10, the given HP, and "anima", "shadow" and "blood" children
	/// with a 100 by 10 blood bar.
	/// </summary>
	static void Body(GameObject u, Chacter ch, TeamEnum team, float hp)
	{
		u.GetComponent<BoxCollider>().size = new Vector3(1.5f, 100f, 100f);
		CharacterBase cb = u.GetComponent<CharacterBase>();
		cb.thisCharacater = ch;
		cb.thisTeam = team;
		cb.AttackDistance = 2f;
		cb.HPValue = hp;
		cb.AttackValue = 10f;
		cb.anima = Scenes.Part(u, "anima", typeof(SkeletonAnimation)).GetComponent<SkeletonAnimation>();
		cb.shadow = Scenes.Part(u, "shadow", typeof(tk2dSprite));
		cb.bloodSlot = Scenes.Part(u, "blood", typeof(tk2dSlicedSprite)).GetComponent<tk2dSlicedSprite>();
		cb.bloodSlot.dimensions = new Vector2(100, 10);
	}

	// a unit prefab, named after its Chacter
	public static GameObject Unit(Chacter ch, TeamEnum team, float hp = 60f)
	{
		// the prefab carries BoxCollider, CharacterBase and CharaterBrige, and it is named
		// ch.ToString(), so Peasants gives a prefab called "Peasants".
		GameObject u = Scenes.Part(null, ch.ToString(), typeof(BoxCollider), typeof(CharacterBase), typeof(CharaterBrige));
		Body(u, ch, team, hp);
		Placeholders.Fill(u);
		return u;
	}

	// an enemy that walks in at the current gate, as the wave markers call for it
	public static CharacterBase Enemy(Chacter ch, float hp, float atk)
	{
		// the zeros fill the arguments the tests leave unset; the call returns nothing, so the new
		// enemy is found afterwards.
		BattleManager.CreatEnEmy(ch, atk, 0, hp, 0, 0, 0);
		CharacterBase[] all = Object.FindObjectsOfType<CharacterBase>();
		// takes the last element to be the enemy just made; this holds only while newer objects
		// come last in FindObjectsOfType's result.
		return all[all.Length - 1];
	}

	// a fresh game at that stage, in its battle scene
	public static void Start(int level, int unlock)
	{
		Host.Fresh();
		// the boot is disposed before the level is set, so the values set here replace the
		// LevelNow that the boot loads from the save.
		Host.Boot().Dispose();
		Global.LevelNow = level;
		Global.LevelUnlock = unlock;
		// Build must come after LevelNow is set because it names the stage after it: Start(2, 2)
		// builds "Stage2".
		Build();
	}

	// a tapped unit, put where the test needs it
	public static CharacterBase Send(Chacter ch, float x)
	{
		BattleManager.battlemanager.CreatCharacater(ch);
		CharacterBase cb = Object.FindObjectsOfType<CharacterBase>().Last();
		// only x is set; y and z stay where creation put them, so the unit keeps the lane it
		// spawned in.
		cb.transform.localPosition = new Vector3(x, cb.transform.localPosition.y, cb.transform.localPosition.z);
		return cb;
	}

	/// <summary>
	/// six player kinds; Build turns each one into a team A prefab.
	/// </summary>
	public static readonly Chacter[] Army = { Chacter.Peasants, Chacter.Swordsmen, Chacter.Pikemen, Chacter.Archers, Chacter.Warlock, Chacter.Wizards };

	// the whole scene: effects, the BattleManager with its prefabs, the stage with its battlefield, gates and waves,
	// the deck of six card slots and the HUD
	public static void Build(int gates = 2, float startDelay = 0.5f)
	{
		// Gates and Waves are static and Build runs again when the scene reloads, so without this
		// the old scene's gates would stay in the lists.
		Gates.Clear();
		Waves.Clear();
		new GameObject("tk2dCamera", typeof(Camera));
		Host.Build("Global", typeof(Global));
		GameObject tap = Scenes.Part(null, "Tapguang", typeof(Tapguang));
		GameObject eef = PlayerLoop.NewInactive("EEF", typeof(EEF));
		eef.GetComponent<EEF>().Tapguang = tap;
		EEF fx = eef.GetComponent<EEF>();
		fx.addBloodEff = Scenes.Part(null, "addBloodEff", typeof(ParticleSystem));
		fx.cardboom = Scenes.Part(null, "cardboom", typeof(boomboom));
		fx.cardboomGround = Scenes.Part(null, "cardboomGround", typeof(ParticleSystem));
		fx.iceblock = Scenes.Part(null, "iceblock", typeof(iceBlockBase));
		Placeholders.Fill(fx.cardboom);
		Placeholders.Fill(fx.iceblock);
		Placeholders.Fill(tap);
		Placeholders.Fill(eef);
		// the EEF object is activated only after its Tapguang and effect prefabs are set.
		eef.SetActive(true);

		Units = new GameObject("chacters");
		GameObject left = new GameObject("left");
		left.transform.parent = Units.transform;
		// startpos sits at (2, 20, 0) under "left" at x 4, so with the unit root at the origin a
		// tapped unit starts at x 4 + 2 = 6.
		left.transform.localPosition = new Vector3(4, 0, 0);
		GameObject start = new GameObject("startpos");
		start.transform.parent = left.transform;
		start.transform.localPosition = new Vector3(2, 20, 0);
		GameObject cam = new GameObject("battleCam", typeof(Camera));

		GameObject over = Scenes.Part(null, "waveDonetit", typeof(waveDonetit));
		waveDonetit result = over.GetComponent<waveDonetit>();
		result.star1 = Scenes.Part(over, "star1", typeof(UISprite), typeof(StarShow)).GetComponent<UISprite>();
		result.star2 = Scenes.Part(over, "star2", typeof(UISprite), typeof(StarShow)).GetComponent<UISprite>();
		result.star3 = Scenes.Part(over, "star3", typeof(UISprite), typeof(StarShow)).GetComponent<UISprite>();
		result.huangguan = Scenes.Part(over, "huangguan", typeof(UISprite));
		result.upbtn = Scenes.Part(over, "UpgradeBtn", typeof(UISprite)).GetComponent<UISprite>();
		Placeholders.Fill(over);
		GameObject bm = PlayerLoop.NewInactive("BattleManager", typeof(BattleManager));
		Manager = bm.GetComponent<BattleManager>();
		Manager._battleCam = cam.GetComponent<Camera>();
		Manager._startpos = start;
		Manager._chacterInbattlePare = Units;
		Manager.waveOver = over;
		Manager.startDelay = startDelay;
		// _AllChacters gets eight prefabs: the six Army kinds on team A, then ENA and ENB on team
		// C.
		foreach (Chacter c in Army) Manager._AllChacters.Add(Unit(c, TeamEnum.A));
		foreach (Chacter c in new[] { Chacter.ENA, Chacter.ENB }) Manager._AllChacters.Add(Unit(c, TeamEnum.C));
		Placeholders.Fill(bm);
		// the manager is activated only after its camera, start point, unit parent, result screen,
		// start delay and prefabs are all set.
		bm.SetActive(true);

		GameObject battles = Scenes.Part(null, "Battle1", typeof(BattleScript));
		GameObject camp = Scenes.Part(battles, "Camp", typeof(BoxCollider), typeof(CharacterBase), typeof(CharaterBrige), typeof(car));
		// the camp stands at x -15, behind every gate.
		camp.transform.localPosition = new Vector3(-15, 0, 15);
		// the camp's body gets 0 HP here; the tests later read its HP as 450.
		Body(camp, Chacter.Camp, TeamEnum.A, 0);
		camp.GetComponent<car>().king = Scenes.Part(camp, "king", typeof(SkeletonAnimation), typeof(king)).GetComponent<SkeletonAnimation>();
		battles.GetComponent<BattleScript>().Camp = camp;
		Placeholders.Fill(battles);

		// the name follows LevelNow, so it depends on Start having set the level first.
		GameObject st = PlayerLoop.NewInactive("Stage" + Global.LevelNow, typeof(stage1));
		Stage = st.GetComponent<stage1>();
		Stage.battles = battles;
		Stage.Card_Invalid = true;
		// star thresholds in score points; the tests' kills are worth 100 each.
		Stage.score1star = 100;
		Stage.score2star = 300;
		Stage.score3star = 500;
		// each pass adds one entry to EgateObj, EgatePos, EgateGo, EgateAfter and Waves, so index
		// i of every list belongs to gate i.
		for (int i = 0; i < gates; i++)
		{
			GameObject gate = PlayerLoop.NewInactive("Egate", typeof(BoxCollider), typeof(CharacterBase));
			Body(gate, Chacter.EGate, TeamEnum.Z, 400f); // a Boom card (220) leaves it standing
			Placeholders.Fill(gate);
			gate.transform.parent = Units.transform;
			// gates are children of the unit root and stand 40 apart: with the default of two they
			// are at x 40 and x 80, both at y 20 and z 15.
			gate.transform.localPosition = new Vector3(40 + 40 * i, 20, 15);
			gate.SetActive(true);
			Gates.Add(gate);
			Stage.EgateObj.Add(gate);
			Stage.EgatePos.Add(gate.transform.localPosition);
			Stage.EgateGo.Add(new Vector2(15, 25));
			Stage.EgateAfter.Add(new Vector2(15, 25));
			GameObject wave = PlayerLoop.NewInactive("wave" + i, typeof(wavesMove));
			// the waves wait at world x 200, off the road, until a test moves them closer.
			wave.transform.position = new Vector3(200, 0, 0);
			Waves.Add(wave);
			Stage.Waves.Add(wave);
		}
		st.SetActive(true);

		GameObject deck = PlayerLoop.NewInactive("deck", typeof(UITable), typeof(BattleUI_Items));
		Deck = deck.GetComponent<BattleUI_Items>();
		// slots are added in child order, so clickItems[i] is the i-th slot under the deck.
		for (int i = 0; i < BattleManager.ITEM_COUNT; i++)
		{
			GameObject slot = new GameObject("item" + i, typeof(UIButton), typeof(BattleUI_ClickerItem));
			slot.transform.parent = deck.transform;
			Deck.clickItems.Add(slot.GetComponent<BattleUI_ClickerItem>());
			Placeholders.Fill(slot);
		}
		Placeholders.Fill(deck);
		GameObject hud = PlayerLoop.NewInactive("Bat_UI", typeof(Bat_UI), typeof(keyBoard), typeof(UISprite));
		Hud = hud.GetComponent<Bat_UI>();
		// the HUD is given the deck before either is activated.
		Hud.BattleItems = Deck;
		Placeholders.Fill(hud);
		deck.SetActive(true);
		hud.SetActive(true);

		// the screen's decoration: loot hops, a fading skeleton, blood streaks, a walking unit, the gate marker
		Host.Build("Coins", typeof(doJump));
		Host.Build("loot", typeof(doJump));
		Host.Build("fade", typeof(SkeletonAnimation), typeof(doAlpha));
		// the boom effect is given the Peasants color from Global.ChacterColor.
		Host.Build("boom", typeof(boomColor)).GetComponent<boomColor>().setColor(Global.ChacterColor[Chacter.Peasants]);
		Host.Build("bloodLoop", typeof(BloodLoop));
		Host.Build("walk", typeof(CharcterWalk));
		Host.Build("goPos", typeof(eGategoPostions));
		Host.Build("itemIcon", typeof(Items));
		Host.Build("gou", typeof(uiGou));
		Host.Build("nomoremoves", typeof(nomoremoves));
	}

	// a wave marker: the enemy the wave brings once the wave has scrolled it onto the road
	public static ChacterInEditor Marker(int wave, Chacter ch, float x, float hp)
	{
		GameObject m = PlayerLoop.NewInactive("marker", typeof(ChacterInEditor));
		ChacterInEditor e = m.GetComponent<ChacterInEditor>();
		e.chacter = ch;
		e.HPValue = hp;
		e.AttackValue = 5;
		Placeholders.Fill(m);
		// worldPositionStays is false, so the localPosition below is measured from the wave: a
		// marker at x 0 in a wave moved to x 3 stands at world x 3.
		m.transform.SetParent(Waves[wave].transform, false);
		// every marker sits at y 20, the height of the gates.
		m.transform.localPosition = new Vector3(x, 20, 0);
		m.SetActive(true);
		return e;
	}

	// the item bar: a button for each battle item, with the item's effect prefab
	public static UIItems Item(ItemsEnum item)
	{
		GameObject go = PlayerLoop.NewInactive(item.ToString(), typeof(UIItems));
		UIItems ui = go.GetComponent<UIItems>();
		ui.thisItem = item;
		ui.godfinger = Scenes.Part(null, "godfinger", typeof(godsfinger));
		ui.heart = Scenes.Part(null, "arrow", typeof(arrowItemsScript));
		// the boulder prefab carries an AudioSource and has a "stone" child holding BoulderSh.
		ui.boulder = Scenes.Part(null, "boulder", typeof(AudioSource), typeof(Boulder));
		Scenes.Part(ui.boulder, "stone", typeof(BoulderSh));
		// the arrow prefab is stored in the heart field.
		foreach (GameObject prefab in new[] { ui.godfinger, ui.heart, ui.boulder }) Placeholders.Fill(prefab);
		Placeholders.Fill(go);
		go.SetActive(true);
		return ui;
	}
}
