/*
 * Holds the game's shared state in static fields and the helpers that read and change it. Start
 * copies inspector-assigned clips, prefabs, shader and material into statics, and fills the colour
 * tables. Item counts live in ItemsC as a scaled, offset number guarded by an MD5 tag in ItemsT:
 * GetItems10 decodes a count, AddItemsCount changes one, and resetItemDate rebuilds one when the
 * check fails. Purchases go through deal or dodeal into AddItemsCount and then notify BuyitemObj.
 * checkAchievementsiOs pushes counters to Steam stats and achievements, and steamshopprice fills
 * the four gold price labels for the current currency.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine.UI;
using System.Text;
using System.Security.Cryptography;
using UnityStandardAssets.ImageEffects;
using ChartboostSDK;
using Umeng;
using Steamworks;
/// <summary>
/// A MonoBehaviour whose instance fields are only sources for the statics; the static fields are
/// the state the rest of the game shares.
/// </summary>
public class Global : MonoBehaviour {
	
	/// <summary>
	/// Prefixed to every string hashed by jiami, so each item tag and the MaxNum tag depend on this
	/// value; it has to be set before any item is read or written.
	/// </summary>
	public static string UUID;
	public static DateTime installDate;
	public static ES2Settings JiaMisettings;
	public static bool iskeyBoard=true;
	/// <summary>
	/// Gate on ShowBanner; deal clears it and saves it for most purchases.
	/// </summary>
	public static bool isReg=false;
	public static bool SoundEff = true;
	public static bool MusicEff = true;

	public static bool isShowBan=false;
	public static bool isShowOffer=false;
	public static bool isFREE=true;
	public static bool isEN=true;
	public static bool jailbreak=false;
	/// <summary>
	/// Highest unlocked level, compared against fixed thresholds in checkUnlock and
	/// checkAchievementsiOs.
	/// </summary>
	public static int LevelUnlock;
	#region chuangguan_fanghan
	/// <summary>
	/// LevelNow and MaxNum are hashed together into MaxNumT, so a change to LevelNow alone makes
	/// the next increaseMaxnum check fail.
	/// </summary>
	public static int LevelNow=7;
	public static int MaxNum;
	public static string MaxNumT;
	public static Dictionary<string,string> stars=new Dictionary<string, string>();
	public static bool isLowDevice=false;

	#endregion
	#region fuck

	public static bool isRec=false;

	public static bool canRec=false;

	public static bool isfirst=true;

	public static string lastUid ;

	public static bool blackflag=true;
	#endregion

	public static int fallTimes;

	/// <summary>
	/// Keyed colour ramps built in Start: five colours per key, mostly fading in alpha from 1 to 0.
	/// </summary>
	public static Dictionary<int,Color[]> destroyColors=new Dictionary<int,Color[]>();
	//new
	public static Dictionary<string,string> ItemsC=new Dictionary<string, string>();
	/// <summary>
	/// ItemsC stores, per item name, an encoded count under the name and a random multiplier under
	/// name+"N"; ItemsT stores the jiami hash of that pair. All of them are written together by
	/// resetItemDate and AddItemsCount.
	/// </summary>
	public static Dictionary<string,string> ItemsT=new Dictionary<string, string>();
	//shop
	public static int[] itemCount=new int[99];
	
	/// <summary>
	/// Its "Items" entry is a comma-separated list read by position in getItemsNowLv.
	/// </summary>
	public static Dictionary<string,string> CharactersSlot=new Dictionary<string, string>();

	public static Camera gamecam;

	public tk2dSprite border;

	public tk2dSprite daojiao;

	public GameObject zhezhao;

	public static GameObject NewEffect_3;
	public static GameObject NewEffect_4;
	public static GameObject NewEffect_5;
	public static GameObject NewEffect_6;

	public static GameObject rockBoom;

	public static List<string> ChoosenArmy=new List<string>();

	public static AudioClip ADO_menuClick;
	public static AudioClip ADO_menuMagic;

	public static AudioClip ADO_menuCancel;

	public static AudioClip ADO_menuERR;
	public static AudioClip ADO_UIin;
	public static AudioClip ADO_UIout;
	public static AudioClip ADO_MagicPenIn;
	public static AudioClip ADO_MagicPenOut;
	public static AudioClip ADO_MagicPenDo;
	public static AudioClip ADO_MagicAddMove;
	public static AudioClip ADO_Magicbubble;
	public static AudioClip[] ADO_MagicShuaZi;
	public static AudioClip ADO_BuyItemOK;
	public static AudioClip ADO_Click;
	public static AudioClip ADO_LevelUp;

	/// <summary>
	/// Inspector slots copied into the matching static ADO_ clips by the first Start that finds
	/// ADO_menuClick unset.
	/// </summary>
	public AudioClip _ADO_menuClick;
	public AudioClip _ADO_menuMagic;
	
	public AudioClip _ADO_menuCancel;
	
	public AudioClip _ADO_menuERR;
	public AudioClip _ADO_UIin;
	public AudioClip _ADO_UIout;
	public AudioClip _ADO_MagicPenIn;
	public AudioClip _ADO_MagicPenOut;
	public AudioClip _ADO_MagicPenDo;
	public AudioClip _ADO_MagicAddMove;
	public AudioClip _ADO_Magicbubble;
	public AudioClip[] _ADO_MagicShuaZi;
	public AudioClip _ADO_BuyItemOK;
	public AudioClip _ADO_Click;
	public AudioClip _ADO_LevelUp;

    public static GameObject TreasureRing;
    public GameObject _TreasureRing;

	/// <summary>
	/// Copied into the static grayMaterial on every Start, so the last Global to start sets the
	/// shared material.
	/// </summary>
	public Material _grayMaterial;
	public static Material grayMaterial;

	public static Dictionary<string,int> maxChacter=new Dictionary<string, int>();

	public static GameObject bloodsmall;
	public static GameObject addBloodEff;
	public static GameObject wizardsBallEff;
	public static GameObject wizardslightEff;
	public static GameObject ENHeff;
	public static GameObject boom;
	public static GameObject baojiBoom;

	public static GameObject[] hitObj;
	public static GameObject[] baojiObj;

	public static GameObject egateWallBehit;
	public static GameObject egateWoodBehit;
	public static GameObject egateiceBehit;

	public static GameObject Tapguang;
	public static GameObject cardboom;
	public static GameObject cardboomGround;

	public static GameObject Card_Trick0Pr;
	public static GameObject Card_Trick1Pr;

	public static GameObject Card_Frozen0;
	public static GameObject Card_Frozen1;
	public static GameObject iceblock;

	public static int Coinsper;

	public static Vector3 panPos;

	public static Dictionary<string,float> canfill=new Dictionary<string, float>();

	public static Dictionary<string,List<string>> stagecard=new Dictionary<string, List<string>>();

	public static Camera PazzleCam;

	public static Dictionary<string,GameObject> No=new  Dictionary<string, GameObject>();

	public static Color32 fllowColor;

	public static bool isUI=false;

	public static bool Cansuggestion=true;

	public static int Card_InvalidTeach=0;
	public static int cardloudouTeach=0;
	public static int cardBombTeach=0;
	public static int cardTickTeach=0;
	public static int cardBackUpTeach=0;
	public static int cardFrozenTeach=0;

	public static int hints=1;

	public static Shader BlurShader;

	public Shader _BlurShader;

	public static bool isMaxMovesGame;
	public static bool isTimerGame;
	public static int moves;
	public static string movesM;
	public static float TimeGiven;
	public static float timeKeeper;

	/// <summary>
	/// Filled in Start with one opaque colour per character or card kind.
	/// </summary>
	public static Dictionary<Chacter,Color32> ChacterColor=new Dictionary<Chacter, Color32>();
	public static bool teach10=false;

	public static bool canMove;

	public static bool startFlag=false;

	public static bool isGameOver = true;

	public static bool isGameUIZhanting = false;

    public static float lockTime = 1.5f;

	public static Texture2D videofenm;

	public static int Card_BoomAttack = 0;

	public static int Card_BackupCount = 0;

	public static int Card_FrozenTime = 0;

	public static int PikemenCount=0;

	public static int WarlockCount=0;

	public static int FeudalKnightsCount=0;

	public static int RoyalGuardsCount=0;

	public static int WizardsCount=0;

	public static int RoyalKnightsCount=0;

	public static int EagleWarriorCount=0;


	public static float videoBoostATK = 1;

	public static float videoBoostHP = 1;

	public static float videoBoostSPD = 1;
	public static string SteamId;

	public static string country;
	public static string currency;

	public static SteamLeaderboard_t leaderboardHighScore;

	public static int tapps;
	public static int bombs;
	public static int times;
	public static int tricks;
	public static int backup;
	public static int frozen;

	#region webshop
	public static string Key = "YOUR_STEAM_WEB_API_KEY";

	public static string shopurl = "https://api.steampowered.com/ISteamMicroTxn";
	#endregion

	/// <summary>
	/// 99 entries; AddGameMoves adds the same amount to each of them.
	/// </summary>
	public static int[] movesCount=new int[99];

	/// <summary>
	/// Most recent blur component added by blurBg; doalphad writes to this one.
	/// </summary>
	static BlurOptimized camblur;

	static Dictionary<string,int> anc;

	/// <summary>
	/// Runs once per Global instance, so every statement here is repeated for each instance that
	/// starts.
	/// </summary>
	void Start () {

		// The shader is set only while the static is still unset, so the first assigned value is
		// kept.
		if(BlurShader==null)
		{
			BlurShader=_BlurShader;
		}
		// Finds the camera by name on each Start; if no object of that name exists, gamecam keeps
		// its earlier value.
		if(GameObject.Find("tk2dCamera")!=null)
		{
			gamecam = GameObject.Find("tk2dCamera").GetComponent<Camera>();
		}
		// ADO_menuClick acts as the sign that the statics were filled. The whole group, including
		// TreasureRing, is copied only while it is null, so if the first instance's _ADO_menuClick
		// is empty the next instance copies again.
		if(ADO_menuClick == null)
		{
			ADO_menuClick = _ADO_menuClick;
			ADO_menuMagic = _ADO_menuMagic;
			ADO_menuCancel = _ADO_menuCancel;
			ADO_menuERR = _ADO_menuERR;
			
			ADO_UIin = _ADO_UIin;
			ADO_UIout = _ADO_UIout;
			ADO_MagicPenIn = _ADO_MagicPenIn;
			ADO_MagicPenOut = _ADO_MagicPenOut;
			ADO_MagicPenDo = _ADO_MagicPenDo;
			ADO_MagicAddMove = _ADO_MagicAddMove;

			ADO_Magicbubble = _ADO_Magicbubble;
			ADO_MagicShuaZi = _ADO_MagicShuaZi;

			ADO_BuyItemOK = _ADO_BuyItemOK;

			ADO_Click = _ADO_Click;
            TreasureRing = _TreasureRing;
			ADO_LevelUp=_ADO_LevelUp;
		}

		// Each ramp has two alpha-1 entries, then 0.8, 0.5 and 0; key 0 ends in pure red at alpha
		// 0 rather than its own tint.
		destroyColors[0] = new Color[5];
		destroyColors[0][0] = new Color(1,0.1f,0.1f, 1.0f);
		destroyColors[0][1] = new Color(1,0.1f,0.1f, 1.0f);
		destroyColors[0][2] = new Color(1,0.1f,0.1f, 0.80f);
		destroyColors[0][3] = new Color(1,0.1f,0.1f, 0.50f);
		destroyColors[0][4] = new Color(1,0,0,0f);
		
		destroyColors[1] = new Color[5];
		destroyColors[1][0] = new Color(0.25f,0.925f,0f, 1.0f);
		destroyColors[1][1] = new Color(0.25f,0.925f,0f, 1.0f);
		destroyColors[1][2] = new Color(0.25f,0.925f,0f, 0.80f);
		destroyColors[1][3] = new Color(0.25f,0.925f,0f, 0.50f);
		destroyColors[1][4] = new Color(0.25f,0.925f,0f, 0f);
		
		destroyColors[2] = new Color[5];
		destroyColors[2][0] = new Color(0.075f,0.55f,1f, 1.0f);
		destroyColors[2][1] = new Color(0.075f,0.55f,1f, 1.0f);
		destroyColors[2][2] = new Color(0.075f,0.55f,1f, 0.80f);
		destroyColors[2][3] = new Color(0.075f,0.55f,1f, 0.50f);
		destroyColors[2][4] = new Color(0.075f,0.55f,1f, 0f);
		
		destroyColors[3] = new Color[5];
		destroyColors[3][0] = new Color(0.95f,0.95f,0.06f, 1.0f);
		destroyColors[3][1] = new Color(0.95f,0.95f,0.06f, 1.0f);
		destroyColors[3][2] = new Color(0.95f,0.95f,0.06f, 0.80f);
		destroyColors[3][3] = new Color(0.95f,0.95f,0.06f, 0.50f);
		destroyColors[3][4] = new Color(0.95f,0.95f,0.06f, 0f);
		
		destroyColors[4] = new Color[5];
		destroyColors[4][0] = new Color(1,0.32f,0.64f, 1.0f);
		destroyColors[4][1] = new Color(1,0.32f,0.64f, 1.0f);
		destroyColors[4][2] = new Color(1,0.32f,0.64f, 0.80f);
		destroyColors[4][3] = new Color(1,0.32f,0.64f, 0.50f);
		destroyColors[4][4] = new Color(1,0.32f,0.64f, 0f);
		
		destroyColors[5] = new Color[5];
		destroyColors[5][0] = new Color(1,.62f,0, 1.0f);
		destroyColors[5][1] = new Color(1,.62f,0, 1.0f);
		destroyColors[5][2] = new Color(1,.62f,0, 0.80f);
		destroyColors[5][3] = new Color(1,.62f,0, 0.50f);
		destroyColors[5][4] = new Color(1,.62f,0, 0f);
		
		destroyColors[6] = new Color[5];
		destroyColors[6][0] = new Color(0.06f,0.77f,0.74f, 1.0f);
		destroyColors[6][1] = new Color(0.06f,0.77f,0.74f, 1.0f);
		destroyColors[6][2] = new Color(0.06f,0.77f,0.74f, 0.80f);
		destroyColors[6][3] = new Color(0.06f,0.77f,0.74f, 0.50f);
		destroyColors[6][4] = new Color(0.06f,0.77f,0.74f, 0f);
		
		destroyColors[7] = new Color[5];
		destroyColors[7][0] = new Color(0.96f,0.22f,0.99f, 1.0f);
		destroyColors[7][1] = new Color(0.96f,0.22f,0.99f, 1.0f);
		destroyColors[7][2] = new Color(0.96f,0.22f,0.99f, 0.80f);
		destroyColors[7][3] = new Color(0.96f,0.22f,0.99f, 0.50f);
		destroyColors[7][4] = new Color(0.96f,0.22f,0.99f, 0f);
		
		destroyColors[8] = new Color[5];
		destroyColors[8][0] = new Color(0.86f,0.67f,0.48f, 1.0f);
		destroyColors[8][1] = new Color(0.86f,0.67f,0.48f, 1.0f);
		destroyColors[8][2] = new Color(0.86f,0.67f,0.48f, 0.80f);
		destroyColors[8][3] = new Color(0.86f,0.67f,0.48f, 0.50f);
		destroyColors[8][4] = new Color(0.86f,0.67f,0.48f, 0f);
		
		destroyColors[9] = new Color[5];
		destroyColors[9][0] = new Color(0.32f,0.41f,0.32f, 1.0f);
		destroyColors[9][1] = new Color(0.32f,0.41f,0.32f, 1.0f);
		destroyColors[9][2] = new Color(0.32f,0.41f,0.32f, 0.80f);
		destroyColors[9][3] = new Color(0.32f,0.41f,0.32f, 0.50f);
		destroyColors[9][4] = new Color(0.32f,0.41f,0.32f, 0f);
		
		// Key 10 stays opaque white on all five steps, so it shows no fade.
		destroyColors[10] = new Color[5];
		destroyColors[10][0] = new Color(1,1,1, 1.0f);
		destroyColors[10][1] = new Color(1,1,1, 1.0f);
		destroyColors[10][2] = new Color(1,1,1, 1.0f);
		destroyColors[10][3] = new Color(1,1,1, 1.0f);
		destroyColors[10][4] = new Color(1,1,1, 1.0f);
		
		// Key 100 is rerolled on every Start: each RGB channel is drawn from 0.1 to 1, so it never
		// goes fully dark, while alpha follows the usual 1, 1, 0.8, 0.5, 0 steps.
		destroyColors[100] = new Color[5];
		destroyColors[100][0] = new Color(UnityEngine.Random.Range(0.1f,1f),UnityEngine.Random.Range(0.1f,1f),UnityEngine.Random.Range(0.1f,1f), 1.0f);
		destroyColors[100][1] = new Color(UnityEngine.Random.Range(0.1f,1f),UnityEngine.Random.Range(0.1f,1f),UnityEngine.Random.Range(0.1f,1f), 1.0f);
		destroyColors[100][2] = new Color(UnityEngine.Random.Range(0.1f,1f),UnityEngine.Random.Range(0.1f,1f),UnityEngine.Random.Range(0.1f,1f), 0.8f);
		destroyColors[100][3] = new Color(UnityEngine.Random.Range(0.1f,1f),UnityEngine.Random.Range(0.1f,1f),UnityEngine.Random.Range(0.1f,1f), 0.5f);
		destroyColors[100][4] = new Color(UnityEngine.Random.Range(0.1f,1f),UnityEngine.Random.Range(0.1f,1f),UnityEngine.Random.Range(0.1f,1f), 0f);

		grayMaterial = _grayMaterial;

		// Kinds left out of this table have no entry, and an indexer read for them throws
		// KeyNotFoundException.
		ChacterColor[Chacter.Peasants]=new Color32(255,255,188,255);
		ChacterColor[Chacter.Swordsmen]=new Color32(0,224,227,255);
		ChacterColor[Chacter.Pikemen]=new Color32(210,104,189,255);
		ChacterColor[Chacter.Archers]=new Color32(161,218,37,255);
		ChacterColor[Chacter.SergeantSwordsmen]=new Color32(116,47,248,255);
		ChacterColor[Chacter.EagleWarrior]=new Color32(5,185,18,255);
		ChacterColor[Chacter.Warlock]=new Color32(255,234,18,255);
		ChacterColor[Chacter.ArmouredSwordsmen]=new Color32(63,176,242,255);
		ChacterColor[Chacter.FeudalKnights]=new Color32(166,139,12,255);
		ChacterColor[Chacter.RoyalGuards]=new Color32(255,156,2,255);
		ChacterColor[Chacter.Wizards]=new Color32(156,7,255,255);
		ChacterColor[Chacter.RoyalKnights]=new Color32(255,200,2,255);
		ChacterColor[Chacter.Coins]=new Color32(253,253,255,255);
		ChacterColor[Chacter.Card_Invalid]=new Color32(223,6,43,255);
		ChacterColor[Chacter.Card_Hourglass]=new Color32(49,186,17,255);
		ChacterColor[Chacter.Card_Glod]=new Color32(218,162,50,255);
		ChacterColor[Chacter.Card_Boom]=new Color32(209,61,188,255);
		ChacterColor[Chacter.Card_Trick]=new Color32(75,173,233,255);
		ChacterColor[Chacter.Card_Backup]=new Color32(255,35,35,255);
		ChacterColor[Chacter.Card_Frozen]=new Color32(43,237,255,255);
		ChacterColor[Chacter.Card_Armageddon]=new Color32(214,0,255,255);

		// Called last, after the static tables and assets above are ready.
		UnityModLoader.ModLoader.Loader();
	}

	/// <summary>
	/// Overwritten by every Md5Sum call and shared by all callers.
	/// </summary>
	static string hashString = string.Empty;
	/// <summary>
	/// Hashes the count string followed by the multiplier string; the order matters, so ("12","3")
	/// and ("1","23") give the same hash.
	/// </summary>
	public static string Items_getMd5(string num,string suiji)
	{
		string result=jiami(num+suiji);
		
		return result;
		
	}

	/// <summary>
	/// Adds num to the item's decoded count. The stored value is N*(base-count), so subtracting
	/// num*N raises the count by num: with base 9999, N 10 and a count of 0, the stored value is
	/// 99990, and adding 20000 makes it -100010, which decodes to 9999-(-10001)=20000.
	/// </summary>
	public static void AddItemsCount(ItemsEnum witem,int num=0,bool ran=true)
	{
		if(ran)
		{
			// Range with ints excludes the max, so s is 0 to 98 and exactly one pass of the
			// 99-step loop does the real update.
			int s=UnityEngine.Random.Range(0,99);
			for(int i=0;i<99;i++)
			{
				if(s==i)
				{
					// The stored value, its new hash and the save must change together; a value
					// saved without a matching ItemsT entry fails checkitemMd on the next read and
					// is reset.
					ItemsC[witem.ToString()]=(int.Parse(ItemsC[witem.ToString()])-num*int.Parse(ItemsC[witem.ToString()+"N"])).ToString();
					ItemsT[witem.ToString()]=Items_getMd5(ItemsC[witem.ToString()],ItemsC[witem.ToString()+"N"]);
					ES2.Save(ItemsC,"Global.png?tag=ItemsC"+ IndexGreatUUID.jiamistr);
				}
				else
				{
					// The other 98 passes lower itemCount entries by a random 6 to 88 times num;
					// for num 0 they stay the same.
					itemCount[i]=itemCount[i]-UnityEngine.Random.Range(6,89)*num;
				}
			}
		}else
		{
			// Non-random path, with the same encoding, rehash and save as the randomized one.
			ItemsC[witem.ToString()]=(int.Parse(ItemsC[witem.ToString()])-num*int.Parse(ItemsC[witem.ToString()+"N"])).ToString();
			ItemsT[witem.ToString()]=Items_getMd5(ItemsC[witem.ToString()],ItemsC[witem.ToString()+"N"]);
			ES2.Save(ItemsC,"Global.png?tag=ItemsC"+ IndexGreatUUID.jiamistr);
		}
	}

	/// <summary>
	/// 获得道具数量
	/// </summary>
	/// <returns>The items1.</returns>
	/// <param name="witem">Witem.</param>
	public static string GetItems10(ItemsEnum witem)
	{
		// Starts at "0", which is returned when the check fails or for item kinds not listed
		// below.
		string result="0";
		// A failed check has already reset the item inside checkitemMd, so the method returns "0"
		// with no further step.
		if(checkitemMd(witem))
		{
			if(witem==ItemsEnum.ItemsGodsFinger)
			{
				// Count = base - stored/N. After a reset the stored value is N*1688, so the count
				// is 0; every purchase of one item lowers the stored value by N.
				result = (1688-(int.Parse(ItemsC[witem.ToString()])/ int.Parse(ItemsC[witem.ToString()+"N"]))).ToString();
				// A negative count (stored value above base*N) is clamped to "0" and the item is
				// rebuilt as a count of zero.
				if(int.Parse(result)<0)
				{
					result="0";
					resetItemDate(witem);
				}
			}else if(witem==ItemsEnum.ItemsArrowVolley)
			{
				result = (6888-(int.Parse(ItemsC[witem.ToString()])/ int.Parse(ItemsC[witem.ToString()+"N"]))).ToString();
				if(int.Parse(result)<0)
				{
					result="0";
					resetItemDate(witem);
				}
			}else if(witem==ItemsEnum.ItemsBugle)
			{
				result = (5698-(int.Parse(ItemsC[witem.ToString()])/ int.Parse(ItemsC[witem.ToString()+"N"]))).ToString();
				if(int.Parse(result)<0)
				{
					result="0";
					resetItemDate(witem);
				}
			}else if(witem==ItemsEnum.ItemsSpartansouls)
			{
				result = (3198-(int.Parse(ItemsC[witem.ToString()])/ int.Parse(ItemsC[witem.ToString()+"N"]))).ToString();
				if(int.Parse(result)<0)
				{
					result="0";
					resetItemDate(witem);
				}
			}else if(witem==ItemsEnum.ItemsBoulder)
			{
				result = (8198-(int.Parse(ItemsC[witem.ToString()])/ int.Parse(ItemsC[witem.ToString()+"N"]))).ToString();
				if(int.Parse(result)<0)
				{
					result="0";
					resetItemDate(witem);
				}
			}else if(witem==ItemsEnum.bsc)
			{
				result = (9999-(int.Parse(ItemsC[witem.ToString()])/ int.Parse(ItemsC[witem.ToString()+"N"]))).ToString();
				if(int.Parse(result)<0)
				{
					result="0";
					resetItemDate(witem);
				}
			}else if(witem==ItemsEnum.Life)
			{
				result = (8888-(int.Parse(ItemsC[witem.ToString()])/ int.Parse(ItemsC[witem.ToString()+"N"]))).ToString();
				if(int.Parse(result)<0)
				{
					result="0";
					resetItemDate(witem);
				}
			}else if(witem==ItemsEnum.LifeMax)
			{
				// LifeMax uses base 1188 and returns "5" on a negative result, while the reset
				// beneath it stores a count of 0 for later reads.
				result = (1188-(int.Parse(ItemsC[witem.ToString()])/ int.Parse(ItemsC[witem.ToString()+"N"]))).ToString();
				if(int.Parse(result)<0)
				{
					result="5";
					resetItemDate(witem);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Passes only if the stored pair still hashes to ItemsT and the stored value is a whole
	/// multiple of N; otherwise it resets the item and returns false.
	/// </summary>
	static bool checkitemMd(ItemsEnum witem)
	{

		// Both entries must exist and parse as integers; a missing key throws and a zero N throws
		// DivideByZeroException from the modulo.
		if((Items_getMd5(ItemsC[witem.ToString()],ItemsC[witem.ToString()+"N"])==ItemsT[witem.ToString()])&&(int.Parse(ItemsC[witem.ToString()])%int.Parse(ItemsC[witem.ToString()+"N"])==0))
		{
			return true;
		}
		resetItemDate(witem);
		return false;
		
	}
	/// <summary>
	/// Sets the item's count to zero with a fresh multiplier: N is random from 6 to 88, the stored
	/// value becomes N*base (decoding to base-base=0), and the tag is recomputed. Item kinds not
	/// listed only trigger the save.
	/// </summary>
	public static void resetItemDate(ItemsEnum witem)
	{
		if(witem==ItemsEnum.ItemsGodsFinger)
		{
			// A new N is written first because the stored value and the hash below both read it
			// back from the dictionary.
			ItemsC[ItemsEnum.ItemsGodsFinger.ToString()+"N"]=UnityEngine.Random.Range(6,89).ToString();
			ItemsC[ItemsEnum.ItemsGodsFinger.ToString()]=(int.Parse(ItemsC[ItemsEnum.ItemsGodsFinger.ToString()+"N"])*1688).ToString();
			ItemsT[ItemsEnum.ItemsGodsFinger.ToString()]=Items_getMd5(ItemsC[ItemsEnum.ItemsGodsFinger.ToString()],ItemsC[ItemsEnum.ItemsGodsFinger.ToString()+"N"]);
		}else if(witem==ItemsEnum.ItemsArrowVolley)
		{
			ItemsC[ItemsEnum.ItemsArrowVolley.ToString()+"N"]=UnityEngine.Random.Range(6,89).ToString();
			ItemsC[ItemsEnum.ItemsArrowVolley.ToString()]=(int.Parse(ItemsC[ItemsEnum.ItemsArrowVolley.ToString()+"N"])*6888).ToString();
			ItemsT[ItemsEnum.ItemsArrowVolley.ToString()]=Items_getMd5(ItemsC[ItemsEnum.ItemsArrowVolley.ToString()],ItemsC[ItemsEnum.ItemsArrowVolley.ToString()+"N"]);
		}else if(witem==ItemsEnum.ItemsBugle)
		{
			ItemsC[ItemsEnum.ItemsBugle.ToString()+"N"]=UnityEngine.Random.Range(6,89).ToString();
			ItemsC[ItemsEnum.ItemsBugle.ToString()]=(int.Parse(ItemsC[ItemsEnum.ItemsBugle.ToString()+"N"])*5698).ToString();
			ItemsT[ItemsEnum.ItemsBugle.ToString()]=Items_getMd5(ItemsC[ItemsEnum.ItemsBugle.ToString()],ItemsC[ItemsEnum.ItemsBugle.ToString()+"N"]);
		}else if(witem==ItemsEnum.ItemsSpartansouls)
		{
			ItemsC[ItemsEnum.ItemsSpartansouls.ToString()+"N"]=UnityEngine.Random.Range(6,89).ToString();
			ItemsC[ItemsEnum.ItemsSpartansouls.ToString()]=(int.Parse(ItemsC[ItemsEnum.ItemsSpartansouls.ToString()+"N"])*3198).ToString();
			ItemsT[ItemsEnum.ItemsSpartansouls.ToString()]=Items_getMd5(ItemsC[ItemsEnum.ItemsSpartansouls.ToString()],ItemsC[ItemsEnum.ItemsSpartansouls.ToString()+"N"]);
		}else if(witem==ItemsEnum.ItemsBoulder)
		{
			ItemsC[ItemsEnum.ItemsBoulder.ToString()+"N"]=UnityEngine.Random.Range(6,89).ToString();
			ItemsC[ItemsEnum.ItemsBoulder.ToString()]=(int.Parse(ItemsC[ItemsEnum.ItemsBoulder.ToString()+"N"])*8198).ToString();
			ItemsT[ItemsEnum.ItemsBoulder.ToString()]=Items_getMd5(ItemsC[ItemsEnum.ItemsBoulder.ToString()],ItemsC[ItemsEnum.ItemsBoulder.ToString()+"N"]);
		}else if(witem==ItemsEnum.bsc)
		{
			ItemsC[ItemsEnum.bsc.ToString()+"N"]=UnityEngine.Random.Range(6,89).ToString();
			ItemsC[ItemsEnum.bsc.ToString()]=(int.Parse(ItemsC[ItemsEnum.bsc.ToString()+"N"])*9999).ToString();
			ItemsT[ItemsEnum.bsc.ToString()]=Items_getMd5(ItemsC[ItemsEnum.bsc.ToString()],ItemsC[ItemsEnum.bsc.ToString()+"N"]);
		}else if(witem==ItemsEnum.Life)
		{
			ItemsC[ItemsEnum.Life.ToString()+"N"]=UnityEngine.Random.Range(6,89).ToString();
			ItemsC[ItemsEnum.Life.ToString()]=(int.Parse(ItemsC[ItemsEnum.Life.ToString()+"N"])*8888).ToString();
			ItemsT[ItemsEnum.Life.ToString()]=Items_getMd5(ItemsC[ItemsEnum.Life.ToString()],ItemsC[ItemsEnum.Life.ToString()+"N"]);
		}else if(witem==ItemsEnum.LifeMax)
		{
			ItemsC[ItemsEnum.LifeMax.ToString()+"N"]=UnityEngine.Random.Range(6,89).ToString();
			ItemsC[ItemsEnum.LifeMax.ToString()]=(int.Parse(ItemsC[ItemsEnum.LifeMax.ToString()+"N"])*1188).ToString();
			ItemsT[ItemsEnum.LifeMax.ToString()]=Items_getMd5(ItemsC[ItemsEnum.LifeMax.ToString()],ItemsC[ItemsEnum.LifeMax.ToString()+"N"]);
		}
		// Saves ItemsC only; ItemsT is kept in memory, not written here.
		ES2.Save(ItemsC,"Global.png?tag=ItemsC"+ IndexGreatUUID.jiamistr);
	}

	/// <summary>
	/// Adds moves to every one of the 99 movesCount entries; s is drawn from 0 to 97 and does not
	/// change the result.
	/// </summary>
	public static void AddGameMoves(int moves)
	{
		int s=UnityEngine.Random.Range(0,98);
		for(int i=0;i<99;i++)
		{
			if(s==i)
			{
			}
			movesCount[i]=movesCount[i]+moves;
		}
	}

	/// <summary>
	/// check Character unlock
	/// </summary>
	/// <returns>The unlock.</returns>
	/// <param name="chter">Chter.</param>
	public static int checkUnlock(Chacter chter)
	{
		// Returns the level an item needs when LevelUnlock is still below it, or -1 when it is
		// already available. Archers need 2, so LevelUnlock 1 returns 2 and LevelUnlock 2 returns
		// -1. Kinds with no case here also return -1.
		int result=-1;
		switch(chter)
		{
		case Chacter.Coins:
			return -1;
		case Chacter.Peasants:
			return -1;
		case Chacter.Swordsmen:
			return -1;
		case Chacter.Pikemen:
			return -1;
		case Chacter.Card_Invalid:
			return -1;
		case Chacter.Archers:
			int unlockLv=2;
			if(LevelUnlock<unlockLv)
			{
				return unlockLv;
			}
			break;
		case Chacter.SergeantSwordsmen:
			unlockLv=6;
			if(LevelUnlock<unlockLv)
			{
				return unlockLv;
			}
			break;
		case Chacter.EagleWarrior:
			unlockLv=10;
			if(LevelUnlock<unlockLv){
				return unlockLv;
			}
			break;
		case Chacter.Warlock:
			unlockLv=13;
			if(LevelUnlock<unlockLv){
				return unlockLv;
			}
			break;
		case Chacter.ArmouredSwordsmen:
			unlockLv=20;
			if(LevelUnlock<unlockLv){
				return unlockLv;
			}
			break;
		case Chacter.FeudalKnights:
			unlockLv=26;
			if(LevelUnlock<unlockLv){
				return unlockLv;
			}
			break;	
		case Chacter.RoyalGuards:
			unlockLv=31;
			if(LevelUnlock<unlockLv){
				return unlockLv;
			}
			break;	
		case Chacter.Wizards:
			unlockLv=36;
			if(LevelUnlock<unlockLv){
				return unlockLv;
			}
			break;	
		case Chacter.RoyalKnights:
			unlockLv=41;
			if(LevelUnlock<unlockLv){
				return unlockLv;
			}
			break;	
		}
		return result;
	}

	/// <summary>
	/// Reads a level by position in the comma list; the positions do not follow enum order (Bugle
	/// is index 1 and ArrowVolley index 2), so "3,1,4,2,5" gives ArrowVolley 4. Other item kinds
	/// return 0.
	/// </summary>
	public static int getItemsNowLv(ItemsEnum its)
	{
		int result=0;
		// Throws if the "Items" key is missing or the list has fewer than five parts when a later
		// index is asked for.
		string tmps=CharactersSlot["Items"];
		string[] sts=tmps.Split(new char[]{','});
		switch(its)
		{
		case ItemsEnum.ItemsGodsFinger:
			result=int.Parse(sts[0]);
			break;
		case ItemsEnum.ItemsArrowVolley:
			result=int.Parse(sts[2]);
			break;
		case ItemsEnum.ItemsBugle:
			result=int.Parse(sts[1]);
			break;
		case ItemsEnum.ItemsSpartansouls:
			result=int.Parse(sts[3]);
			break;
		case ItemsEnum.ItemsBoulder:
			result=int.Parse(sts[4]);
			break;
		default:
			break;
		}
		return result;
	}

	/// <summary>
	/// Builds the tag for counts and MaxNum from UUID, the input and a fixed suffix, then MD5; the
	/// same inputs give the same tag only while UUID stays the same.
	/// </summary>
	public static string jiami(string st)
	{
		string a=UUID+st+"YOUR_HASH_SALT";
		
		return Md5Sum(a).ToLower();
	}
	/// <summary>
	/// Returns the UTF-8 MD5 digest as hex; the caller makes it lower case.
	/// </summary>
	static string Md5Sum(string strToEncrypt)
	{ 
		System.Text.UTF8Encoding ue = 
			new System.Text.UTF8Encoding(); 
		byte[] bytes = ue.GetBytes(strToEncrypt);
		System.Security.Cryptography.MD5CryptoServiceProvider md5 = 
			new System.Security.Cryptography.MD5CryptoServiceProvider(); 
		byte[] hashBytes = md5.ComputeHash(bytes);
		// Cleared first because the loop appends to the shared static field.
		hashString = ""; 
		for (int i = 0; i < hashBytes.Length; i++) 
		{ 
			// Each of the 16 bytes becomes two hex digits, with 0x0a padded to "0a", giving 32
			// characters.
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0'); 
		}	
		// The string is already 32 characters long, so this padding leaves it as it is.
		return hashString.PadLeft(32, '0'); 
	}

	/// <summary>
	/// 只是隐藏，并没有销毁
	/// </summary>
	public static void CloseBanner()
	{
		// Does nothing when no banner view exists.
		if(Purchaser.bannerView!=null)
		{
			Purchaser.bannerView.Hide();
		}
	}


	public static void ShowBanner()
	{
		// Shows the banner only while isShowBan is set, and deal clears that flag for most
		// purchases.
		if(isShowBan){
			if(Purchaser.bannerView!=null)
			{
				Purchaser.bannerView.Show();
			}
		}
	}


	/// <summary>
	/// Skipped when there is no puzzle camera or when isLowDevice is set. Each call adds a new
	/// BlurOptimized component, starting at blur 0.
	/// </summary>
	public static void blurBg()
	{
		if(PazzleCam!=null && !isLowDevice)
		{
			camblur= PazzleCam.gameObject.AddComponent<BlurOptimized>();
			camblur.blurSize=0f;
			// iTween moves a value from 0 to 3 over 0.3 seconds and sends each step, by name, to
			// doalphad.
			iTween.ValueTo(PazzleCam.gameObject,iTween.Hash("from",0f,"to",3f,"time",.3f,"onupdate","doalphad"));
		}
	}

	/// <summary>
	/// Applies the tweened value to the component kept in camblur, the one added by the latest
	/// blurBg.
	/// </summary>
	void doalphad(float t)
	{
		camblur.blurSize=t;
	}


	/// <summary>
	/// Removes the first BlurOptimized found on the puzzle camera, under the same camera and
	/// low-device gate as blurBg.
	/// </summary>
	public static void blurBgCancen()
	{
		if(PazzleCam!=null && !isLowDevice)
		{
			BlurOptimized b=PazzleCam.gameObject.GetComponent<BlurOptimized>();
			GameObject.Destroy(b);
		}
	}

	/// <summary>
	/// 最大值+
	/// </summary>
	public static void increaseMaxnum(int nu)
	{
		// Adds nu only when MaxNumT still matches the hash of MaxNum and LevelNow, then retags the
		// new value; on a mismatch MaxNum is left unchanged.
		if(MaxNumT==Items_getMd5(MaxNum.ToString(),LevelNow.ToString()))
		{
			MaxNum+=nu;
			MaxNumT=Items_getMd5(MaxNum.ToString(),LevelNow.ToString());
		}
	}
	/// <summary>
	/// Maps a purchase id string to a gold amount; any other string grants nothing but still plays
	/// the sound and notifies BuyitemObj.
	/// </summary>
	public static void dodeal(string dealItems)
	{
		switch(dealItems)
		{
		case "20000":
			// Uses AddItemsCount's default randomized path.
			AddItemsCount(ItemsEnum.bsc,20000);
			break;
		case "50000":
			AddItemsCount(ItemsEnum.bsc,50000);
			break;
		case "250000":
			AddItemsCount(ItemsEnum.bsc,250000);
			break;
		case "1200000":
			AddItemsCount(ItemsEnum.bsc,1200000);
			break;
		}
		NGUITools.PlaySound(AudioSourceScript.Audiolib.shopBuyItem);
		if(BuyitemObj!=null)
		{
			BuyitemObj.Dodeal();
		}
	}

	/// <summary>
	/// Purchase screen told after each completed deal; null means nothing is notified.
	/// </summary>
	public static shop BuyitemObj;
	/// <summary>
	/// Grants the items for a shop entry, reports the price and amount to Umeng, plays the purchase
	/// sound, and for most entries turns banner ads off for good.
	/// </summary>
	public static void deal(shopItems dealItems)
	{
		switch(dealItems)
		{
		case shopItems.gold20000:
			AddItemsCount(ItemsEnum.bsc,20000,true);
			// Reports price, source and amount; the figures are fixed here and do not come from
			// steamshopprice's localized prices.
			Umeng.GA.Pay(6.00,GA.PaySource.AppStore,20000);
			break;
		case shopItems.gold50000:
			AddItemsCount(ItemsEnum.bsc,50000,true);
			Umeng.GA.Pay(12.00,GA.PaySource.AppStore,50000);
			break;
		case shopItems.gold250000:
			AddItemsCount(ItemsEnum.bsc,250000,true);
			Umeng.GA.Pay(50.00,GA.PaySource.AppStore,250000);
			break;
		case shopItems.gold1200000:
			AddItemsCount(ItemsEnum.bsc,1200000,true);
			Umeng.GA.Pay(198.00,GA.PaySource.AppStore,1200000);
			break;
		case shopItems.chariot4:
			AddItemsCount(ItemsEnum.Life,4,true);
			Umeng.GA.Pay(6.00,GA.PaySource.AppStore,ItemsEnum.Life.ToString(),3,4);
			break;
		case shopItems.chariot9:
			AddItemsCount(ItemsEnum.Life,9,true);
			Umeng.GA.Pay(12.00,GA.PaySource.AppStore,ItemsEnum.Life.ToString(),8,4);
			break;
		// Combo packs call AddItemsCount twice, giving Life and gold, each with its own rehash and
		// save.
		case shopItems.comb1:
			AddItemsCount(ItemsEnum.Life,5,true);
			AddItemsCount(ItemsEnum.bsc,50000,true);
			Umeng.GA.Pay(18.00,GA.PaySource.AppStore,ItemsEnum.Life.ToString(),20,4);
			break;
		case shopItems.comb2:
			AddItemsCount(ItemsEnum.Life,10,true);
			AddItemsCount(ItemsEnum.bsc,300000,true);
			Umeng.GA.Pay(60.00,GA.PaySource.AppStore,ItemsEnum.Life.ToString(),50,4);
			break;
		}
		NGUITools.PlaySound(AudioSourceScript.Audiolib.shopBuyItem);
		// Only the two smallest packs leave banners on; any other entry clears isShowBan and saves
		// it, so ShowBanner stops showing the banner.
		if(dealItems!=shopItems.gold20000&& dealItems!=shopItems.chariot4)
		{
			if(isShowBan)
			{
				isShowBan=false;
				ES2.Save(isShowBan,"Global.png?tag=isShowBan"+ IndexGreatUUID.jiamistr);
			}
		}
		// Notified after the grant and save, so the shop reads the updated counts.
		if(BuyitemObj!=null)
		{
			BuyitemObj.Dodeal();
		}
	}


	public static void startRec()
	{

	}

	public static void StopRec()
	{

	}
	public static void pauseRec()
	{

	}
	public static void resumRec()
	{

	}

	public static void cleanVideoFiles()
	{
	}

	/// <summary>
	/// Each check has the form value/threshold*100 &gt;= 100, which is the same as value &gt;=
	/// threshold. LevelUnlock 33 sets Rookiedebut and Asasoilder but not Knights (49).
	/// </summary>
	public static void checkAchievementsiOs()
	{
		// Dividing by a float literal avoids integer division, so the ratio is not cut to a whole
		// number before the comparison.
		float processbar = (LevelUnlock / 17f) * 100f;
		if(processbar >=100)
		{
			SteamUserStats.SetAchievement("Rookiedebut");
		}
		processbar = (LevelUnlock / 33f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("Asasoilder");
		}
		processbar = (LevelUnlock / 49f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("Knights");
		}
		processbar = (LevelUnlock / 65f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("Almostthere");
		}

		// The six counters (tapps, bombs, times, tricks, backup, frozen) are sent as stats, each
		// next to its three achievement thresholds, for example tapps at 100, 3000 and 10000.
		SteamUserStats.SetStat("Tap", tapps);
		processbar = ((float)tapps / 100f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("Notbad");
		}
		processbar = ((float)tapps / 3000f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("Talent");
		}
		processbar = ((float)tapps / 10000f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("Godoftap");
		}
		processbar = ((float)bombs / 10f) * 100f;
		SteamUserStats.SetStat("Bomb",bombs);
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("BombI");
		}
		processbar = ((float)bombs / 200f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("BombII");
		}
		processbar = ((float)bombs / 1000f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("BombIII");
		}

		SteamUserStats.SetStat("Time", times);
		processbar = ((float)times / 20f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("TimeI");
		}
		processbar = ((float)times / 300f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("TimeII");
		}
		processbar = ((float)times / 1000f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("TimeIII");
		}


		SteamUserStats.SetStat("Tricks", tricks);
		processbar = ((float)tricks / 5f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("TricksI");
		}
		processbar = ((float)tricks / 50f) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("TricksII");
		}
		processbar = ((float)tricks / 500) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("TricksIII");
		}

		SteamUserStats.SetStat("Backup", backup);
		processbar = ((float)backup / 5) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("BackupI");
		}
		processbar = ((float)backup / 50) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("BackupII");
		}
		processbar = ((float)backup / 500) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("BackupIII");
		}


		SteamUserStats.SetStat("Frozen", frozen);
		processbar = ((float)frozen / 10) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("FrozenI");
		}
		processbar = ((float)frozen / 80) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("FrozenII");
		}
		processbar = ((float)frozen / 500) * 100f;
		if (processbar >= 100)
		{
			SteamUserStats.SetAchievement("FrozenIII");
		}

		// Stats and achievements set above are committed with this one call at the end.
		SteamUserStats.StoreStats();
	}

	/// <summary>
	/// Writes localized labels for the four gold packs only. Each price is held in hundredths and
	/// printed as currency, a space, price/100, "." and a two-digit remainder, so EUR 83 gives "EUR
	/// 0.83" and JPY 11000 gives "JPY 110.00".
	/// </summary>
	public static void steamshopprice()
	{
		// The first pack falls back to 99 through this initial value instead of an else branch;
		// the other packs use an else with 199, 799 and 2999.
		int dollarsRes = 99;
		if (currency == "GBP") {
			dollarsRes = 65;
		}
		else if (currency == "EUR") {
			dollarsRes = 83;
		}
		else if (currency == "RUB") {
			dollarsRes = 5900;
		}
		else if (currency == "BRL") {
			dollarsRes = 260;
		}
		else if (currency == "CAD") {
			dollarsRes = 110;
		}
		else if (currency == "IDR") {
			dollarsRes = 1250000;
		}
		else if (currency == "JPY") {
			dollarsRes = 11000;
		}
		else if (currency == "MYR") {
			dollarsRes = 400;
		}
		else if (currency == "MXN") {
			dollarsRes = 1400;
		}
		else if (currency == "NOK") {
			dollarsRes = 750;
		}
		else if (currency == "PHP") {
			dollarsRes = 4400;
		}
		else if (currency == "SGD") {
			dollarsRes = 130;
		}
		else if (currency == "THB") {
			dollarsRes = 3200;
		}
		else if (currency == "TRY") {
			dollarsRes = 200;
		}
		else if (currency == "CNY") {
			dollarsRes = 600;
		}
		else if (currency == "INR") {
			dollarsRes = 6000;
		}
		else if (currency == "HKD") {
			dollarsRes = 700;
		}
		else if (currency == "TWD") {
			dollarsRes = 3000;
		}
		else if (currency == "KRW") {
			dollarsRes = 120000;
		}
		else if (currency == "ZAR") {
			dollarsRes = 1500;
		}
		else if (currency == "CLP") {
			dollarsRes = 70000;
		}
		else if (currency == "COP") {
			dollarsRes = 337000;
		}
		else if (currency == "SAR") {
			dollarsRes = 300;
		}
		else if (currency == "AED") {
			dollarsRes = 300;
		}
		
		// A null currency adds nothing to the string, leaving " 0.99" for the fallback price.
		shop.shopItemPriceLong [shopItems.gold20000.ToString ()] =
			currency + " " + dollarsRes / 100 + "." + (dollarsRes % 100).ToString ("00");
		// dollarsRes is reused here; the else branch keeps the first pack's value from carrying
		// over into this one.
		if (currency == "GBP") {
			dollarsRes = 130;
		} else if (currency == "EUR") {
			dollarsRes = 160;
		} else if (currency == "RUB") {
			dollarsRes = 11900;
		} else if (currency == "BRL") {
			dollarsRes = 530;
		} else if (currency == "CAD") {
			dollarsRes = 230;
		} else if (currency == "IDR") {
			dollarsRes = 2520000;
		} else if (currency == "JPY") {
			dollarsRes = 23000;
		} else if (currency == "MYR") {
			dollarsRes = 800;
		} else if (currency == "MXN") {
			dollarsRes = 2900;
		} else if (currency == "NOK") {
			dollarsRes = 1500;
		} else if (currency == "PHP") {
			dollarsRes = 8900;
		} else if (currency == "SGD") {
			dollarsRes = 260;
		} else if (currency == "THB") {
			dollarsRes = 6500;
		} else if (currency == "TRY") {
			dollarsRes = 450;
		} else if (currency == "CNY") {
			dollarsRes = 1200;
		} else if (currency == "INR") {
			dollarsRes = 13000;
		} else if (currency == "HKD") {
			dollarsRes = 1500;
		} else if (currency == "TWD") {
			dollarsRes = 6000;
		} else if (currency == "KRW") {
			dollarsRes = 240000;
		} else if (currency == "ZAR") {
			dollarsRes = 3000;
		} else if (currency == "CLP") {
			dollarsRes = 140000;
		} else if (currency == "COP") {
			dollarsRes = 673000;
		} else if (currency == "SAR") {
			dollarsRes = 600;
		} else if (currency == "AED") {
			dollarsRes = 600;
		} else {
			dollarsRes = 199;
		}
		shop.shopItemPriceLong [shopItems.gold50000.ToString ()] =
			currency + " " + dollarsRes / 100 + "." + (dollarsRes % 100).ToString ("00");
		if (currency == "GBP") {
			dollarsRes = 500;
		} else if (currency == "EUR") {
			dollarsRes = 700;
		} else if (currency == "RUB") {
			dollarsRes = 41800;
		} else if (currency == "BRL") {
			dollarsRes = 2500;
		} else if (currency == "CAD") {
			dollarsRes = 1000;
		} else if (currency == "IDR") {
			dollarsRes = 10640000;
		} else if (currency == "JPY") {
			dollarsRes = 98000;
		} else if (currency == "MYR") {
			dollarsRes = 3100;
		} else if (currency == "MXN") {
			dollarsRes = 12500;
		} else if (currency == "NOK") {
			dollarsRes = 6300;
		} else if (currency == "PHP") {
			dollarsRes = 35900;
		} else if (currency == "SGD") {
			dollarsRes = 1070;
		} else if (currency == "THB") {
			dollarsRes = 26900;
		} else if (currency == "TRY") {
			dollarsRes = 2100;
		} else if (currency == "CNY") {
			dollarsRes = 4800;
		} else if (currency == "INR") {
			dollarsRes = 54000;
		} else if (currency == "HKD") {
			dollarsRes = 6200;
		} else if (currency == "TWD") {
			dollarsRes = 26000;
		} else if (currency == "KRW") {
			dollarsRes = 960000;
		} else if (currency == "ZAR") {
			dollarsRes = 12700;
		} else if (currency == "CLP") {
			dollarsRes = 564000;
		} else if (currency == "COP") {
			dollarsRes = 2695000;
		} else if (currency == "SAR") {
			dollarsRes = 2400;
		} else if (currency == "AED") {
			dollarsRes = 2400;
		} else {
			dollarsRes = 799;
		}
		
		// The fallback 799 prints as "7.99".
		shop.shopItemPriceLong [shopItems.gold250000.ToString ()] =currency + " " + dollarsRes / 100 + "." + (dollarsRes % 100).ToString ("00");
		if (currency == "GBP") {
			dollarsRes = 1900;
		} else if (currency == "EUR") {
			dollarsRes = 2700;
		} else if (currency == "RUB") {
			dollarsRes = 167700;
		} else if (currency == "BRL") {
			dollarsRes = 9400;
		} else if (currency == "CAD") {
			dollarsRes = 3800;
		} else if (currency == "IDR") {
			dollarsRes = 39940000;
		} else if (currency == "JPY") {
			dollarsRes = 368000;
		} else if (currency == "MYR") {
			dollarsRes = 11300;
		} else if (currency == "MXN") {
			dollarsRes = 47100;
		} else if (currency == "NOK") {
			dollarsRes = 23900;
		} else if (currency == "PHP") {
			dollarsRes = 135100;
		} else if (currency == "SGD") {
			dollarsRes = 4000;
		} else if (currency == "THB") {
			dollarsRes = 101200;
		} else if (currency == "TRY") {
			dollarsRes = 8000;
		} else if (currency == "CNY") {
			dollarsRes = 18000;
		} else if (currency == "INR") {
			dollarsRes = 203000;
		} else if (currency == "HKD") {
			dollarsRes = 23300;
		} else if (currency == "TWD") {
			dollarsRes = 99000;
		} else if (currency == "KRW") {
			dollarsRes = 3604000;
		} else if (currency == "ZAR") {
			dollarsRes = 47800;
		} else if (currency == "CLP") {
			dollarsRes = 2114000;
		} else if (currency == "COP") {
			dollarsRes = 10107000;
		} else if (currency == "SAR") {
			dollarsRes = 11200;
		} else if (currency == "AED") {
			dollarsRes = 11200;
		} else {
			dollarsRes = 2999;
		}
		
		// The fallback 2999 prints as "29.99", since % 100 with "00" gives the two cents digits.
		shop.shopItemPriceLong [shopItems.gold1200000.ToString ()] =
				currency + " " + dollarsRes / 100 + "." + (dollarsRes % 100).ToString ("00");
	}
}
