/*
 * Walks the first-level and later tutorial tips through a built battle and the upgrade screen,
 * checking tip text keys, pointing hands, time scale and the Global.isUI flag. Each test boots,
 * disposes the boot at once, then sets level globals before Battle.Build so the battle reads them.
 * Tap converts a world point to screen coordinates through a given camera and presses the left
 * mouse button, which is how the OK colliders are hit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static void Tap(Camera cam, Vector3 world)
	{
		Input.mousePosition = cam.WorldToScreenPoint(world);
		PlayerLoop.PressKey(KeyCode.Mouse0);
	}

	[Fact]
	public void FirstBattleTeachesTheStartTheBombAndTheGate()
	{
		Host.Fresh();
		Host.Boot().Dispose();
		Global.LevelNow = 1;
		Battle.Build(3, 3f);
		PlayerLoop.Run(2.5f);
		teach1 tip = Host.Find<teach1>();
		Assert.Equal("Lv1teach1txt", tip.txt.text);
		Assert.True(tip.hand.activeSelf);
		Assert.False(Global.isUI);
		PlayerLoop.Run(1f);
		// A second after the first tip the battle has started and the tip's title background is
		// hidden.
		Assert.True(Global.startFlag);
		Assert.False(tip.titbg.gameObject.activeSelf);

		BattleUI_ClickerItem slot = Battle.Deck.clickItems.First(c => !c.isLengque);
		slot.setChacter(Chacter.Card_Boom);
		slot.OnPress(true);
		PlayerLoop.Run(0.5f);
		Assert.Equal("Lv1teach2txt", tip.txt.text);
		Assert.True(Global.isUI);
		// The bomb tip pauses the game by dropping Time.timeScale to near zero; goOnclick restores
		// it to exactly 1.
		Assert.True(Time.timeScale < 0.001f);
		tip.goOnclick();
		Assert.Equal(1f, Time.timeScale);
		PlayerLoop.Run(1f);
		Assert.False(Global.isUI);

		// 500 damage to the first gate brings the third tip within 3.5 s.
		Battle.Gates[0].GetComponent<CharacterBase>().beAttack(500f, 0, Chacter.Peasants);
		PlayerLoop.Run(3.5f);
		Assert.Equal("Lv1teach3txt", tip.txt.text);
		Host.NoErrors();
	}

	[Fact]
	public void GateTipWaitsForTheOkTap()
	{
		Host.Fresh();
		Host.Boot().Dispose();
		Global.LevelNow = 1;
		Battle.Build(3);
		GameObject tipGo = Host.Build("Lv1teach4", typeof(Lv1teach4));
		// The OK target is a bare BoxCollider at (2, 2, 0); Tap reaches it through Global.gamecam.
		GameObject ok = new GameObject("okbtn", typeof(BoxCollider));
		ok.transform.position = new Vector3(2, 2, 0);
		PlayerLoop.Run(1f);
		Lv1teach4 tip = tipGo.GetComponent<Lv1teach4>();
		Assert.False(tip.duihuankuangbg.activeSelf);
		Battle.Gates[0].GetComponent<CharacterBase>().beAttack(500f, 0, Chacter.Peasants);
		PlayerLoop.Run(1f);
		Assert.True(tip.duihuankuangbg.activeSelf);
		Tap(Global.gamecam, ok.transform.position);
		PlayerLoop.Run(1.5f);
		// Unity's == reports true once the tip has been destroyed after the OK tap.
		Assert.True(tip == null);
		Host.NoErrors();
	}

	[Fact]
	public void ResultAndUpgradeTipsPointTheWay()
	{
		Host.Fresh();
		Host.Boot().Dispose();
		Global.LevelNow = 3;
		Global.LevelUnlock = 3;
		Battle.Build();
		PlayerLoop.Run(1f);
		Battle.Gates[0].GetComponent<CharacterBase>().beAttack(500f, 0, Chacter.Peasants);
		Battle.Gates[1].GetComponent<CharacterBase>().beAttack(500f, 0, Chacter.Peasants);
		teach3 onResult = Host.Build("teach3", typeof(teach3)).GetComponent<teach3>();
		PlayerLoop.Run(1f);
		// The result tip re-parents itself under the wave-done panel's container.
		Assert.Equal(Host.Find<waveDonetit>().container.transform, onResult.transform.parent);
		Assert.True(onResult.mouse.activeSelf);

		// Host.Restart resets state between the battle and upgrade halves of this test.
		Host.Restart();
		Host.Boot().Dispose();
		Global.LevelUnlock = 4;
		Global.AddItemsCount(ItemsEnum.bsc, 1000);
		new GameObject("uicam", typeof(UICamera));
		Scenes.Upgrade();
		teach4 onUpgrade = Host.Build("teach4", typeof(teach4)).GetComponent<teach4>();
		GameObject ok = new GameObject("okbtn", typeof(BoxCollider));
		PlayerLoop.Run(3f);
		Assert.Equal("mapteach3txt", onUpgrade.txt.text);
		Tap(Object.FindObjectOfType<UICamera>().GetComponent<Camera>(), ok.transform.position);
		PlayerLoop.Run(0.1f);
		Assert.False(onUpgrade.zhe.activeSelf);
		Host.Find<ArmyItems>().doUpgradeATK();
		PlayerLoop.Run(0.5f);
		Host.Find<UpgradeArmyTit>().doUpgrade();
		PlayerLoop.Run(0.1f);
		Assert.True(onUpgrade.mouse.activeSelf);
		// After one upgrade the tip's hand moves to the back button's x position.
		Assert.Equal(GameObject.Find("BackBtn").transform.position.x, onUpgrade.mouse.transform.position.x, 3);
		Host.NoErrors();
	}
}
