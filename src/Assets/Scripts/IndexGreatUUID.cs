/*
 * Bootstraps the game when the first scene loads. Awake fills the shop price tables, initialises
 * the stat tables once, sizes the window and starts checkUUID. That coroutine runs straight to its
 * first yield, so before Start runs it either creates a new identity and default save through
 * initPlayer or restores the existing one through readSlot. Both save paths build the same
 * UUID-based encryption settings and keep their parameter suffix in jiamistr, which is appended to
 * each encrypted tag path. Start creates the audio object if needed, picks the language, brings up
 * the Steam manager and fetches the player's country and currency from the shop server. The loaded
 * state is written into static fields of Global.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LitJson;
using UnityEngine;

public class IndexGreatUUID : MonoBehaviour
{
	public static bool isKongregate;
	public static int userId;
	public static string username = "Guest";
	public static string gameAuthToken = string.Empty;

	/// <summary>
	/// Prefab instantiated in Start only while AudioSourceScript.Audiolib is null, so re-entering
	/// this scene does not add a second one while Audiolib is set.
	/// </summary>
	public GameObject audiosc;
	/// <summary>
	/// Prefab instantiated by checkUUID; its tk2dCamera component is stored in indexScript.cam.
	/// </summary>
	public GameObject indexz;
	/// <summary>
	/// Prefab instantiated in Start before the Steam ID is read.
	/// </summary>
	public GameObject steamManager;

	/// <summary>
	/// Suffix carrying ES2's encrypt and password parameters, set by readSlot or initPlayer; each
	/// tag path that has it appended is read and written with the UUID-based password.
	/// </summary>
	public static string jiamistr;
	private bool ispojie;

	private void Awake()
	{
        // The plain prices must be filled first, because the lines below build the display strings
        // from them.
        shop.shopItemPrice[shopItems.gold20000.ToString()] = "0.99";
        shop.shopItemPrice[shopItems.gold50000.ToString()] = "1.99";
        shop.shopItemPrice[shopItems.gold250000.ToString()] = "7.99";
        shop.shopItemPrice[shopItems.gold1200000.ToString()] = "29.99";
        shop.shopItemPrice[shopItems.chariot4.ToString()] = "0.99";
        shop.shopItemPrice[shopItems.chariot9.ToString()] = "1.99";
        shop.shopItemPrice[shopItems.comb1.ToString()] = "2.99";
        shop.shopItemPrice[shopItems.comb2.ToString()] = "9.99";

        // The display form is "$ " plus the plain price, so gold20000 becomes "$ 0.99".
        shop.shopItemPriceLong[shopItems.gold20000.ToString()] = "$ " + shop.shopItemPrice[shopItems.gold20000.ToString()];
        shop.shopItemPriceLong[shopItems.gold50000.ToString()] = "$ " + shop.shopItemPrice[shopItems.gold50000.ToString()];
        shop.shopItemPriceLong[shopItems.gold250000.ToString()] = "$ " + shop.shopItemPrice[shopItems.gold250000.ToString()];
        shop.shopItemPriceLong[shopItems.gold1200000.ToString()] = "$ " + shop.shopItemPrice[shopItems.gold1200000.ToString()];
        shop.shopItemPriceLong[shopItems.chariot4.ToString()] = "$ " + shop.shopItemPrice[shopItems.chariot4.ToString()];
        shop.shopItemPriceLong[shopItems.chariot9.ToString()] = "$ " + shop.shopItemPrice[shopItems.chariot9.ToString()];
        shop.shopItemPriceLong[shopItems.comb1.ToString()] = "$ " + shop.shopItemPrice[shopItems.comb1.ToString()];
        shop.shopItemPriceLong[shopItems.comb2.ToString()] = "$ " + shop.shopItemPrice[shopItems.comb2.ToString()];
        // Only AttackValues.isinit is checked; the seven tables are initialised together, once.
        if (!AttackValues.isinit)
		{
			AttackValues.init();
			DefenseValues.init();
			HPValues.init();
			SpeedValues.init();
			CRIValues.init();
			gailvValues.init();
			ItemsValues.init();
		}

		// The coroutine runs synchronously up to its first yield, so the UUID, the save data and
		// the index camera are in place before Start.
		StartCoroutine(checkUUID());
		Global.isLowDevice = false;

		Application.targetFrameRate = 45;
		Application.targetFrameRate = 60;

		// Windowed mode, with width at 78% of the screen width and height at 56% of that width. A
		// 1920-wide display gives 1497×838, because the int casts truncate 1497.6 and 838.656.
		Screen.SetResolution((int)(Screen.currentResolution.width * 0.78f), (int)(Screen.currentResolution.width * 0.78f * 0.56f), false);
	}

	private void Start()
	{
		if (AudioSourceScript.Audiolib == null)
		{
			Instantiate(audiosc);
		}

		Global.isShowOffer = false;
		Global.jailbreak = false;

		Umeng.Analytics.SetLogEnabled(false);

		// Any of the three Chinese system language values selects Chinese; every other language
		// uses English.
		if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.Chinese)
		{
			Localization.language = "Chinese";
		}
		else
		{
			Localization.language = "English";
		}

		// The manager is created before SteamUser is queried here and in getuserinfo.
		Instantiate(steamManager);
		Global.SteamId = Steamworks.SteamUser.GetSteamID().ToString();

		// Started by name, so it can also be stopped by name.
		StartCoroutine("getuserinfo");
	}

	/// <summary>
	/// Asks the shop server for user info by Steam ID and key, then copies response.params.country
	/// and currency into Global. It calls Global.steamshopprice only after both are set.
	/// </summary>
	IEnumerator getuserinfo()
	{
		WWW www = new WWW(Global.shopurl + "/GetUserInfo/V0001/?steamid=" + Steamworks.SteamUser.GetSteamID().ToString() +"&key=" + Global.Key);

		yield return www;
		JsonData ddd = JsonMapper.ToObject(www.text);
		Global.country = ddd["response"]["params"]["country"].ToString();
		Global.currency = ddd["response"]["params"]["currency"].ToString();
		Debug.Log(Global.country + "---" + Global.currency + "----" + ddd["response"]["params"]["status"].ToString());

		Global.steamshopprice();
	}


	private IEnumerator checkUUID()
	{
		// No stored UUID means a first launch, so a new one is generated, today's date is recorded
		// and a default save is built.
		if (PlayerPrefs.GetString("UUID") == string.Empty)
		{
			DateTime date = DateTime.Now.Date;
			string uuid = Guid.NewGuid().ToString();
			PlayerPrefs.SetString("UUID", uuid);
			// The date is written with the invariant culture and parsed the same way below, so the
			// stored string reads back on any device locale.
			PlayerPrefs.SetString("installDate", date.ToString(CultureInfo.InvariantCulture));
			Global.UUID = uuid;
			Global.installDate = date;
			this.initPlayer();
		}
		else
		{
			Global.UUID = PlayerPrefs.GetString("UUID");
			// If parsing fails, TryParse leaves Global.installDate at DateTime.MinValue and
			// loading continues.
			DateTime.TryParse(PlayerPrefs.GetString("installDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out Global.installDate);
			this.readSlot();
		}
		indexScript.cam = ((GameObject)Instantiate(indexz)).GetComponent<tk2dCamera>();
		// By the time this wait ends, Start has run, and Start is what instantiates the audio
		// object when Audiolib was null.
		yield return new WaitForSeconds(0.1f);
		// Switches to the index music only when music is on and a different clip is set, so a clip
		// already in place is not restarted.
		if (Global.MusicEff && AudioSourceScript.Audiolib.playerSource.clip != AudioSourceScript.Audiolib.playerSource.GetComponent<AudioSourceScript>().indexMuisc)
		{
			// Fades the player source to volume 1 and pitch 1 over 0.5 seconds.
			iTween.AudioTo(AudioSourceScript.Audiolib.playerSource.gameObject, 1f, 1f, 0.5f);
			AudioSourceScript.Audiolib.playerSource.clip = AudioSourceScript.Audiolib.playerSource.GetComponent<AudioSourceScript>().indexMuisc;
			AudioSourceScript.Audiolib.playerSource.Play();
			AudioSourceScript.Audiolib.playerSource.loop = true;
		}
		yield break;
	}

	/// <summary>
	/// Restores the player's save. It builds the UUID-based encryption settings and loads the core
	/// tags inside one try block. It then checks each counter tag and each PlayerPrefs tutorial
	/// flag one by one, creating any that are absent with a default.
	/// </summary>
	public void readSlot()
	{
		// Must match the settings in initPlayer exactly, or tags saved by one cannot be decrypted
		// by the other.
		Global.JiaMisettings = new ES2Settings(Global.UUID)
		{
			encrypt = true,
			fileMode = ES2Settings.ES2FileMode.Create,
			encryptionPassword = Global.UUID + "SAVE_PASSWORD_SALT_PLACEHOLDER"
		};
		jiamistr = "&encrypt=true&password=" + Global.JiaMisettings.encryptionPassword;
		

		// Any exception in this block, such as a missing ItemsC key while ItemsT is rebuilt, jumps
		// to the catch. The catch replaces the whole save with initPlayer's defaults, overwriting
		// values already loaded here.
		try
		{
			Global.LevelNow = ES2.Load<int>("Global.png?tag=LevelNow" + jiamistr);
			Global.LevelUnlock = ES2.Load<int>("Global.png?tag=LevelUnlock" + jiamistr);
			Global.stars = ES2.LoadDictionary<string, string>("logo.gif?tag=stars" + jiamistr);
			// SoundEff, MusicEff, isReg, lastUid and isRec go through load, so a save without them
			// takes the fresh-game value instead of throwing.
			Global.SoundEff = load("Global.png?tag=SoundEff" + jiamistr, true);
			Global.MusicEff = load("Global.png?tag=MusicEff" + jiamistr, true);
			Global.isShowBan = ES2.Load<bool>("Global.png?tag=isShowBan" + jiamistr);

			Global.ItemsC = ES2.LoadDictionary<string, string>("Global.png?tag=ItemsC" + jiamistr);
			Global.isReg = load("Global.png?tag=isReg" + jiamistr, false);
			Global.lastUid = load("Global.png?tag=lastUid" + jiamistr, string.Empty);
			Global.isRec = load("Global.png?tag=isRec" + jiamistr, false);
			// Each ItemsT entry is rebuilt from the stored ItemsC value and its companion "N"
			// entry, the same pair initPlayer passes to Items_getMd5.
			Global.ItemsT[ItemsEnum.ItemsGodsFinger.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.ItemsGodsFinger.ToString()], Global.ItemsC[ItemsEnum.ItemsGodsFinger.ToString() + "N"]);
			Global.ItemsT[ItemsEnum.ItemsArrowVolley.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.ItemsArrowVolley.ToString()], Global.ItemsC[ItemsEnum.ItemsArrowVolley.ToString() + "N"]);
			Global.ItemsT[ItemsEnum.ItemsBugle.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.ItemsBugle.ToString()], Global.ItemsC[ItemsEnum.ItemsBugle.ToString() + "N"]);
			Global.ItemsT[ItemsEnum.ItemsSpartansouls.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.ItemsSpartansouls.ToString()], Global.ItemsC[ItemsEnum.ItemsSpartansouls.ToString() + "N"]);
			Global.ItemsT[ItemsEnum.ItemsBoulder.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.ItemsBoulder.ToString()], Global.ItemsC[ItemsEnum.ItemsBoulder.ToString() + "N"]);
			Global.ItemsT[ItemsEnum.bsc.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.bsc.ToString()], Global.ItemsC[ItemsEnum.bsc.ToString() + "N"]);
			Global.ItemsT[ItemsEnum.Life.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.Life.ToString()], Global.ItemsC[ItemsEnum.Life.ToString() + "N"]);
			Global.ItemsT[ItemsEnum.LifeMax.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.LifeMax.ToString()], Global.ItemsC[ItemsEnum.LifeMax.ToString() + "N"]);
			Global.CharactersSlot = ES2.LoadDictionary<string, string>("Global.png?tag=CharactersSlot" + jiamistr);
			Global.ChoosenArmy = ES2.LoadList<string>("Global.png?tag=ChoosenArmy" + jiamistr);
			// Fills 99 slots of itemCount with random values from 16880 to 888887; initPlayer does
			// the same fill.
			for (int i = 0; i < 99; i++)
			{
				Global.itemCount[i] = UnityEngine.Random.Range(16880, 888888);
			}
			// encsig and usesig10 are stored without jiamistr, so they do not use the UUID
			// password; initPlayer saves them the same way.
			Global.panPos = load("encsig", new Vector3(-0.1f, 45f, 0f));
			
		}
		catch (Exception ex)
		{
			Debug.Log(ex.Message.ToString());
			this.initPlayer();
		}
		Global.teach10 = load("usesig10", false);
		// One-time step per save: a save lacking the adsBug101 marker gets isShowBan reset to
		// false and the marker written. initPlayer writes the marker, so fresh saves skip this.
		if (!ES2.Exists("Global.png?tag=adsBug101" + jiamistr))
		{
			ES2.Save<bool>(true, "Global.png?tag=adsBug101" + jiamistr);
			Global.isShowBan = false;
			ES2.Save<bool>(Global.isShowBan, "Global.png?tag=isShowBan" + jiamistr);
		}
		// Each counter below follows one pattern: create it as 0 when absent, load it otherwise,
		// and write 0 back if loading throws.
		if (!ES2.Exists("Global.png?tag=fallTimes" + jiamistr))
		{
			Global.fallTimes = 0;
			ES2.Save<int>(Global.fallTimes, "Global.png?tag=fallTimes" + jiamistr);
		}
		else
		{
			try
			{
				Global.fallTimes = ES2.Load<int>("Global.png?tag=fallTimes" + jiamistr);
			}
			catch (Exception ex2)
			{
				Debug.Log(ex2.Message.ToString());
				Global.fallTimes = 0;
				ES2.Save<int>(Global.fallTimes, "Global.png?tag=fallTimes" + jiamistr);
			}
		}
		// Of these other.db counters, initPlayer writes only tapps, so bombs, times, tricks,
		// backup and frozen are first created the first time readSlot runs.
		if (!ES2.Exists("other.db?tag=tapps" + jiamistr))
		{
			Global.tapps = 0;
			ES2.Save<int>(Global.tapps, "other.db?tag=tapps" + jiamistr);
		}
		else
		{
			try
			{
				Global.tapps = ES2.Load<int>("other.db?tag=tapps" + jiamistr);
			}
			catch (Exception ex3)
			{
				Debug.Log(ex3.Message.ToString());
				Global.tapps = 0;
				ES2.Save<int>(Global.tapps, "other.db?tag=tapps" + jiamistr);
			}
		}
		if (!ES2.Exists("other.db?tag=bombs" + jiamistr))
		{
			Global.bombs = 0;
			ES2.Save<int>(Global.bombs, "other.db?tag=bombs" + jiamistr);
		}
		else
		{
			try
			{
				Global.bombs = ES2.Load<int>("other.db?tag=bombs" + jiamistr);
			}
			catch (Exception ex4)
			{
				Debug.Log(ex4.Message.ToString());
				Global.bombs = 0;
				ES2.Save<int>(Global.bombs, "other.db?tag=bombs" + jiamistr);
			}
		}

		if (!ES2.Exists("other.db?tag=times" + jiamistr))
		{
			Global.times = 0;
			ES2.Save<int>(Global.times, "other.db?tag=times" + jiamistr);
		}
		else
		{
			try
			{
				Global.times = ES2.Load<int>("other.db?tag=times" + jiamistr);
			}
			catch (Exception ex5)
			{
				Debug.Log(ex5.Message.ToString());
				Global.times = 0;
				ES2.Save<int>(Global.times, "other.db?tag=times" + jiamistr);
			}
		}
		if (!ES2.Exists("other.db?tag=tricks" + jiamistr))
		{
			Global.tricks = 0;
			ES2.Save<int>(Global.tricks, "other.db?tag=tricks" + jiamistr);
		}
		else
		{
			try
			{
				Global.tricks = ES2.Load<int>("other.db?tag=tricks" + jiamistr);
			}
			catch (Exception ex6)
			{
				Debug.Log(ex6.Message.ToString());
				Global.tricks = 0;
				ES2.Save<int>(Global.tricks, "other.db?tag=tricks" + jiamistr);
			}
		}
		if (!ES2.Exists("other.db?tag=backup" + jiamistr))
		{
			Global.backup = 0;
			ES2.Save<int>(Global.backup, "other.db?tag=backup" + jiamistr);
		}
		else
		{
			try
			{
				Global.backup = ES2.Load<int>("other.db?tag=backup" + jiamistr);
			}
			catch (Exception ex7)
			{
				Debug.Log(ex7.Message.ToString());
				Global.backup = 0;
				ES2.Save<int>(Global.backup, "other.db?tag=backup" + jiamistr);
			}
		}
		if (!ES2.Exists("other.db?tag=frozen" + jiamistr))
		{
			Global.frozen = 0;
			ES2.Save<int>(Global.frozen, "other.db?tag=frozen" + jiamistr);
		}
		else
		{
			try
			{
				Global.frozen = ES2.Load<int>("other.db?tag=frozen" + jiamistr);
			}
			catch (Exception ex8)
			{
				Debug.Log(ex8.Message.ToString());
				Global.frozen = 0;
				ES2.Save<int>(Global.frozen, "other.db?tag=frozen" + jiamistr);
			}
		}
		// Tutorial flags live in PlayerPrefs, not the encrypted save; when absent, hints defaults
		// to 1 and each card flag to 0.
		if (PlayerPrefs.HasKey("hints"))
		{
			Global.hints = PlayerPrefs.GetInt("hints");
		}
		else
		{
			Global.hints = 1;
			PlayerPrefs.SetInt("hints", 1);
		}
		if (PlayerPrefs.HasKey("Card_InvalidTeach"))
		{
			Global.Card_InvalidTeach = PlayerPrefs.GetInt("Card_InvalidTeach");
		}
		else
		{
			Global.Card_InvalidTeach = 0;
			PlayerPrefs.SetInt("Card_InvalidTeach", 0);
		}
		if (PlayerPrefs.HasKey("cardloudouTeach"))
		{
			Global.cardloudouTeach = PlayerPrefs.GetInt("cardloudouTeach");
		}
		else
		{
			Global.cardloudouTeach = 0;
			PlayerPrefs.SetInt("cardloudouTeach", 0);
		}
		if (PlayerPrefs.HasKey("cardBombTeach"))
		{
			Global.cardBombTeach = PlayerPrefs.GetInt("cardBombTeach");
		}
		else
		{
			Global.cardBombTeach = 0;
			PlayerPrefs.SetInt("cardBombTeach", 0);
		}
		if (PlayerPrefs.HasKey("cardTickTeach"))
		{
			Global.cardTickTeach = PlayerPrefs.GetInt("cardTickTeach");
		}
		else
		{
			Global.cardTickTeach = 0;
			PlayerPrefs.SetInt("cardTickTeach", 0);
		}
		if (PlayerPrefs.HasKey("cardBackUpTeach"))
		{
			Global.cardBackUpTeach = PlayerPrefs.GetInt("cardBackUpTeach");
		}
		else
		{
			Global.cardBackUpTeach = 0;
			PlayerPrefs.SetInt("cardBackUpTeach", 0);
		}
		if (PlayerPrefs.HasKey("cardFrozenTeach"))
		{
			Global.cardFrozenTeach = PlayerPrefs.GetInt("cardFrozenTeach");
		}
		else
		{
			Global.cardFrozenTeach = 0;
			PlayerPrefs.SetInt("cardFrozenTeach", 0);
		}
	}

	// a tag that an older save does not hold yet takes the value a fresh game gives it; the rest of the save stays
	static T load<T>(string tag, T fresh)
	{
		return ES2.Exists(tag) ? ES2.Load<T>(tag) : fresh;
	}

	/// <summary>
	/// Creates a default save for a new or unreadable player. It sets up the same encryption
	/// settings as readSlot, fills Global with starting values and writes each one, overwriting
	/// whatever the save held.
	/// </summary>
	public void initPlayer()
	{
		Global.JiaMisettings = new ES2Settings(Global.UUID)
		{
			encrypt = true,
			fileMode = ES2Settings.ES2FileMode.Create,
			encryptionPassword = Global.UUID + "SAVE_PASSWORD_SALT_PLACEHOLDER"
		};
		jiamistr = "&encrypt=true&password=" + Global.JiaMisettings.encryptionPassword;
		Global.SoundEff = true;
		Global.MusicEff = true;
		Global.LevelNow = 1;
		Global.LevelUnlock = 1;
		// Seeds the keys star, maxnum, score and sig for indexes 0 to 499, making 2000 entries,
		// each "0".
		for (int i = 0; i < 500; i++)
		{
			Global.stars["star" + i] = "0";
			Global.stars["maxnum" + i] = "0";
			Global.stars["score" + i] = "0";
			Global.stars["sig" + i] = "0";
		}
		// Each entry is six comma-separated numbers: some start with 0, others with -1, and Items
		// is -1 in all six.
		Global.CharactersSlot[Chacter.Peasants.ToString()] = "0,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Swordsmen.ToString()] = "0,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Pikemen.ToString()] = "0,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Archers.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.SergeantSwordsmen.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Warlock.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.EagleWarrior.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.ArmouredSwordsmen.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.FeudalKnights.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.RoyalGuards.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Wizards.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.RoyalKnights.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Camp.ToString()] = "0,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Coins.ToString()] = "0,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Card_Supply.ToString()] = "0,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Card_Boom.ToString()] = "0,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Card_Invalid.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Card_Hourglass.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Card_Glod.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Card_Trick.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Card_Backup.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Card_Frozen.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot[Chacter.Card_Armageddon.ToString()] = "-1,0,0,0,0,0";
		Global.CharactersSlot["Items"] = "-1,-1,-1,-1,-1,-1";
		// Cleared first, so a reset after a failed load does not append to an army already loaded.
		Global.ChoosenArmy.Clear();
		Global.ChoosenArmy.Add(Chacter.Peasants.ToString());
		Global.ChoosenArmy.Add(Chacter.Swordsmen.ToString());
		Global.ChoosenArmy.Add(Chacter.Pikemen.ToString());
		Global.ChoosenArmy.Add(Chacter.Card_Invalid.ToString());
		// Each item gets a random N from 6 to 88 and a stored value of N times a per-item
		// multiplier; N = 10 gives 16880 here. ItemsT is then computed from that pair.
		Global.ItemsC[ItemsEnum.ItemsGodsFinger.ToString() + "N"] = UnityEngine.Random.Range(6, 89).ToString();
		Global.ItemsC[ItemsEnum.ItemsGodsFinger.ToString()] = (int.Parse(Global.ItemsC[ItemsEnum.ItemsGodsFinger.ToString() + "N"]) * 1688).ToString();
		Global.ItemsT[ItemsEnum.ItemsGodsFinger.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.ItemsGodsFinger.ToString()], Global.ItemsC[ItemsEnum.ItemsGodsFinger.ToString() + "N"]);
		Global.ItemsC[ItemsEnum.ItemsArrowVolley.ToString() + "N"] = UnityEngine.Random.Range(6, 89).ToString();
		Global.ItemsC[ItemsEnum.ItemsArrowVolley.ToString()] = (int.Parse(Global.ItemsC[ItemsEnum.ItemsArrowVolley.ToString() + "N"]) * 6888).ToString();
		Global.ItemsT[ItemsEnum.ItemsArrowVolley.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.ItemsArrowVolley.ToString()], Global.ItemsC[ItemsEnum.ItemsArrowVolley.ToString() + "N"]);
		Global.ItemsC[ItemsEnum.ItemsBugle.ToString() + "N"] = UnityEngine.Random.Range(6, 89).ToString();
		Global.ItemsC[ItemsEnum.ItemsBugle.ToString()] = (int.Parse(Global.ItemsC[ItemsEnum.ItemsBugle.ToString() + "N"]) * 5698).ToString();
		Global.ItemsT[ItemsEnum.ItemsBugle.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.ItemsBugle.ToString()], Global.ItemsC[ItemsEnum.ItemsBugle.ToString() + "N"]);
		Global.ItemsC[ItemsEnum.ItemsSpartansouls.ToString() + "N"] = UnityEngine.Random.Range(6, 89).ToString();
		Global.ItemsC[ItemsEnum.ItemsSpartansouls.ToString()] = (int.Parse(Global.ItemsC[ItemsEnum.ItemsSpartansouls.ToString() + "N"]) * 3198).ToString();
		Global.ItemsT[ItemsEnum.ItemsSpartansouls.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.ItemsSpartansouls.ToString()], Global.ItemsC[ItemsEnum.ItemsSpartansouls.ToString() + "N"]);
		Global.ItemsC[ItemsEnum.ItemsBoulder.ToString() + "N"] = UnityEngine.Random.Range(6, 89).ToString();
		Global.ItemsC[ItemsEnum.ItemsBoulder.ToString()] = (int.Parse(Global.ItemsC[ItemsEnum.ItemsBoulder.ToString() + "N"]) * 8198).ToString();
		Global.ItemsT[ItemsEnum.ItemsBoulder.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.ItemsBoulder.ToString()], Global.ItemsC[ItemsEnum.ItemsBoulder.ToString() + "N"]);
		Global.ItemsC[ItemsEnum.bsc.ToString() + "N"] = UnityEngine.Random.Range(6, 89).ToString();
		Global.ItemsC[ItemsEnum.bsc.ToString()] = (int.Parse(Global.ItemsC[ItemsEnum.bsc.ToString() + "N"]) * 9999).ToString();
		Global.ItemsT[ItemsEnum.bsc.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.bsc.ToString()], Global.ItemsC[ItemsEnum.bsc.ToString() + "N"]);
		Global.ItemsC[ItemsEnum.Life.ToString() + "N"] = UnityEngine.Random.Range(6, 89).ToString();
		Global.ItemsC[ItemsEnum.Life.ToString()] = (int.Parse(Global.ItemsC[ItemsEnum.Life.ToString() + "N"]) * 8888).ToString();
		Global.ItemsT[ItemsEnum.Life.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.Life.ToString()], Global.ItemsC[ItemsEnum.Life.ToString() + "N"]);
		// Called only after Life's ItemsC and ItemsT entries are set.
		Global.AddItemsCount(ItemsEnum.Life, 8, true);
		Global.ItemsC[ItemsEnum.LifeMax.ToString() + "N"] = UnityEngine.Random.Range(6, 89).ToString();
		Global.ItemsC[ItemsEnum.LifeMax.ToString()] = (int.Parse(Global.ItemsC[ItemsEnum.LifeMax.ToString() + "N"]) * 1188).ToString();
		Global.ItemsT[ItemsEnum.LifeMax.ToString()] = Global.Items_getMd5(Global.ItemsC[ItemsEnum.LifeMax.ToString()], Global.ItemsC[ItemsEnum.LifeMax.ToString() + "N"]);
		Global.AddItemsCount(ItemsEnum.LifeMax, 8, true);
		// isShowBan simply follows isFREE.
		if (Global.isFREE)
		{
			Global.isShowBan = true;
		}
		else
		{
			Global.isShowBan = false;
		}
		// Starting values are saved with jiamistr, so readSlot can read them back only with the
		// same UUID-based password.
		ES2.Save<string, string>(Global.CharactersSlot, "Global.png?tag=CharactersSlot" + jiamistr);
		ES2.Save<int>(Global.LevelNow, "Global.png?tag=LevelNow" + jiamistr);
		ES2.Save<int>(Global.LevelUnlock, "Global.png?tag=LevelUnlock" + jiamistr);
		ES2.Save<string, string>(Global.stars, "logo.gif?tag=stars" + jiamistr);
		ES2.Save<bool>(Global.SoundEff, "Global.png?tag=SoundEff" + jiamistr);
		ES2.Save<bool>(Global.MusicEff, "Global.png?tag=MusicEff" + jiamistr);
		ES2.Save<bool>(Global.isShowBan, "Global.png?tag=isShowBan" + jiamistr);
		ES2.Save<bool>(Global.isShowOffer, "Global.png?tag=isShowOffer" + jiamistr);

		ES2.Save<string, string>(Global.ItemsC, "Global.png?tag=ItemsC" + jiamistr);
		Global.isReg = false;
		ES2.Save<bool>(Global.isReg, "Global.png?tag=isReg" + jiamistr);
		Global.lastUid = string.Empty;
		ES2.Save<string>(Global.lastUid, "Global.png?tag=lastUid" + jiamistr);
		Global.isfirst = true;
		ES2.Save<bool>(Global.isfirst, "Global.png?tag=isfirst" + jiamistr);
		ES2.Save<string>(Global.ChoosenArmy, "Global.png?tag=ChoosenArmy" + jiamistr);
		Global.isRec = false;
		ES2.Save<bool>(Global.isRec, "Global.png?tag=isRec" + jiamistr);
		Global.tapps = 0;
		ES2.Save<int>(Global.tapps, "other.db?tag=tapps" + jiamistr);
		for (int i = 0; i < 99; i++)
		{
			Global.itemCount[i] = UnityEngine.Random.Range(16880, 888888);
		}
		// Runs after itemCount has been refilled.
		Global.AddItemsCount(ItemsEnum.bsc, 0, true);
		Global.panPos = new Vector3(-0.1f, 45f, 0f);
		ES2.Save<Vector3>(Global.panPos, "encsig");
		Global.teach10 = false;
		ES2.Save<bool>(Global.teach10, "usesig10");
		bool value = true;
		ES2.Save<bool>(value, "Global.png?tag=adsBug101" + jiamistr);
		Global.fallTimes = 0;
		ES2.Save<int>(Global.fallTimes, "Global.png?tag=fallTimes" + jiamistr);
		// Unlike readSlot, this writes every PlayerPrefs flag unconditionally, resetting tutorial
		// progress to its defaults.
		Global.hints = 1;
		PlayerPrefs.SetInt("hints", 1);
		PlayerPrefs.SetInt("Card_InvalidTeach", 0);
		PlayerPrefs.SetInt("cardloudouTeach", 0);
		PlayerPrefs.SetInt("cardBombTeach", 0);
		PlayerPrefs.SetInt("cardTickTeach", 0);
		PlayerPrefs.SetInt("cardBackUpTeach", 0);
		PlayerPrefs.SetInt("cardFrozenTeach", 0);
	}

	public IEnumerator getishowoffer()
	{
		yield return new WaitForSeconds(0.5f);
	}
}
