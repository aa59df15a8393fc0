/*
 * Drives the coin shop, the top bars, the exit dialog and Steam stats through the game's own UI
 * calls, then checks saved coin counts, label texts, played sounds and recorded store calls. Each
 * test calls Host.Fresh before Host.Boot and advances time with PlayerLoop.Run so coroutines and
 * delayed closes can finish before assertions. The Steam test reads the orders and finalize calls
 * kept by the object Host.Boot returns and authorises one order itself, so coins can be checked
 * both before and after payment.
 */
using System.Linq;
using SteamWebApi;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Builds a UITop object and runs one 0.1 s step so its start-up code fills the labels or hides
	/// the bar before the caller inspects it.
	/// </summary>
	static GameObject TopBar()
	{
		GameObject go = Host.Build("UITop", typeof(UITop));
		PlayerLoop.Run(0.1f);
		return go;
	}

	[Fact]
	public void SteamCoinsArePaidOnlyWhenTheOrderIsAuthorised()
	{
		Host.Fresh();
		using (SteamMicroTxnStandIn steam = Host.Boot())
		{
			Global.LevelUnlock = 5;
			TopBar().GetComponent<UITop>().buyCoins();
			PlayerLoop.Run(0.5f);
			shop sp = Host.Find<shop>();
			Assert.Same(sp, Global.BuyitemObj);
			sp.it1.doBuyBrige();
			PlayerLoop.Run(1f);
			// The balance is still zero while the order is unpaid, so coins are granted only by
			// authorisation and not by the buy call.
			Assert.Equal("0", Global.GetItems10(ItemsEnum.bsc));
			Assert.Equal("Loading", sp.tipsLable.text);
			// More than one finalize call shows the shop keeps polling while the order stays
			// unauthorised.
			Assert.True(steam.FinalizeCalls > 1);
			// Single() also asserts that exactly one order was opened for the single tap.
			string order = steam.Orders.Keys.Single();
			Assert.Equal("20000", steam.Orders[order]["itemid[0]"]);
			Assert.Equal("99", steam.Orders[order]["amount[0]"]);

			steam.Authorise(order);
			PlayerLoop.Run(0.5f);
			Assert.Equal("20000", Global.GetItems10(ItemsEnum.bsc));
			Assert.Equal("Thank You!", sp.tipsLable.text);
			Assert.Contains(AudioSourceScript.Audiolib.shopBuyItem, PlayerLoop.Played);
			// After five more seconds the shop has destroyed itself and cleared Global.BuyitemObj.
			PlayerLoop.Run(5f);
			Assert.Null(Host.Find<shop>());
			Assert.Null(Global.BuyitemObj);
			Host.NoErrors();
		}
	}

	[Fact]
	public void ShopClosesWithoutBuying()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Object.Instantiate(Resources.Load("steam/Shop"));
			PlayerLoop.Run(0.5f);
			Host.Find<shop>().close();
			PlayerLoop.Run(0.5f);
			Assert.Null(Host.Find<shop>());
			// Closing must also reset Global.isUI, or other screens would keep treating input as
			// blocked by UI.
			Assert.False(Global.isUI);
		}
	}

	[Fact]
	public void MobileStoreGrantsOnlyWhatATestPurchaseCompletes()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			GameObject go = new GameObject("Purchaser", typeof(Purchaser));
			PlayerLoop.Run(1f);
			Assert.NotNull(Purchaser.m_Controller);
			Assert.Equal("0", Global.GetItems10(ItemsEnum.bsc));
			Assert.True(Global.isShowBan);

			// The "comb1" product adds 50000 coins and raises lives to 13 in one purchase, and
			// flips the saved isShowBan flag to false.
			StoreStandIn.CompletePurchase("comb1");
			Assert.Equal("50000", Global.GetItems10(ItemsEnum.bsc));
			Assert.Equal("13", Global.GetItems10(ItemsEnum.Life));
			Assert.False(ES2.Load<bool>(Host.Save("isShowBan")));

			Object.Instantiate(Resources.Load("steam/Shop"));
			PlayerLoop.Run(0.5f);
			// A cancelled purchase only changes the open shop's tip text; the coin total stays at
			// 50000.
			StoreStandIn.FailPurchase("gold50000", PurchaseFailureReason.UserCancelled);
			Assert.Equal("Purchase failed", Host.Find<shop>().tipsLable.text);
			Assert.Equal("50000", Global.GetItems10(ItemsEnum.bsc));
			Host.NoErrors();
		}
	}

	[Fact]
	public void TopBarShowsCoinsAndLivesAndGoesToTheUpgradeScreen()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.AddItemsCount(ItemsEnum.bsc, 12345);
			Global.LevelUnlock = 11;
			UITop top = TopBar().GetComponent<UITop>();
			// 12345 coins are shown with a thousands separator as "12,345".
			Assert.Equal("12,345", top.conisTxt.text);
			Assert.Equal("8", top.campTxt.text);
			top.goUpdgrade();
			Assert.Equal("upgrade", loadingCamera.nextSense);
			Assert.NotNull(Host.Find<loadingCamera>());

			GameObject old = Host.Build("topUI", typeof(topUI));
			PlayerLoop.Run(0.1f);
			Assert.Equal("12,345", old.GetComponent<topUI>().conisTxt.text);
			old.GetComponent<topUI>().backtoIndex();
			Assert.Equal("index", loadingCamera.nextSense);
			Host.NoErrors();
		}
	}

	[Fact]
	public void TopBarHidesBeforeLevelThree()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelUnlock = 2;
			Assert.False(TopBar().activeSelf);
		}
	}

	[Fact]
	public void EscapeOpensOneExitDialogThatQuitsOrGoesBack()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			new GameObject("Purchaser", typeof(Purchaser));
			PlayerLoop.Run(0.1f);
			PlayerLoop.PressKey(KeyCode.Escape);
			PlayerLoop.Run(0.1f);
			// The second Escape arrives while the first dialog is open; Single() below proves it
			// does not stack a second ExitUI.
			PlayerLoop.PressKey(KeyCode.Escape);
			PlayerLoop.Run(0.5f);
			ExitUI exit = Object.FindObjectsOfType<ExitUI>().Single();
			Assert.Equal(Vector3.one, exit.container.transform.localScale);
			exit.close();
			PlayerLoop.Run(0.5f);
			// Unity overloads == for destroyed objects, so this checks destruction even though the
			// reference is still held.
			Assert.True(exit == null);
			Assert.DoesNotContain("Application.Quit", PlayerLoop.Log);

			PlayerLoop.PressKey(KeyCode.Escape);
			PlayerLoop.Run(0.5f);
			Host.Find<ExitUI>().doOK();
			Assert.Contains("Application.Quit", PlayerLoop.Log);
			Host.NoErrors();
		}
	}

	[Fact]
	public void SteamAchievementsAndStatsFollowTheCounters()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Steamworks.SteamUserStats.Reset();
			Global.LevelUnlock = 33;
			Global.tapps = 3000;
			Global.bombs = 9;
			// With 33 levels, 3000 taps and 9 bombs, exactly these four achievements unlock, both
			// counters are written as stats, and the stats are stored once.
			Global.checkAchievementsiOs();
			Assert.Equal(new[] { "Asasoilder", "Notbad", "Rookiedebut", "Talent" }, Steamworks.SteamUserStats.Achievements.OrderBy(a => a).ToArray());
			Assert.Equal(3000, Steamworks.SteamUserStats.Stats["Tap"]);
			Assert.Equal(9, Steamworks.SteamUserStats.Stats["Bomb"]);
			Assert.Equal(1, Steamworks.SteamUserStats.StoreCount);
		}
	}
}
