/*
 * Drives each battle item through its UI button in a battle built by Fight and checks what it does
 * to a peasant and an enemy. Fight starts a level 60 battle, gives two of each of the five items,
 * moves the gate away, creates one peasant and one enemy with 5000 HP, and stores the two in
 * static fields. Each test then runs 0.1 s, clicks an item, checks its count fell from 2 to 1, and
 * checks the item's effect.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests
{
	/// <summary>
	/// Set by each call to Fight and read by the tests. They are shared statics, which works
	/// because Host turns off test parallelization for the assembly.
	/// </summary>
	static CharacterBase peasant, enemy;

	static void Fight()
	{
		Battle.Start(60, 60);
		Global.CharactersSlot["Items"] = "0,0,0,0,0,0";
		foreach (ItemsEnum it in new[] { ItemsEnum.ItemsGodsFinger, ItemsEnum.ItemsBugle, ItemsEnum.ItemsArrowVolley, ItemsEnum.ItemsSpartansouls, ItemsEnum.ItemsBoulder })
			Global.AddItemsCount(it, 2);
		PlayerLoop.Run(1f);
		Battle.Gates[0].transform.localPosition = new Vector3(100, 20, 15); // the gate stands beyond the items' reach
		BattleManager.battlemanager.CreatCharacater(Chacter.Peasants);
		// Takes the last CharacterBase found as the peasant that CreatCharacater has just made.
		peasant = Object.FindObjectsOfType<CharacterBase>().Last();
		enemy = Battle.Enemy(Chacter.ENA, 5000f, 1f);
		enemy.transform.localPosition = new Vector3(30, 20, 15);
		PlayerLoop.Run(0.1f);
	}

	[Fact]
	public void BugleAndSpartanSoulsBoostTheArmyAndGiveTimeBack()
	{
		Fight();
		// left is the battle time remaining before the bugle is used. It is measured again once
		// the bugle's effect has run.
		float speed = peasant.speed, atk = peasant.AttackValue, left = Global.TimeGiven - Global.timeKeeper;
		UIItems bugle = Battle.Item(ItemsEnum.ItemsBugle);
		PlayerLoop.Run(0.1f);
		bugle.OClick();
		Assert.Equal("1", Global.GetItems10(ItemsEnum.ItemsBugle));
		// The bugle lifts speed by a fifth, so a speed of 2.0 becomes 2.4. The check is to 3
		// decimal places.
		Assert.Equal(speed * 1.2f, peasant.speed, 3);
		PlayerLoop.Run(1.05f);
		// Even after 1.05 s more play, the remaining time must be 5 to 6 s above what it was
		// before the click.
		Assert.InRange(Global.TimeGiven - Global.timeKeeper, left + 5f, left + 6f);

		UIItems souls = Battle.Item(ItemsEnum.ItemsSpartansouls);
		PlayerLoop.Run(0.1f);
		souls.OClick();
		Assert.Equal(atk * 1.2f, peasant.AttackValue, 3);
		Assert.Equal("1", Global.GetItems10(ItemsEnum.ItemsSpartansouls));
		// Six seconds later both boosts have worn off, and attack and speed are back at their
		// values from before the items.
		PlayerLoop.Run(6f);
		Assert.Equal(atk, peasant.AttackValue, 3);
		Assert.Equal(speed, peasant.speed, 3);
		Host.NoErrors();
	}

	[Fact]
	public void ArrowsBoulderAndGodsFingerHitTheEnemy()
	{
		Fight();
		float hp = enemy.HPValue;
		UIItems arrows = Battle.Item(ItemsEnum.ItemsArrowVolley);
		PlayerLoop.Run(0.1f);
		arrows.OClick();
		// Holds the position where each arrow clone was first seen. Its size at the end counts the
		// arrows in the volley.
		Dictionary<arrowItemsScript, Vector3> from = new Dictionary<arrowItemsScript, Vector3>();
		// 300 steps of 0.02 s give 6 s of play.
		for (int i = 0; i < 300; i++)
		{
			PlayerLoop.Run(0.02f);
			foreach (arrowItemsScript a in Object.FindObjectsOfType<arrowItemsScript>().Where(a => a.name == "arrow(Clone)"))
			{
				// Once an arrow has moved more than 1 unit from its first position, its local down
				// axis must point along its path to within 1 degree. This means it flies point
				// first.
				if (!from.ContainsKey(a)) from[a] = a.transform.position;
				else if ((a.transform.position - from[a]).magnitude > 1f) Assert.InRange(Vector3.Angle(a.transform.rotation * Vector3.down, a.transform.position - from[a]), 0f, 1f);
			}
		}
		Assert.Equal(10, from.Count);
		Assert.True(enemy.HPValue < hp);
		// Each hit takes a whole 100, so the total loss leaves no remainder. For example, three
		// hits take 300.
		Assert.Equal(0, (hp - enemy.HPValue) % 100f, 3);
		Assert.Equal("1", Global.GetItems10(ItemsEnum.ItemsArrowVolley));

		hp = enemy.HPValue;
		UIItems boulder = Battle.Item(ItemsEnum.ItemsBoulder);
		PlayerLoop.Run(0.1f);
		boulder.OClick();
		PlayerLoop.Run(6f);
		// The boulder takes exactly 3500 HP and then removes itself.
		Assert.Equal(hp - 3500f, enemy.HPValue, 2);
		Assert.Null(Host.Find<Boulder>());

		hp = enemy.HPValue;
		UIItems finger = Battle.Item(ItemsEnum.ItemsGodsFinger);
		PlayerLoop.Run(0.1f);
		finger.OClick();
		// Points the mouse at the enemy's spot on the screen so the five taps land on it.
		Input.mousePosition = BattleManager.battleCam.WorldToScreenPoint(enemy.transform.position);
		for (int i = 0; i < 5; i++) { PlayerLoop.PressKey(KeyCode.Mouse0); PlayerLoop.Run(0.02f); }
		Assert.Equal(hp - 110f, enemy.HPValue, 2);
		Assert.Equal("1", Global.GetItems10(ItemsEnum.ItemsGodsFinger));
		Host.NoErrors();
	}
}
