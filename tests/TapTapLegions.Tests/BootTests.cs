/*
 * Boots the game on a fresh host and checks the save it writes, how a second boot reads an edited
 * save, and the shop prices taken from a Steam user's country and currency. The save is read back
 * with ES2 under the paths that Host.Save gives. The second test changes the save between boots
 * and moves the culture from ko-KR to en-US in between, restoring the culture it found when it
 * ends.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json.Linq;
using SteamWebApi;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void FirstStartMakesAnEncryptedSave()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Assert.NotEqual("", PlayerPrefs.GetString("UUID"));
			Assert.Equal(1, ES2.Load<int>(Host.Save("LevelNow")));
			Assert.Equal(1, ES2.Load<int>(Host.Save("LevelUnlock")));
			Assert.Equal(new List<string> { "Peasants", "Swordsmen", "Pikemen", "Card_Invalid" }, ES2.LoadList<string>(Host.Save("ChoosenArmy")));
			Assert.Equal("8", Global.GetItems10(ItemsEnum.Life));
			Assert.Equal("0", Global.GetItems10(ItemsEnum.bsc));
			Assert.Equal("-1,0,0,0,0,0", ES2.LoadDictionary<string, string>(Host.Save("CharactersSlot"))["Archers"]);
			// the save only loads with the right password; a wrong one throws.
			Assert.ThrowsAny<System.Exception>(() => ES2.Load<int>("Global.png?tag=LevelNow&encrypt=true&password=wrong"));
			Assert.Equal(12, Global.destroyColors.Count);
			Assert.Contains("ModLoader: no mods", PlayerLoop.Log);
			Host.NoErrors();
		}
	}

	[Fact]
	public void NextStartReadsTheSaveAndResetsATamperedCount()
	{
		Host.Fresh();
		CultureInfo culture = CultureInfo.CurrentCulture;
		// CurrentCulture is shared state, so the finally block below puts the old value back even
		// if a check fails.
		CultureInfo.CurrentCulture = new CultureInfo("ko-KR"); // the install date is written in one locale, read in another
		try
		{
			using (Host.Boot())
			{
				string uuid = Global.UUID;
				ES2.Save(7, Host.Save("LevelNow"));
				Dictionary<string, string> items = ES2.LoadDictionary<string, string>(Host.Save("ItemsC"));
				// Life is lowered by half of LifeN in the saved dictionary alone; after the reboot
				// the game reports Life as 0 and LifeMax as 8.
				items["Life"] = (int.Parse(items["Life"]) - int.Parse(items["LifeN"]) / 2).ToString();
				ES2.Save(items, Host.Save("ItemsC"));
				// LevelNow is cleared in memory, so a 7 after the reboot can only come from the
				// save.
				Global.LevelNow = 0;
				// a save from before the tags isRec and usesig10
				string file = Path.Combine(Application.persistentDataPath, "Global.png");
				JObject save = JObject.Parse(File.ReadAllText(file));
				save.Remove("isRec");
				File.WriteAllText(file, save.ToString());
				File.Delete(Path.Combine(Application.persistentDataPath, "usesig10"));

				CultureInfo.CurrentCulture = new CultureInfo("en-US");
				// Restart and then Boot read the edited save back as a second start would.
				Host.Restart();
				Host.Boot().Dispose();
				Assert.Equal(uuid, Global.UUID);
				Assert.Equal(7, Global.LevelNow);
				Assert.Equal("0", Global.GetItems10(ItemsEnum.Life));
				Assert.Equal("8", Global.GetItems10(ItemsEnum.LifeMax));
				// the install date written under ko-KR still reads back under en-US as today's
				// date.
				Assert.Equal(System.DateTime.Now.Date, Global.installDate);
				Assert.NotNull(indexScript.cam);
				Host.NoErrors();
			}
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void LocalPricesComeFromSteamUserInfo()
	{
		Host.Fresh();
		using (SteamMicroTxnStandIn steam = new SteamMicroTxnStandIn { Country = "DE", Currency = "EUR" })
		{
			// the booted game takes its country and its prices from the SteamMicroTxnStandIn's DE
			// and EUR.
			Host.Boot(steam);
			Assert.Equal("DE", Global.country);
			Assert.Equal("EUR 0.83", shop.shopItemPriceLong["gold20000"]);
			Assert.Equal("EUR 1.60", shop.shopItemPriceLong["gold50000"]);
			Assert.Equal("EUR 7.00", shop.shopItemPriceLong["gold250000"]);
			Assert.Equal("EUR 27.00", shop.shopItemPriceLong["gold1200000"]);
		}
	}
}
