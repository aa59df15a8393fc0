/*
 * Plays the intro story scene and six enemy bosses inside a battle, checking the timing of their
 * events, sounds and effects on nearby units. StoryScene assembles the story hierarchy by hand and
 * is registered as the builder for the "story" scene, so loading that scene from the title runs
 * this setup. Boss starts a battle, seeds Random with the level so spawn and attack timing repeat
 * from run to run, registers a prepared prefab in BattleManager.AllChacters and spawns the enemy
 * from it. The boss tests then send a friendly unit close, step time in small slices or bounded
 * loops, and assert on hit points, freezing, position or spawned objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryBossTests
{
	// the story scene: bulidStory with its prefab (the story, its explosion with its animation events, story2)
	static storyScript StoryScene()
	{
		GameObject root = Scenes.Part(null, "story", typeof(storyScript));
		storyScript story = root.GetComponent<storyScript>();
		// The explosion and story2 children start inactive; the intro test relies on storyScript
		// turning them on at set times.
		GameObject boom = Scenes.Part(root, "bboom", typeof(bbbbomani));
		boom.SetActive(false);
		story.bboom = boom;
		GameObject second = Scenes.Part(root, "story2", typeof(story2));
		second.SetActive(false);
		story.story2 = second;
		second.GetComponent<story2>().lizi = Scenes.Part(second, "lizi", typeof(ParticleSystem));
		Placeholders.Fill(root);
		// bulidStory is created inactive so its stoiry field is set before its Awake and OnEnable
		// run on activation.
		GameObject b = PlayerLoop.NewInactive("bulidStory", typeof(bulidStory));
		b.GetComponent<bulidStory>().stoiry = root;
		b.SetActive(true);
		PlayerLoop.Run(0.1f);
		// The storyScript is looked up again after one frame instead of taking the root's
		// component directly.
		return Object.FindObjectOfType<storyScript>();
	}

	[Fact]
	public void IntroStoryRunsIntoTheFirstBattle()
	{
		Host.Fresh();
		Host.LoadingScene();
		using (Host.Boot())
		{
			PlayerLoop.SceneBuilders["story"] = () => StoryScene();
			Host.Find<indexScript>().play();
			PlayerLoop.Run(1.5f);
			Assert.Equal("story", Application.loadedLevelName);
			storyScript story = Host.Find<storyScript>();
			Assert.False(story.bboom.activeSelf);
			PlayerLoop.Run(5f);
			Assert.True(story.bboom.activeSelf);
			int booms = PlayerLoop.Played.Count;
			// Each animation event plays one sound, so the Played count rises by exactly two.
			story.bboom.SendMessage("doShake");
			story.bboom.SendMessage("doboomsd");
			Assert.Equal(booms + 2, PlayerLoop.Played.Count);
			PlayerLoop.Run(6f);
			Assert.True(story.story2.activeSelf);
			// story2 is active but its particles start only about three seconds later.
			Assert.True(story.story2.GetComponent<story2>().lizi.GetComponent<ParticleSystem>().isPlaying == false);
			PlayerLoop.Run(3f);
			Assert.True(story.story2.GetComponent<story2>().lizi.GetComponent<ParticleSystem>().isPlaying);
			Assert.Equal(AudioSourceScript.Audiolib.bgm, AudioSourceScript.Audiolib.GetComponent<AudioSource>().clip);
			PlayerLoop.Run(8f);
			Assert.Equal("gameSenseTEST", Application.loadedLevelName);
			Host.NoErrors();
		}
	}

	static CharacterBase Boss(Chacter ch, System.Type script, int level)
	{
		Battle.Start(level, level);
		PlayerLoop.Run(1f);
		// Seeding with the level makes the same boss behave the same way in every run of a test.
		Random.InitState(level);
		GameObject prefab = Battle.Unit(ch, TeamEnum.C, 500f);
		prefab.AddComponent(script);
		if (ch == Chacter.ENboss4) prefab.GetComponent<CharacterBase>().ArchersJian = Scenes.Part(prefab, "ball", typeof(EN6ShootBall));
		if (ch == Chacter.ENboss5) prefab.GetComponent<CharacterBase>().ArchersJian = Scenes.Part(prefab, "bat", typeof(tk2dSpriteAnimator));
		if (ch == Chacter.ENboss6)
		{
			// The fire ground is created without a parent, so it needs its own Placeholders.Fill;
			// the later call on the prefab would not reach it.
			GameObject fire = Scenes.Part(null, "fireGround", typeof(AudioSource), typeof(Boss6fireGround));
			Placeholders.Fill(fire);
			prefab.GetComponent<ENBoss6>().fireGround = fire;
		}
		Placeholders.Fill(prefab);
		// Battle.Enemy spawns from this registry entry, so the prefab must be complete before this
		// line.
		BattleManager.AllChacters[ch.ToString()] = prefab;
		return Battle.Enemy(ch, 500f, 20f);
	}

	[Fact]
	public void FirstBossRoarsStompsAndItsDeathOpensTheWay()
	{
		CharacterBase boss = Boss(Chacter.ENboss1, typeof(boss1), 16);
		boss.transform.localPosition = new Vector3(30, 20, 15);
		CharacterBase near = Battle.Send(Chacter.Swordsmen, 29);
		PlayerLoop.Run(4.5f);
		Assert.Contains(AudioSourceScript.Audiolib.ENboss1Sd[0], PlayerLoop.Played);
		PlayerLoop.Run(0.2f);
		Assert.Equal(-0.3f, boss.GetComponent<boss1>().mouth.transform.localPosition.x, 3);
		near.transform.position = boss.transform.position - new Vector3(1, 0, 0);
		float hp = near.HPValue;
		boss.anima.state.RaiseEvent(0, "aniAttack", 1);
		// A boss stomp deals 10 minus the unit's defence, for example 10 - 2 = 8 hit points off
		// when defence is 2.
		Assert.Equal(hp - (10f - near.defenseValue), near.HPValue, 3);
		Assert.Equal(CStates.Behit, near._CharecterStates);
		int gates = BattleManager.battleNow.EgateObj.Count;
		// Killing the boss with 10000 damage removes exactly one gate from EgateObj.
		boss.beAttack(10000f, 0, Chacter.Swordsmen);
		Assert.Equal(gates - 1, BattleManager.battleNow.EgateObj.Count);
		Host.NoErrors();
	}

	[Fact]
	public void RockBossesCoverFreeSlotsThatTapsBreak()
	{
		foreach (System.Type script in new[] { typeof(boss2), typeof(END) })
		{
			Boss(script == typeof(END) ? Chacter.END : Chacter.ENboss2, script, 20);
			// Waits at most 150 × 0.1 s = 15 s for any deck slot to be covered by a rock.
			for (int i = 0; i < 150 && Battle.Deck.clickItems.All(c => c.ItemsTye == BaseItemsType.None); i++) PlayerLoop.Run(0.1f);
			BattleUI_ClickerItem rock = Battle.Deck.clickItems.First(c => c.ItemsTye != BaseItemsType.None);
			Assert.InRange(rock.rockCount, 1, 3);
			PlayerLoop.Run(1f);
			// Pressing once per remaining rock count clears the slot back to BaseItemsType.None.
			for (int taps = rock.rockCount; taps > 0; taps--) rock.OnPress(true);
			Assert.Equal(BaseItemsType.None, rock.ItemsTye);
			Host.NoErrors();
		}
	}

	[Fact]
	public void IceBossesFreezeTheUnitsTheyHit()
	{
		CharacterBase boss = Boss(Chacter.ENboss4, typeof(boss4), 30);
		boss.transform.localPosition = new Vector3(30, 20, 15);
		CharacterBase near = Battle.Send(Chacter.Swordsmen, 25);
		// By 4.7 s the ice boss has fired its ball; 1.5 s later the hit unit is frozen and an ice
		// block exists.
		PlayerLoop.Run(4.7f);
		Assert.NotNull(Host.Find<EN6ShootBall>());
		PlayerLoop.Run(1.5f);
		Assert.True(near.isFreeZe);
		Assert.NotNull(Host.Find<iceBlockBase>());

		CharacterBase boss3Unit = Boss(Chacter.ENboss3, typeof(boss3), 30);
		PlayerLoop.Run(3.5f);
		Assert.Contains(AudioSourceScript.Audiolib.ENboss3Sd[0], PlayerLoop.Played);
		Host.NoErrors();
	}

	[Fact]
	public void BatBossVanishesAndComesBackByTheArmy()
	{
		CharacterBase boss = Boss(Chacter.ENboss5, typeof(boss5), 40);
		PlayerLoop.Run(0.1f);
		Assert.Equal(41f, boss.transform.localPosition.y);
		boss5 bat = boss.GetComponent<boss5>();
		// Waits up to 30 s for the bat to leave, then checks it moves far off screen (x > 400) and
		// comes back between the camp's x + 6 and 100.
		for (int i = 0; i < 300 && !bat.isgo; i++) PlayerLoop.Run(0.1f);
		Assert.True(bat.isgo);
		PlayerLoop.Run(0.3f);
		Assert.True(boss.transform.position.x > 400f);
		PlayerLoop.Run(3f);
		Assert.InRange(boss.transform.position.x, BattleManager.battleNow.Camp.transform.position.x + 6f, 100f);
		Host.NoErrors();
	}

	[Fact]
	public void FireBossSetsTheGroundAblaze()
	{
		CharacterBase boss = Boss(Chacter.ENboss6, typeof(ENBoss6), 50);
		CharacterBase near = Battle.Send(Chacter.Swordsmen, 20);
		for (int i = 0; i < 300 && Host.Find<Boss6fireGround>() == null; i++) PlayerLoop.Run(0.1f);
		Boss6fireGround fire = Host.Find<Boss6fireGround>();
		// The fire ground hurts with the boss's own attack value.
		Assert.Equal(boss.AttackValue, fire.perattck);
		CharacterBase camp = BattleManager.battleNow.Camp.GetComponent<CharacterBase>();
		float hp = near.HPValue, campHp = camp.HPValue;
		PlayerLoop.Run(2.1f);
		// Any of three outcomes counts, because the fire may hit the unit, kill it, or reach the
		// camp.
		Assert.True(near.HPValue < hp || near.isdeath || camp.HPValue < campHp);
		Host.NoErrors();
	}
}
