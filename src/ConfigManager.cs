/*
 * Loads the game's static tables into in-memory collections held by one ConfigManager, reached
 * through the static Instance. Each reader loads one text table, splits it into records on '|' and
 * fields on ',', and parses chosen columns by position. It then adds a typed record to a public
 * list or dictionary, usually keyed by one of those columns. Init runs most readers synchronously
 * from Resources, but the map, task and activity tables are fetched over HTTP in coroutines hosted
 * by main.Instance, so those three collections fill only after their requests finish. ReadServer
 * separately downloads the server list, restarting on failure, and calls
 * main.Instance.DownServerInfoEnd once the list is parsed. No reader clears its collection, so a
 * second run appends duplicates to lists and throws ArgumentException on the first repeated
 * dictionary key.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Every collection below is created empty when the object is built and is only added to by the
/// readers; callers read the public fields directly.
/// </summary>
public class ConfigManager
{
	//单例
	static ConfigManager s_Instance=null;
	/// <summary>
	/// The constructor only stores this object as the shared instance and loads nothing, so Init
	/// and ReadServer must be called afterwards. Building a second ConfigManager replaces the
	/// object Instance returns, and Instance is null until the first one is built.
	/// </summary>
	public ConfigManager()
	{//在构造函数里面执行
		s_Instance=this;
	}
	/// <summary>
	/// Filled by DownServerInfo in the order records appear in the downloaded text; stays empty
	/// until a download succeeds.
	/// </summary>
	public List<ServerInfo> ServerInfoList =new List<ServerInfo>();
	public Dictionary<uint,SkillData> SkillDataDic = new Dictionary<uint,SkillData>();
	public Dictionary<uint,BuffData> BuffDataDic = new Dictionary<uint,BuffData>();
	public Dictionary<uint,EffectData> EffectDataDic = new Dictionary<uint, EffectData>();
	/// <summary>
	/// Outer key is the level from column 1 of cardlevel, inner keys are star counts 1 to 6, and
	/// values come from columns 2 to 7. MagicLevelDic below has the same shape, built from fwlevel.
	/// </summary>
	public Dictionary<short ,Dictionary<byte ,uint >> CardLevelDic = new Dictionary<short,Dictionary<byte,uint>> ();
	public Dictionary<short ,Dictionary<byte ,uint >> MagicLevelDic = new Dictionary<short,Dictionary<byte,uint>> ();
	public Dictionary<uint,CardAttribute> CardAttributeDic =new Dictionary<uint,CardAttribute>();
	public Dictionary<uint,UpStar> UpStarDic=new Dictionary<uint, UpStar>();
	public Dictionary<uint,TransMigration> TransMigrationDic=new Dictionary<uint, TransMigration>();
	public Dictionary<short,Hero> HeroDic=new Dictionary<short, Hero>();
	/// <summary>
	/// Filled from the downloaded mapdata text when that request succeeds, otherwise from the
	/// bundled Config/mapdata; in both cases only after the coroutine started by Init resumes.
	/// </summary>
	public Dictionary<uint,MapXMLData> MapDataDic=new Dictionary<uint,MapXMLData>();
	/// <summary>
	/// Filled like MapDataDic: from the downloaded task text, or from the bundled Config/task
	/// through ReadTaskXml when the request fails.
	/// </summary>
	public Dictionary<uint,Task> TaskDataDic=new Dictionary<uint,Task>();
	/// <summary>
	/// Each value is the list of '-'-separated names from column 1 of menuconfig, keyed by column 0
	/// cast to MainMenuLevel.
	/// </summary>
	public Dictionary<MainMenuLevel,string []> MainMenuConfigDic=new Dictionary<MainMenuLevel, string[]>();
	public Dictionary<uint ,uint > HuntCoseCoinDic=new Dictionary<uint, uint>();
	public List<Rmb> RechargeList=new List<Rmb>();
	public List<Goods> ShopListCard=new List<Goods>();
	public List<Goods> ShopListItem=new List<Goods>();
	/// <summary>
	/// Despite its name this is a dictionary, keyed by the byte in column 0 of choucard.
	/// </summary>
	public Dictionary<byte,DrawCardData> DrawCardDataList=new Dictionary<byte, DrawCardData>();
	public List<PvPRewardData> PvPRewardList=new List<PvPRewardData>();
	public Dictionary<uint,MagicXMLData> MagicDataDic=new Dictionary<uint, MagicXMLData>();
	public Dictionary<uint,RewardData> RewardDataDic=new Dictionary<uint, RewardData>();
	public Dictionary<uint,HunYuData> HunYuDic=new Dictionary<uint, HunYuData>();
	/// <summary>
	/// A list rather than a dictionary, so rows keep file order and rows with the same id are all
	/// kept.
	/// </summary>
	public List<MagicChangeData> MagicChangeDic=new List<MagicChangeData>();
	public Dictionary<uint,AltarData> AltarDic=new Dictionary<uint, AltarData>();
	/// <summary>
	/// Two-level lookup built by ReadNewPlayerXML: outer key is the point from column 0, inner key
	/// the step from column 1.
	/// </summary>
	public Dictionary<uint,Dictionary<uint,NewHelperData>> NewHelperDic=new Dictionary<uint, Dictionary<uint, NewHelperData>>();
	public Dictionary<uint,string> SkillDesDic=new Dictionary<uint, string>();
	public List<CardHandBook> CardHandBookList=new List<CardHandBook>();
	public List<MagicHandBook> MagicHandBookList=new List<MagicHandBook>();
	public Dictionary<uint,ikkitousenData> ikkitousenDic = new Dictionary<uint, ikkitousenData>();
	public Dictionary<uint,yqdqCostValue> yqdqdarwcardcostDic = new Dictionary<uint, yqdqCostValue>();
	public Dictionary<byte,WardrumData> WardrumDataDic = new Dictionary<byte, WardrumData>();
	public Dictionary<uint,ItemSale> ItemSaleDic = new Dictionary<uint, ItemSale>();
	public Dictionary<uint,ThreedimensionalEffect> TdEffectDic = new Dictionary<uint,ThreedimensionalEffect>();
	public Dictionary<string ,string> EffectSoundDic=new Dictionary<string, string>();
	/// <summary>
	/// Filled only from the download; no bundled table backs it, so it stays empty if the request
	/// fails.
	/// </summary>
	public Dictionary<uint,ActData> GameActDataDic=new Dictionary<uint, ActData>();
	/// <summary>
	/// These four lists and LoginMonRewardData are filled by ReadGameRewardXML, each row routed by
	/// its type column.
	/// </summary>
	public List<GameRewardData> OnlineRewardData=new List<GameRewardData>();
	public List<GameRewardData> LevelRewardData=new List<GameRewardData>();
	public List<GameRewardData> LoginRewardData=new List<GameRewardData>();
	public List<GameRewardData> ActRewardData=new List<GameRewardData>();
	/// <summary>
	/// Holds a single record: every type-6 row overwrites it, so the last one in the file wins, and
	/// it stays a default GameRewardData if there is none.
	/// </summary>
	public GameRewardData LoginMonRewardData=new GameRewardData();
	public Dictionary<uint,GiftData> GiftDataDic=new Dictionary<uint, GiftData>();
	public List<accumulateData> AccumulateDataList = new List<accumulateData>();
	/// <summary>
	/// Keyed by item id; ReadItemXML skips rows that are too short or repeat an id instead of
	/// throwing.
	/// </summary>
	public Dictionary<uint, ItemRecord> itemDic = new Dictionary<uint, ItemRecord>();
	/// <summary>
	/// Keys 1 to 4 are created before parsing; rows whose group is outside that set are not stored.
	/// </summary>
	public Dictionary<uint,List<ARideShopItemData>> ARideShopItemDic = new Dictionary<uint,List<ARideShopItemData>>();
	/// <summary>
	/// ConfigManager has no base class and cannot run coroutines itself, so the download is hosted
	/// on main.Instance. DownServerInfo also calls this after a failed attempt, starting a fresh
	/// coroutine each time.
	/// </summary>
	public  void ReadServer ()
	{
		main.Instance.StartCoroutine(DownServerInfo());
	}
	
	/// <summary>
	/// The synchronous readers fill their collections before Init returns, but each StartCoroutine
	/// call returns as soon as its request is issued. Code that runs right after Init cannot count
	/// on MapDataDic, TaskDataDic or GameActDataDic being filled. A parse exception in any
	/// synchronous reader propagates out of Init, and the readers after it do not run.
	/// </summary>
	public void Init()
	{
		ReadSkillXml();
		ReadBuffXml();
		ReadEffectXml();
		ReadCardXml();
		ReadCardLevelXML();
		ReadMagicLevelXML();
		ReadStarXML();
		ReadTransmigrationXml();
		ReadHeroXml();
		// StartCoroutine runs the coroutine up to its first yield at once, which issues the
		// request; parsing happens after the request completes, while the local readers below
		// carry on.
		main.Instance.StartCoroutine(ReadMapXmlFromWWW ());
		ReadMenuConfig();
		ReadHuntConfig();
		ReadDrawCardConfig();
		ReadPvPRewardXML();
		ReadMagicXML();
		ReadRewardXML();
		ReadHunYuConfige();
		ReadRechargeConfige();
		ReadShopConfig();
		ReadMagicChangeXML();
		ReadAltarXML();
		ReadNewPlayerXML();
		ReadSkillDesXML();
		ReadikkitousenXML();
		ReadCardtitleXML();
		ReadMagictitleXML();
		ReadyqdqdarwcardXML();
		ReadWardrumXml();
		ReadItemSaleXml();
		ReadTDEffectXml();
		ReadEffectSouneXML();
		main.Instance.StartCoroutine(ReadTaskXmlFromWWW ());
		main.Instance.StartCoroutine(ReadActXmlFromWWW ());
		ReadGameRewardXML();
		ReadGiftXML();
		ReadAccumuXML();
		ReadItemXML();
		ReadARideShopXML();
		// Runs once the synchronous readers have returned and no longer hold the TextAssets they
		// loaded, so Unity can release those unreferenced assets.
		Resources.UnloadUnusedAssets();

	}


	/// <summary>
	/// Chooses the server-list file from main.Instance.ThisVersion: each listed SDKVersion has its
	/// own file, and any other value gets the same file as None. It then waits for the request and
	/// either starts a new attempt or parses the result.
	/// </summary>
	private IEnumerator DownServerInfo()
	{
		WWW www;
		switch(main.Instance.ThisVersion)
		{
		case SDKVersion.None:
			www = new WWW ("http://admin.game-config.example/asset/serverinfo.txt");
			break;
		case SDKVersion.IOS91:
			www = new WWW ("http://admin.game-config.example/asset/serverinfo1.txt");
			break;

		case SDKVersion.IOSPP:
			www=new WWW ("http://admin.game-config.example/asset/serverinfo2.txt");
			break;
		case SDKVersion.IOSTB:
			www=new WWW ("http://admin.game-config.example/asset/serverinfo3.txt");
			break;
		case SDKVersion.IOSKy:
			www=new WWW ("http://admin.game-config.example/asset/serverinfo4.txt");
			break;
		case SDKVersion.IOSUC:
			www=new WWW ("http://admin.game-config.example/asset/serverinfo5.txt");
			break;
		case SDKVersion.IOSDJ:
			www=new WWW ("http://admin.game-config.example/asset/serverinfo6.txt");
			break;
		case SDKVersion.IOSItools:
			www=new WWW ("http://admin.game-config.example/asset/serverinfo7.txt");
			break;
		default:
			www=new WWW("http://admin.game-config.example/asset/serverinfo.txt");
			break;
		}
		yield return www;

		// On failure a message box is shown and ReadServer starts a new download straight away, so
		// attempts repeat with no delay until one succeeds. DownServerInfoEnd is not called for a
		// failed attempt.
		if (!string.IsNullOrEmpty(www.error)) 
		{ 
			main.Instance.MessageBox("读取服务器列表失败,正在重试...");
			main.Instance.StopCoroutine("DownServerInfo");
			ReadServer();
		} 
		else 
		{ 	
			string ItemTXT=www.text;
			// Each record is id,name,ip,port. Only id and port are trimmed, so name and ip keep
			// any spaces or line breaks next to them. Example: "1,Alpha,host, 9000" gives id 1,
			// name "Alpha", port 9000. A record with fewer than four fields throws
			// IndexOutOfRangeException, which ends the coroutine; records already parsed stay in
			// ServerInfoList and DownServerInfoEnd is not called.
			string [] ItemInfo=  ItemTXT.Split('|');	
			for(int i=0;i<ItemInfo.Length;++i)
			{
				string[] ItemData=ItemInfo[i].Split(',');
				ServerInfo tempdate =new ServerInfo();
				tempdate.id=uint.Parse(ItemData[0].Trim());
				tempdate.name=ItemData[1];
				tempdate.serverip=ItemData[2];
				tempdate.serverport=int.Parse(ItemData[3].Trim());
				ServerInfoList.Add(tempdate);
			}
			www=null;

			// Tells main the list is complete; reached only after every record has parsed.
			main.Instance.DownServerInfoEnd();
		}
		

	}

	/// <summary>
	/// Reads columns 0, 1, 3, 7, 13, 16, 17 and 18, so every record needs at least 19 fields or
	/// IndexOutOfRangeException is thrown; the other columns are ignored. Records are keyed by
	/// skill id, and a repeated id makes Dictionary.Add throw.
	/// </summary>
	private void ReadSkillXml()
	{//技能
		
		TextAsset TXT=Resources.Load("Config/skill",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			// Every Resources reader treats a missing asset this way: log, return and leave its
			// collection empty, so Init moves on to the next reader.
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		// As in every reader, records are split on '|' only, so line breaks between records stay
		// inside fields. uint.Parse accepts leading and trailing white space, so numbers still
		// parse, but untrimmed text fields such as skillname keep it. An empty record, such as one
		// after a trailing '|', has an empty first field and fails to parse.
		string [] TXTstrInfo=  TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue=TXTstrInfo[i].Split(',');

			SkillData tempdata = new SkillData();
			tempdata.skillid = uint.Parse(SGIvalue[0]);
			tempdata.skillname = SGIvalue[1];
			tempdata.skilltype = uint.Parse(SGIvalue[3]);
			tempdata.objectcamp = uint.Parse(SGIvalue[7]);
			tempdata.buffid = uint.Parse(SGIvalue[13]);
			tempdata.skillicon = SGIvalue[16];
			tempdata.description=uint.Parse(SGIvalue[17]);
			tempdata.SpecialSkill=uint.Parse(SGIvalue[18]);
			SkillDataDic.Add(tempdata.skillid,tempdata);

		}
		TXT=null;
	}


	/// <summary>
	/// Reads columns 0, 2, 5 and 10, so each record needs at least 11 fields; keyed by buff id,
	/// where a repeated id throws.
	/// </summary>
	private void ReadBuffXml()
	{//buff
		
		TextAsset TXT=Resources.Load("Config/buff",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			BuffData tempdata =new BuffData();

			tempdata.buffid = uint.Parse(SGIvalue[0]);
			tempdata.lastround = uint.Parse(SGIvalue[2]);
			tempdata.bufftype = uint.Parse(SGIvalue[5]);
			tempdata.value = uint.Parse(SGIvalue[10]);
			BuffDataDic.Add(tempdata.buffid,tempdata);

		}
		TXT=null;
	}


	/// <summary>
	/// Keyed by the skill id in column 0, so each skill has at most one effect, and a second row
	/// for the same skill throws.
	/// </summary>
	private void ReadEffectXml()
	{	//skilleffect
		
		TextAsset TXT=Resources.Load("Config/skilleffect",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			EffectData tempdata =new EffectData();
			tempdata.skillid=uint.Parse(SGIvalue[0]);
			tempdata.effectname=SGIvalue[1];
			tempdata.fps=uint.Parse(SGIvalue[2]);
			uint temp=uint.Parse(SGIvalue[3]);
			// Column 3 is a flag: 0 gives a non-looping effect, and any other number, such as 1 or
			// 2, gives a looping one.
			if(temp==0)
			{
				tempdata.isloop=false;
			}
			else
			{
				tempdata.isloop=true;
			}
			EffectDataDic.Add(tempdata.skillid,tempdata);
			
		}
		TXT=null;
	}

	/// <summary>
	/// Column 0 is not read. Each row adds one level with six star entries. Example:
	/// "x,3,10,20,30,40,50,60" gives CardLevelDic[3][1] = 10 up to CardLevelDic[3][6] = 60. Two
	/// rows with the same level throw.
	/// </summary>
	private void ReadCardLevelXML()
	{//cardlevel
		
		TextAsset TXT=Resources.Load("Config/cardlevel",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			CardLevel tempdata =new CardLevel();
			tempdata.level = short.Parse(SGIvalue[1]);
			tempdata.star1 = uint.Parse(SGIvalue[2]);
			tempdata.star2 = uint.Parse(SGIvalue[3]);
			tempdata.star3 = uint.Parse(SGIvalue[4]);
			tempdata.star4 = uint.Parse(SGIvalue[5]);
			tempdata.star5 = uint.Parse(SGIvalue[6]);
			tempdata.star6 = uint.Parse(SGIvalue[7]);
			// The inner dictionary has to be added first, because the six lines that follow index
			// CardLevelDic by the new level.
			CardLevelDic.Add(tempdata.level ,new Dictionary<byte, uint>());
			CardLevelDic[tempdata.level].Add(1,tempdata.star1);
			CardLevelDic[tempdata.level].Add(2,tempdata.star2);
			CardLevelDic[tempdata.level].Add(3,tempdata.star3);
			CardLevelDic[tempdata.level].Add(4,tempdata.star4);
			CardLevelDic[tempdata.level].Add(5,tempdata.star5);
			CardLevelDic[tempdata.level].Add(6,tempdata.star6);
			
		}
		TXT=null;
	}
	/// <summary>
	/// Same layout and rules as ReadCardLevelXML, reading fwlevel into MagicLevelDic.
	/// </summary>
	private void ReadMagicLevelXML()
	{//fwlevel
		
		TextAsset TXT=Resources.Load("Config/fwlevel",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			MagicLevel tempdata =new MagicLevel();
			tempdata.level = short.Parse(SGIvalue[1]);
			tempdata.star1 = uint.Parse(SGIvalue[2]);
			tempdata.star2 = uint.Parse(SGIvalue[3]);
			tempdata.star3 = uint.Parse(SGIvalue[4]);
			tempdata.star4 = uint.Parse(SGIvalue[5]);
			tempdata.star5 = uint.Parse(SGIvalue[6]);
			tempdata.star6 = uint.Parse(SGIvalue[7]);
			MagicLevelDic.Add(tempdata.level,new Dictionary<byte, uint>());
			MagicLevelDic[tempdata.level].Add(1,tempdata.star1);
			MagicLevelDic[tempdata.level].Add(2,tempdata.star2);
			MagicLevelDic[tempdata.level].Add(3,tempdata.star3);
			MagicLevelDic[tempdata.level].Add(4,tempdata.star4);
			MagicLevelDic[tempdata.level].Add(5,tempdata.star5);
			MagicLevelDic[tempdata.level].Add(6,tempdata.star6);

		}
		TXT=null;
	}

	/// <summary>
	/// Reads columns 0 to 14, 16, 19, 20, 21 and 22, so each record needs at least 23 fields;
	/// columns 15, 17 and 18 are skipped.
	/// </summary>
	private void ReadCardXml()
	{//card
		
		TextAsset TXT=Resources.Load("Config/card",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');

			CardAttribute tempdata = new CardAttribute();
			tempdata.cardid = uint.Parse(SGIvalue[0]);
			tempdata.cardname = SGIvalue[1];
			tempdata.level = uint.Parse(SGIvalue[2]);
			tempdata.atk = uint.Parse(SGIvalue[3]);
			tempdata.hp = uint.Parse(SGIvalue[4]);
			tempdata.group = uint.Parse(SGIvalue[5]);
			tempdata.quality = uint.Parse(SGIvalue[6]);
			tempdata.standbytime = uint.Parse(SGIvalue[7]);
			tempdata.cost = uint.Parse(SGIvalue[8]);
			tempdata.levelcap = uint.Parse(SGIvalue[9]);
			tempdata.skill1id = uint.Parse(SGIvalue[10]);
			tempdata.skill2id = uint.Parse(SGIvalue[11]);
			tempdata.skill3id = uint.Parse(SGIvalue[12]);
			tempdata.skill4id = uint.Parse(SGIvalue[13]);
			tempdata.iflevel = uint.Parse(SGIvalue[14]);
			tempdata.ifstar = uint.Parse(SGIvalue[16]);
			tempdata.intensiveexperience = uint.Parse(SGIvalue[19]);
			tempdata.icon = uint.Parse(SGIvalue[20]);
			tempdata.pic=SGIvalue[21];
			tempdata.maxcard=uint.Parse(SGIvalue[22]);

			// Unlike most readers, a repeated card id is logged, with the id as the message, and
			// the first record is kept instead of throwing.
			if (!CardAttributeDic.ContainsKey(tempdata.cardid))
			{
				CardAttributeDic.Add(tempdata.cardid, tempdata);
			}
			else
			{
				Debug.LogError(tempdata.cardid);
			}
		}
		TXT=null;
	}
	
	/// <summary>
	/// Keyed by column 0; the material in column 1 is stored as raw text without further splitting.
	/// </summary>
	private void ReadStarXML()
	{//star
		
		TextAsset TXT=Resources.Load("Config/star",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			UpStar tempdata = new UpStar();
			tempdata.id = uint.Parse(SGIvalue[0]);
			tempdata.material = SGIvalue[1];
			tempdata.expenses = uint.Parse(SGIvalue[2]);
			
			UpStarDic.Add (tempdata.id ,tempdata);
		}
		TXT=null;
	}
	
	/// <summary>
	/// Keyed by the card id in column 0, so each card has at most one entry; propid stays text.
	/// </summary>
	private void ReadTransmigrationXml()
	{//transmigration
		
		TextAsset TXT=Resources.Load("Config/transmigration",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			TransMigration tempdata = new TransMigration();
			tempdata.cardid = uint.Parse(SGIvalue[0]);
			tempdata.propid = SGIvalue[1];
			tempdata.expenses = uint.Parse(SGIvalue[2]);
			
			TransMigrationDic.Add(tempdata.cardid ,tempdata);
		}
		TXT=null;
	}

	/// <summary>
	/// Keyed by the short level in column 0; short.Parse throws OverflowException for values
	/// outside -32768 to 32767, and a repeated level throws on Add.
	/// </summary>
	private void ReadHeroXml()
	{//hero
		
		TextAsset TXT=Resources.Load("Config/hero",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			Hero tempdata = new Hero();
			tempdata.level = short.Parse(SGIvalue[0]);
			tempdata.experience = uint.Parse(SGIvalue[1]);
			tempdata.cost = uint.Parse(SGIvalue[2]);
			tempdata.hp = uint.Parse(SGIvalue[3]);
			tempdata.friendnum = uint.Parse(SGIvalue[4]);
			tempdata.cardslodnum = short.Parse(SGIvalue[5]);
			tempdata.methodnum = short.Parse(SGIvalue[6]);
			tempdata.cardgroupnum = short.Parse(SGIvalue[7]);
			tempdata.packnum = uint.Parse(SGIvalue[8]);
			tempdata.packmagicnum = uint.Parse(SGIvalue[9]);
			HeroDic.Add(tempdata.level,tempdata);
		}
		TXT=null;
	}


	/// <summary>
	/// Used only as the fallback when ReadMapXmlFromWWW's request fails. Each record needs at least
	/// 27 fields; columns 16, 17 and 19 to 24 are not read.
	/// </summary>
	private void ReadMapXml()
	{//mapdata
		
		TextAsset TXT=Resources.Load("Config/mapdata",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');

			MapXMLData tempdata = new MapXMLData();
			tempdata.mapid = uint.Parse(SGIvalue[0]);
			tempdata.maptype = uint.Parse(SGIvalue[1]);
			tempdata.maptag = uint.Parse(SGIvalue[2]);
			tempdata.opencondition = uint.Parse(SGIvalue[3]);
			tempdata.tag = uint.Parse(SGIvalue[4]);
			tempdata.starnum = uint.Parse(SGIvalue[5]);
			tempdata.mapname = SGIvalue[6];
			tempdata.completetype = uint.Parse(SGIvalue[7]);
			tempdata.completevalue = uint.Parse(SGIvalue[8]);
			tempdata.completevalue2 = uint.Parse(SGIvalue[9]);
			tempdata.day = uint.Parse(SGIvalue[10]);
			tempdata.action = uint.Parse(SGIvalue[11]);
			tempdata.rewardthief = uint.Parse(SGIvalue[12]);
			tempdata.rewardexp = uint.Parse(SGIvalue[13]);
			tempdata.rewardgold = uint.Parse(SGIvalue[14]);
			tempdata.rewardcard = SGIvalue[15];
			tempdata.rewardmagic = SGIvalue[18];
			tempdata.muname=SGIvalue[25];
			tempdata.rewardshow=SGIvalue[26];
			MapDataDic.Add(tempdata.mapid,tempdata);
		}
		TXT=null;
	}
	
	/// <summary>
	/// Parses the downloaded text with the same column layout as ReadMapXml. On a request error it
	/// shows a message, logs the error and loads the bundled table instead. A parse exception
	/// partway through ends the coroutine with the earlier rows already in MapDataDic, and in that
	/// case the fallback does not run.
	/// </summary>
	private IEnumerator ReadMapXmlFromWWW()
	{//mapdata
		WWW www = new WWW("http://admin.game-config.example/asset/mapdata.txt"); 
		yield return www; 

		if (!string.IsNullOrEmpty(www.error)) 
		{ 
			main.Instance.MessageBox("读取最新地图配置文件失败");
			Debug.LogError(www.error);
			ReadMapXml();
		} 
		else 
		{ 	
			string TXTstr=www.text;
			string [] TXTstrInfo= TXTstr.Split('|');
			for(int i=0; i< TXTstrInfo.Length; i++)
			{
				string [] SGIvalue= TXTstrInfo[i].Split(',');			
				MapXMLData tempdata = new MapXMLData();
				tempdata.mapid = uint.Parse(SGIvalue[0].Trim());
				tempdata.maptype = uint.Parse(SGIvalue[1]);
				tempdata.maptag = uint.Parse(SGIvalue[2]);
				tempdata.opencondition = uint.Parse(SGIvalue[3]);
				tempdata.tag = uint.Parse(SGIvalue[4]);
				tempdata.starnum = uint.Parse(SGIvalue[5]);
				tempdata.mapname = SGIvalue[6];
				tempdata.completetype = uint.Parse(SGIvalue[7]);
				tempdata.completevalue = uint.Parse(SGIvalue[8]);
				tempdata.completevalue2 = uint.Parse(SGIvalue[9]);
				tempdata.day = uint.Parse(SGIvalue[10]);
				tempdata.action = uint.Parse(SGIvalue[11]);
				tempdata.rewardthief = uint.Parse(SGIvalue[12]);
				tempdata.rewardexp = uint.Parse(SGIvalue[13]);
				tempdata.rewardgold = uint.Parse(SGIvalue[14]);
				tempdata.rewardcard = SGIvalue[15];
				tempdata.rewardmagic = SGIvalue[18];
				tempdata.muname=SGIvalue[25];
				tempdata.rewardshow=SGIvalue[26];
				MapDataDic.Add(tempdata.mapid,tempdata);
			}
			www=null;

		} 

	}


	/// <summary>
	/// Public; ReadTaskXmlFromWWW calls it after a failed request. Reads columns 0, 1, 22 and 25,
	/// so each record needs at least 26 fields. Running it after a successful download throws on
	/// the first id already present.
	/// </summary>
	public void ReadTaskXml()
	{//task
		
		TextAsset TXT=Resources.Load("Config/task",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			Task tempdata = new Task();
			tempdata.TaskId = uint.Parse(SGIvalue[0]);
			tempdata.Taskname = SGIvalue[1];
			tempdata.Description = SGIvalue[22];
			tempdata.Icon = SGIvalue[25];
			TaskDataDic.Add(tempdata.TaskId,tempdata);
		}
		TXT=null;
	}

	/// <summary>
	/// Same pattern as ReadMapXmlFromWWW: on a request error it shows a message, without logging,
	/// and falls back to the bundled task table.
	/// </summary>
	private IEnumerator ReadTaskXmlFromWWW()
	{//task
		WWW www = new WWW("http://admin.game-config.example/asset/task.txt"); 
		yield return www; 

		if (!string.IsNullOrEmpty(www.error)) 
		{ 
			main.Instance.MessageBox("读取最新任务配置文件失败");
			ReadTaskXml();
		} 
		else 
		{	
			string TXTstr=www.text;
			string [] TXTstrInfo= TXTstr.Split('|');
			for(int i=0; i< TXTstrInfo.Length; i++)
			{
				string [] SGIvalue= TXTstrInfo[i].Split(',');			
				Task tempdata = new Task();
				tempdata.TaskId = uint.Parse(SGIvalue[0].Trim());
				tempdata.Taskname = SGIvalue[1];
				tempdata.Description = SGIvalue[22];
				tempdata.Icon = SGIvalue[25];
				TaskDataDic.Add(tempdata.TaskId,tempdata);
			}
			www=null;
		} 
	}

	/// <summary>
	/// Example: the record "2,a-b-c" stores ["a","b","c"] under (MainMenuLevel)2. The cast does not
	/// check that the number is a defined MainMenuLevel value.
	/// </summary>
	private void ReadMenuConfig()
	{//menuconfig
		
		TextAsset TXT=Resources.Load("Config/menuconfig",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			uint level=uint.Parse(SGIvalue[0]);
			string MenuNameAfterSplit=SGIvalue[1];
			string[] tempdata=MenuNameAfterSplit.Split('-');
			MainMenuConfigDic.Add((MainMenuLevel)level,tempdata);
		}
		TXT=null;
	}

	/// <summary>
	/// Each record is id,cost; columns after the second are ignored, and a repeated id throws.
	/// </summary>
	private void ReadHuntConfig()
	{//hunt
		
		TextAsset TXT=Resources.Load("Config/hunt",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			uint id=uint.Parse(SGIvalue[0]);
			uint value=uint.Parse(SGIvalue[1]);
			HuntCoseCoinDic.Add(id,value);
		}
		TXT=null;
	}

	/// <summary>
	/// Every field is trimmed before use, so spaces and line breaks around any column are dropped.
	/// Records are kept in file order and are not checked for repeated productID values.
	/// </summary>
	private void ReadRechargeConfige()
	{//pay
		
		TextAsset TXT=Resources.Load("Config/pay",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			Rmb item=new Rmb();
			item.productID=SGIvalue[0].Trim();
			item.name=SGIvalue[1].Trim();
			item.value=uint.Parse(SGIvalue[2].Trim());
			item.price=uint.Parse(SGIvalue[3].Trim());
			item.iconid=SGIvalue[4].Trim();
			RechargeList.Add(item);
		}
		TXT=null;
		
	}

	/// <summary>
	/// payType and sellGroup are parsed as bytes, so values above 255 throw OverflowException. Rows
	/// whose column 7 is 1 go to ShopListCard and every other value to ShopListItem. Example:
	/// "5,1,2,100,10,1,desc,1" goes to the card list.
	/// </summary>
	private void ReadShopConfig()
	{//shop
		
		TextAsset TXT=Resources.Load("Config/shop",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			Goods item=new Goods();
			item.itemID=uint.Parse(SGIvalue[0]);
			item.payType=byte.Parse(SGIvalue[1]);
			item.sellGroup=byte.Parse(SGIvalue[2]);
			item.value=uint.Parse(SGIvalue[3]);
			item.level=uint.Parse(SGIvalue[4]);
			item.count=uint.Parse (SGIvalue[5]);
			item.description = SGIvalue[6].Trim();
			item.type=uint.Parse (SGIvalue[7]);
			if(item.type==1)
			{
				ShopListCard.Add(item);
			}
			else
			{
				ShopListItem.Add(item);
			}
		}
		TXT=null;
		
	}

	/// <summary>
	/// Reads only columns 0 and 2; column 1 is skipped. The id is a byte, so it must be 0 to 255
	/// and unique.
	/// </summary>
	private void ReadDrawCardConfig()
	{//choucard
		
		TextAsset TXT=Resources.Load("Config/choucard",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}

		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			DrawCardData item=new DrawCardData();
			item.id=byte.Parse(SGIvalue[0]);
			item.value=uint.Parse(SGIvalue[2]);
			DrawCardDataList.Add(item.id,item);
		}
		TXT=null;

	}

	/// <summary>
	/// The rank in column 0 stays text; records are kept in file order in a list, so repeated ranks
	/// are all kept.
	/// </summary>
	private void ReadPvPRewardXML()
	{//pvpreward
		
		TextAsset TXT=Resources.Load("Config/pvpreward",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			PvPRewardData tempdata =new PvPRewardData();
			tempdata.PvPRank=SGIvalue[0];
			tempdata.PvPName=SGIvalue[1];
			tempdata.RewardGold=uint.Parse(SGIvalue[2]);
			tempdata.RewardCard=uint.Parse(SGIvalue[3]);
			PvPRewardList.Add(tempdata);
			
		}
		TXT=null;
	}

	/// <summary>
	/// Reads columns 0, 1, 5 and 7 to 14, so each record needs at least 15 fields; keyed by magic
	/// id.
	/// </summary>
	private void ReadMagicXML()
	{//magic
		
		TextAsset TXT=Resources.Load("Config/magic",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			MagicXMLData tempdata =new MagicXMLData();

			tempdata.magicID=uint.Parse(SGIvalue[0]);
			tempdata.magicname=SGIvalue[1];
			tempdata.magicSkillID=uint.Parse(SGIvalue[5]);
			tempdata.style=uint.Parse(SGIvalue[7]);
			tempdata.star=uint.Parse(SGIvalue[8]);
			tempdata.level=uint.Parse(SGIvalue[9]);
			tempdata.description=uint.Parse(SGIvalue[10]);
			tempdata.ico=uint.Parse(SGIvalue[11]);
			tempdata.intensiveexperience=uint.Parse(SGIvalue[12]);
			tempdata.magicconditions=uint.Parse(SGIvalue[13]);
			tempdata.manaeffect=SGIvalue[14];
			MagicDataDic.Add(tempdata.magicID,tempdata);
			
		}
		TXT=null;
	}

	/// <summary>
	/// Reads columns 0 to 3 and 7, so each record needs at least 8 fields; keyed by reward id.
	/// </summary>
	private void ReadRewardXML()
	{//reward.txt
		
		TextAsset TXT=Resources.Load("Config/reward",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			RewardData tempdata =new RewardData();

			tempdata.rewardid = uint.Parse(SGIvalue[0]);
			tempdata.Type = uint.Parse(SGIvalue[1]);
			tempdata.ItemID = uint.Parse(SGIvalue[2]);
			tempdata.Num=uint.Parse(SGIvalue[3]);
			tempdata.iconame=SGIvalue[7];
			RewardDataDic.Add(tempdata.rewardid,tempdata);
			
		}
		TXT=null;
	}

	/// <summary>
	/// Public; reads eight numeric columns, 0 to 7, per record and keys them by the id in column 0.
	/// </summary>
	public void ReadHunYuConfige()
	{//hunyu
		
		TextAsset TXT=Resources.Load("Config/hunyu",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			HunYuData item=new HunYuData();
			item.id=uint.Parse(SGIvalue[0]);
			item.attack =uint.Parse(SGIvalue[1]);
			item.hp =uint.Parse(SGIvalue[2]);
			item.momentum =uint.Parse(SGIvalue[3]);
			item.attper =uint.Parse( SGIvalue[4]);
			item.hpper =uint.Parse(SGIvalue[5]);
			item.consumption=uint.Parse(SGIvalue[6]);
			item.reset=uint.Parse(SGIvalue[7]);
			HunYuDic.Add(item.id,item);
		}
		TXT=null;
		
	}
	
	/// <summary>
	/// Reads columns 0, 1, 2 and 4; column 3 is skipped.
	/// </summary>
	private void ReadMagicChangeXML()
	{//magicchange.txt
		
		TextAsset TXT=Resources.Load("Config/magicchange",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			MagicChangeData temp=new MagicChangeData();
			temp.id=uint.Parse(SGIvalue[0]);
			temp.needname=SGIvalue[1];
			temp.needid=uint.Parse(SGIvalue[2]);
			temp.amount=uint.Parse(SGIvalue[4]);
			MagicChangeDic.Add(temp);
			
		}
		TXT=null;
	}

	/// <summary>
	/// camp is a byte, so column 1 must be 0 to 255; the other numeric columns are uints.
	/// </summary>
	private void ReadAltarXML()
	{//altar
		
		TextAsset TXT=Resources.Load("Config/altar",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			AltarData tempdata =new AltarData();
			
			tempdata.id=uint.Parse(SGIvalue[0]);
			tempdata.camp=byte.Parse(SGIvalue[1]);
			tempdata.atk=uint.Parse(SGIvalue[2]);
			tempdata.hp=uint.Parse(SGIvalue[3]);
			tempdata.consumevalue=uint.Parse(SGIvalue[4]);
			tempdata.levellimit=uint.Parse(SGIvalue[5]);
			AltarDic.Add(tempdata.id,tempdata);
			
		}
		TXT=null;
	}

	/// <summary>
	/// Box and arrow positions and the arrow angle use int.Parse, so negative values are accepted,
	/// unlike the uint columns.
	/// </summary>
	private void ReadNewPlayerXML()
	{//newplayer
		
		TextAsset TXT=Resources.Load("Config/newplayer",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			NewHelperData tempdata =new NewHelperData();
			tempdata.point=uint.Parse(SGIvalue[0]);
			tempdata.step=uint.Parse(SGIvalue[1]);
			tempdata.MessageBoxXpos=int.Parse(SGIvalue[2]);
			tempdata.MessageBoxYpos=int.Parse(SGIvalue[3]);
			tempdata.blackcurtain=SGIvalue[4];
			tempdata.arrowangle=int.Parse(SGIvalue[5]);
			tempdata.ArrowXpos=int.Parse(SGIvalue[6]);
			tempdata.ArrowYpos=int.Parse(SGIvalue[7]);
			tempdata.dialogue=SGIvalue[8];
			// The first row for a point creates its inner dictionary, and later rows add their
			// steps to it. A repeated step within the same point throws.
			if(NewHelperDic.ContainsKey(tempdata.point))
			{
				NewHelperDic[tempdata.point].Add(tempdata.step,tempdata);
			}
			else
			{
				Dictionary<uint,NewHelperData> temp=new Dictionary<uint, NewHelperData>();
				temp.Add(tempdata.step,tempdata);
				NewHelperDic.Add(tempdata.point,temp);
			}
		}
		TXT=null;
	}

	/// <summary>
	/// Only columns 0 and 4 are read; the SkillDescription object just carries them, and only the
	/// description string is stored under the id.
	/// </summary>
	private void ReadSkillDesXML()
	{//description
		
		TextAsset TXT=Resources.Load("Config/description",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			SkillDescription tempdata =new SkillDescription();
			tempdata.id=uint.Parse(SGIvalue[0]);
			tempdata.description=SGIvalue[4];
			SkillDesDic.Add(tempdata.id,tempdata.description);
		}
		TXT=null;
	}

	/// <summary>
	/// Stores id and a byte group per row in file order; ReadMagictitleXML below does the same with
	/// a byte style.
	/// </summary>
	private void ReadCardtitleXML()
	{//cardtitle
		
		TextAsset TXT=Resources.Load("Config/cardtitle",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			CardHandBook tempdata =new CardHandBook();
			tempdata.id=uint.Parse(SGIvalue[0]);
			tempdata.group=byte.Parse(SGIvalue[1]);
			CardHandBookList.Add(tempdata);
		}
		TXT=null;
	}

	private void ReadMagictitleXML()
	{//magictitle
		
		TextAsset TXT=Resources.Load("Config/magictitle",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			MagicHandBook tempdata =new MagicHandBook();
			tempdata.id=uint.Parse(SGIvalue[0]);
			tempdata.style=byte.Parse(SGIvalue[1]);
			MagicHandBookList.Add(tempdata);
		}
		TXT=null;
	}

	/// <summary>
	/// The four monster slots sit six columns apart: head and level pairs are read from columns
	/// 5/6, 11/12, 17/18 and 23/24, so each record needs at least 25 fields. The monsterhead and
	/// monsterLevel arrays must already exist with at least four slots when the record is created.
	/// </summary>
	private void ReadikkitousenXML()
	{//ikkitousen
		
		TextAsset TXT=Resources.Load("Config/ikkitousen",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			ikkitousenData tempdata =new ikkitousenData();
			
			tempdata.pliesid=uint.Parse(SGIvalue[0]);
			tempdata.typeid=uint.Parse(SGIvalue[1]);
			tempdata.monsterhead[0]=uint.Parse(SGIvalue[5]);
			tempdata.monsterLevel[0]=uint.Parse(SGIvalue[6]);
			tempdata.monsterhead[1]=uint.Parse(SGIvalue[11]);
			tempdata.monsterLevel[1]=uint.Parse(SGIvalue[12]);
			tempdata.monsterhead[2]=uint.Parse(SGIvalue[17]);
			tempdata.monsterLevel[2]=uint.Parse(SGIvalue[18]);
			tempdata.monsterhead[3]=uint.Parse(SGIvalue[23]);
			tempdata.monsterLevel[3]=uint.Parse(SGIvalue[24]);
			ikkitousenDic.Add(tempdata.pliesid,tempdata);
			
		}
		TXT=null;
	}

	/// <summary>
	/// The key in column 0 is used only as the dictionary key and is not copied into the value.
	/// </summary>
	private void ReadyqdqdarwcardXML()
	{//yqdqdarwcard
		
		TextAsset TXT=Resources.Load("Config/yqdqdarwcard",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			yqdqCostValue value=new yqdqCostValue();
			uint key=uint.Parse(SGIvalue[0]);
			value.Cost=uint.Parse(SGIvalue[1]);
			value.CostCount=uint.Parse(SGIvalue[2]);
			yqdqdarwcardcostDic.Add(key,value);
		}
		TXT=null;
	}

	/// <summary>
	/// All four fields are parsed as bytes, so any value above 255 throws OverflowException; keyed
	/// by the byte id.
	/// </summary>
	private void ReadWardrumXml()
	{//wardrum
		
		TextAsset TXT=Resources.Load("Config/wardrum",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("wardrum is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			WardrumData wd=new WardrumData();
			wd.id=byte.Parse(SGIvalue[0]);
			wd.atk=byte.Parse(SGIvalue[1]);
			wd.hp=byte.Parse(SGIvalue[2]);
			wd.momentum=byte.Parse(SGIvalue[3]);
			WardrumDataDic.Add(wd.id,wd);
		}
	}
	/// <summary>
	/// Maps each item id in column 0 to the reward id in column 1; a repeated item id throws.
	/// </summary>
	private void ReadItemSaleXml()
	{//itemsale
		
		TextAsset TXT=Resources.Load("Config/itemsale",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("itemsale is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			ItemSale wd=new ItemSale();
			wd.itemID=uint.Parse(SGIvalue[0]);
			wd.rewardid=uint.Parse(SGIvalue[1]);

			ItemSaleDic.Add(wd.itemID,wd);
		}
	}
	/// <summary>
	/// Type decides which columns are read: type 1 reads the effect, times, track and hurt columns
	/// 2 to 6, type 2 reads only the buff in column 7, and any other type reads neither. Column 8
	/// is read for every row, so each record needs at least 9 fields. float.Parse follows the
	/// current culture's decimal separator.
	/// </summary>
	private void ReadTDEffectXml()
	{//3dskilleffect
		
		TextAsset TXT=Resources.Load("Config/3dskilleffect",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("3dskilleffect is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			ThreedimensionalEffect wd=new ThreedimensionalEffect();
			wd.SkillID=uint.Parse(SGIvalue[0]);
			wd.Type=byte.Parse(SGIvalue[1]);
			if(wd.Type==1)
			{
				wd.ActEffect=SGIvalue[2];
				wd.ActTime=float.Parse(SGIvalue[3]);
				wd.Track=SGIvalue[4];
				wd.Hurt=SGIvalue[5];
				wd.HurtTime=float.Parse(SGIvalue[6]);
			}
			else if(wd.Type==2)
			{
				wd.Buff=SGIvalue[7];
			}
			wd.SpeSkillSN=SGIvalue[8];

			TdEffectDic.Add(wd.SkillID,wd);
		}
	}

	/// <summary>
	/// Both the key and the value are trimmed, so keys match lookups without surrounding white
	/// space; a repeated key throws.
	/// </summary>
	private void ReadEffectSouneXML()
	{//effectsound.txt
		TextAsset TXT=Resources.Load("Config/effectsound",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("effectsound is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			EffectSoundDic.Add(SGIvalue[0].Trim(),SGIvalue[1].Trim());
		}
	}

	/// <summary>
	/// Unlike the map and task loaders, a request error only shows a message and loads nothing,
	/// leaving GameActDataDic empty.
	/// </summary>
	private IEnumerator ReadActXmlFromWWW()
	{//activitiesdisplay
		WWW www = new WWW("http://admin.game-config.example/asset/activitiesdisplay.txt"); 
		yield return www; 
		
		if (!string.IsNullOrEmpty(www.error)) 
		{ 
			main.Instance.MessageBox("读取最新活动配置文件失败");
		} 
		else 
		{ 	
			string TXTstr=www.text;
			string [] TXTstrInfo= TXTstr.Split('|');
			for(int i=0; i< TXTstrInfo.Length; i++)
			{
				string [] SGIvalue= TXTstrInfo[i].Split(',');			
				ActData tempdata = new ActData();
				tempdata.Id = uint.Parse(SGIvalue[0].Trim());
				tempdata.Title =SGIvalue[1];
				tempdata.Info = SGIvalue[2];
				tempdata.DownTexData = SGIvalue[3].Trim();
				GameActDataDic.Add(tempdata.Id,tempdata);
			}
			www=null;
			
		} 
	}

	
	/// <summary>
	/// Every record is parsed, then routed by its type column.
	/// </summary>
	private void ReadGameRewardXML()
	{//encourage.txt
		TextAsset TXT=Resources.Load("Config/encourage",typeof(TextAsset)) as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("effectsound is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			GameRewardData tempData=new GameRewardData();
			tempData.Id=uint.Parse(SGIvalue[0].Trim());
			tempData.Type=uint.Parse(SGIvalue[1]);
			tempData.Value=uint.Parse(SGIvalue[2]);
			tempData.GiftId=uint.Parse(SGIvalue[3]);
			// Types 1, 2 and 3 each have their own list, types 4 and 5 both go to ActRewardData,
			// and type 6 replaces LoginMonRewardData. A row of any other type, such as 7, is
			// parsed but kept nowhere.
			switch(tempData.Type)
			{
			case 1:
				OnlineRewardData.Add(tempData);
				break;
			case 2: 
				LevelRewardData.Add(tempData);
				break;
			case 3:
				LoginRewardData.Add(tempData);
				break;
			case 4: 
				ActRewardData.Add(tempData);
				break;
			case 5: 
				ActRewardData.Add(tempData);
				break;
			case 6:
				LoginMonRewardData=tempData;
				break;
			}
		}
	}

	
	/// <summary>
	/// Column 1 is not read. Column 2 holds reward ids separated by ';', and empty entries are
	/// skipped. Example: "12;34;" adds 12 and 34.
	/// </summary>
	private void ReadGiftXML()
	{//giftbag.txt
		TextAsset TXT=Resources.Load("Config/giftbag",typeof(TextAsset) )as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("effectsound is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			GiftData tempData=new GiftData();
			tempData.Id=uint.Parse(SGIvalue[0].Trim());
			string[] mylist=SGIvalue[2].Split(';');
			foreach(string reward in mylist)
			{
				if(!string.IsNullOrEmpty(reward))
				{
					tempData.RewardId.Add(uint.Parse(reward));
				}
			}
			GiftDataDic.Add(tempData.Id,tempData);

		}
	}
	
	
	/// <summary>
	/// Records are kept in file order; no ordering by recharge value is applied here.
	/// </summary>
	private void ReadAccumuXML()
	{//accumulate.txt
		TextAsset TXT=Resources.Load("Config/accumulate",typeof(TextAsset) )as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("effectsound is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			accumulateData tempData=new accumulateData();
			tempData.Id=uint.Parse(SGIvalue[0].Trim());
			tempData.RechargeValue=uint.Parse(SGIvalue[1]);
			tempData.GiftID=uint.Parse(SGIvalue[2]);
			AccumulateDataList.Add(tempData);
			
		}
	}



	/// <summary>
	/// Public. Unlike the other readers, it checks each row before parsing: rows with fewer than 8
	/// fields or an empty id are skipped, and a repeated id keeps the first record. None of these
	/// cases is logged.
	/// </summary>
	public void ReadItemXML()
	{
		int iid = 0; //物品id;
		int iname = 1; //名称
		int iPic = 6; //图片
		int iInfo = 7; //信息。

		// Column 10 is optional: the item is consumable only when that column exists and is
		// exactly "1"; a missing column or any other value gives false.
		int iSalable=10;//是否销毁




		TextAsset TXT=Resources.Load("Config/item",typeof(TextAsset) )as TextAsset;
		
		if(TXT==null)
		{
			Debug.LogError("TXT item is null!");
			return;
		}
		
		string TXTstr=TXT.text;
		string [] TXTstrInfo= TXTstr.Split('|');
		
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			ItemRecord item=new ItemRecord();
			
			if (SGIvalue != null && SGIvalue.Length >= 8 && SGIvalue[iid] != string.Empty && SGIvalue[iid] != null)
			{
				uint iitemid = uint.Parse(SGIvalue[iid]);
				
				if (!itemDic.ContainsKey(iitemid))
				{
					item.id = iitemid;//0;
					item.name = SGIvalue[iname];//1;
					item.info = SGIvalue[iInfo];//7;
					
					
					// An empty picture column falls back to "bonus1010", so every stored item has
					// a picture name.
					if (SGIvalue[iPic] == string.Empty)
						item.picture = "bonus1010";
					else
						item.picture = SGIvalue[iPic];//6;
					
					if(SGIvalue.Length > iSalable && SGIvalue[iSalable]=="1")
					{
						item.isConsumable=true;
					}
					else
					{
						item.isConsumable=false;
					}
					
					// Every item starts with a count of 0; this reader never sets it to anything
					// else.
					item.num=0;
					
					itemDic.Add(iitemid, item);
				}
			}
		}

		
		TXT=null;
	}
	
	
	private void ReadARideShopXML() 
	{//yjdqshop
		TextAsset TXT = Resources.Load("Config/yjdqshop", typeof(TextAsset)) as TextAsset;
		
		if(TXT == null)
		{
			Debug.LogError("effectsound is null!");
			return;
		}
		
		string TXTstr = TXT.text;
		string [] TXTstrInfo = TXTstr.Split('|');
		// The four group lists must exist before the loop, because rows are added only to groups
		// already present. Calling this method a second time throws here on key 1.
		ARideShopItemDic.Add (1,new List<ARideShopItemData>());
		ARideShopItemDic.Add (2,new List<ARideShopItemData>());
		ARideShopItemDic.Add (3,new List<ARideShopItemData>());
		ARideShopItemDic.Add (4,new List<ARideShopItemData>());
		for(int i=0; i< TXTstrInfo.Length; i++)
		{
			string [] SGIvalue= TXTstrInfo[i].Split(',');
			
			ARideShopItemData tempdata =new ARideShopItemData();
			tempdata.id = uint.Parse(SGIvalue[0].Trim());
			tempdata.itemid= uint.Parse(SGIvalue[1]);
			tempdata.name = SGIvalue[2];
			tempdata.group= uint.Parse(SGIvalue[3]);
			tempdata.value = uint.Parse(SGIvalue[4]);
			tempdata.icon = SGIvalue[5];
			tempdata.des = SGIvalue[6];

			// A row whose group is not 1 to 4 is parsed and then dropped without a log.
			if(ARideShopItemDic.ContainsKey(tempdata.group))
			{
				ARideShopItemDic[tempdata.group].Add(tempdata);
			}
			
		}
	}
	
	//使用静态函数提供这个类的公开实例读取方法
	public static ConfigManager Instance
	{
		// Returns the object stored by the most recent constructor call, or null if none has been
		// built.
		get
		{
			return s_Instance;
		}
	}
}
