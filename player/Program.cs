using System;
using SteamWebApi;
using UnityEngine;

// The start: builds the index scene, points the shop at the Steam Web API stand-in on 127.0.0.1, runs the
// player loop a few seconds, then prints the save the game made or read.
public static class Program
{
	public static void Main()
	{
		using (SteamMicroTxnStandIn steam = new SteamMicroTxnStandIn())
		{
			Global.shopurl = steam.BaseUrl;
			Console.WriteLine("save folder: " + Application.persistentDataPath);
			IndexScene.Build();
			PlayerLoop.Run(3f);
			string j = IndexGreatUUID.jiamistr;
			Console.WriteLine("save: UUID " + PlayerPrefs.GetString("UUID")
				+ ", LevelNow " + ES2.Load<int>("Global.png?tag=LevelNow" + j)
				+ ", LevelUnlock " + ES2.Load<int>("Global.png?tag=LevelUnlock" + j)
				+ ", army " + string.Join(",", ES2.LoadList<string>("Global.png?tag=ChoosenArmy" + j))
				+ ", lives " + Global.GetItems10(ItemsEnum.Life)
				+ ", coins " + Global.GetItems10(ItemsEnum.bsc)
				+ ", price of 20000 coins " + shop.shopItemPriceLong[shopItems.gold20000.ToString()]);
		}
	}
}
