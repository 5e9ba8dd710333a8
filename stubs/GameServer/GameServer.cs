// Stand-in for the game server: the listeners, the accounts, and the config host's files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// Listens on 127.0.0.1 at the game port, a thread per client, and answers each request from the
/// accounts it keeps in memory. On its own port it answers the config host's HTTP GETs, which the
/// client reaches through http_proxy.
/// </summary>
public class GameServer
{
    int m_GamePort;
    int m_HttpPort;
    string m_DataDir;
    TcpListener m_Listener;
    HttpListener m_Http;
    List<Session> m_Sessions = new List<Session>();
    List<ProtocolMessage> m_Received = new List<ProtocolMessage>();
    ProtocolFactoryBase m_Requests = new ProtocolFactoryBase();

    // The state; a session changes it only while it holds the lock on this server.
    internal List<Account> accounts = new List<Account>();
    internal uint guestCount;
    /// <summary>The level a new character starts at, so the screens behind a level check can be tried.</summary>
    public short NewCharacterLevel = 1;
    /// <summary>The tutorial guide a new character is sent on entering until it finishes it, when the next is sent; 0 for none.</summary>
    public uint NewCharacterGuide = 1;
    uint m_LastUID;

    // The game's own config tables (Resources/Config beside the program), by first field.
    internal Dictionary<uint, string[]> cardTable = Table("card");
    internal Dictionary<uint, string[]> magicTable = Table("magic");
    internal Dictionary<uint, string[]> rewardTable = Table("reward");
    internal Dictionary<uint, string[]> heroTable = Table("hero");
    internal Dictionary<uint, string[]> taskTable = Table("task");
    internal Dictionary<uint, string[]> itemTable = Table("item");
    internal Dictionary<uint, string[]> gambleTable = Table("gamble");
    internal Dictionary<uint, string[]> towerTable = Table("ikkitousen");
    internal Dictionary<uint, string[]> towerShopTable = Table("yjdqshop");
    internal Dictionary<uint, string[]> towerDrawTable = Table("yqdqdarwcard");
    internal Dictionary<uint, string[]> mapTable;       //the config host's mapdata
    internal Dictionary<uint, string[]> hunyuTable = Table("hunyu");
    internal Dictionary<uint, string[]> altarTable = Table("altar");
    internal Dictionary<uint, string[]> encourageTable = Table("encourage");
    /// <summary>The gift codes a character may enter once each, and the Config/giftbag gift each gives.</summary>
    internal Dictionary<string, uint> giftCodes = new Dictionary<string, uint>();
    internal Dictionary<uint, string[]> saleTable = Table("itemsale");
    internal Dictionary<uint, string[]> changeTable = Table("magicchange");
    internal Dictionary<uint, string[]> giftTable = Table("giftbag");
    internal Dictionary<uint, string[]> shopTable = Table("shop");
    internal Dictionary<uint, string[]> drawTable = Table("choucard");
    internal Dictionary<uint, string[]> huntTable = Table("hunt");
    internal Dictionary<uint, string[]> starTable = Table("star");
    internal Dictionary<uint, string[]> cardLevelTable = Table("cardlevel", 1);     //by level
    internal Dictionary<uint, string[]> magicLevelTable = Table("fwlevel", 1);

    public GameServer(int gamePort, int httpPort, string dataDir)
    {
        m_GamePort = gamePort;
        m_HttpPort = httpPort;
        m_DataDir = dataDir;
        mapTable = Records(File.ReadAllText(Path.Combine(dataDir, "mapdata.txt")));
        ProtocolMessage[] requests = {
            new ProtocolMessage(),
            new stUserRequestLoginCmd(), new stUserRequestIsCreateCharacterCmd(), new stUserRequestCreateCharacterCmd(),
            new stUserRequestRegisterAccountCmd(), new stUserRequestGuestCountCmd(), new stEnterLobbyCmd(),
            new stUserRequestBattleCmd(), new stUserRequestAutoBattleCmd(), new stUserRequestPvPBattleCmd(),
            new stUserManualCardHandToBattleCmd(), new stUserManualCardBattleToHandCmd(), new stUserManualBattleCmd(),
            new stUserRequestYqdqBattleCmd(), new stUserCleanMapCmd(), new stUserRequestCleanMapEndTimeCmd(),
            new stUserResetCleanMapEndTimeCmd(),
            new stUserRequestMapDataCmd(), new stUserRequestStartBetCmd(), new stUserChangeBetResultCmd(),
            new stUserTakeBetRewardCmd(), new stUserRequestBetDayCountCmd(), new stUserStartHuntCmd(),
            new stUserRequestHuntDataCmd(), new stUserRequestGetHuntRewardCmd(), new stUserDrawOutCmd(),
            new stUserRequestDrawDataCmd(), new stUserBuyJiangHunCmd(), new stUserRequstJiangHunInfoCmd(),
            new stUserGetHunYuCmd(), new stUserUpgradeHunYuCmd(), new stUserResetHunYuCmd(), new stUserGetDrumCmd(),
            new stUserRequestDrumInfoCmd(), new stUserRequestRewardBoxCmd(), new stUserTakeBoxRewardCmd(), new stUserExchangeItemCmd(),
            new stUserRequestAltarInfoCmd(), new stUserUpdataAltarCmd(), new stUserFinishTyroIdCmd(),
            new stUserRequestTuJianCmd(), new stUserRequestHuntChangeCmd(), new stUserRequestReturnAddTyroCmd(),
            new stUserSetHeadCmd(), new stUserAddActionCmd(), new stUserAddCardPackCmd(),
            new stUserRequestPayDoubleInfoCmd(), new stUserTakeLoginRewardCmd(), new stUserRequestSetDialogBoxShowCmd(),
            new stUserRequestEncourageInfoCmd(), new stUserTakeEncourageRewardCmd(), new stUserBuyMonCardCmd(),
            new stUserRequestMonCardInfoCmd(), new stUserTakeMonCardRewardCmd(), new stUserExChangeGiftCodeCmd(),
            new stUserExchangeGoldCmd(), new stUserRequestHotInfoCmd(), new stUserTakeActionCmd(),
            new stUserTakeTotalChongzhiCmd(), new stUserRequestWorldChatCountCmd(),
            new stUserChatCmd(),
            new stUserAddFriendCmd(), new stUserDelFriendCmd(), new stUserRequestFriendListCmd(),
            new stUserRequestAddInviteListCmd(), new stUserAgreeInviteCmd(),
            new stUserRequestTaskInfoCmd(),
            new stUserRequestCardInfoCmd(), new stUserSettingCardArrCmd(), new stUserUpdateCardLevelCmd(),
            new stUserUpdateCardStarCmd(), new stUserZhuanShengCardCmd(), new stUserSelectBattleCardarrCmd(), new stUserUpdateMagicLevelCmd(),
            new stUserSellCardCmd(),
            new stUserRequestPvPMatchEnemyCmd(), new stUserRequestPvpTop10InfoCmd(), new stUserClearPvpCdTimeCmd(),
            new stUserRequestYqdqInfoCmd(), new stUserRefreshFightCampCmd(), new stUserResetFightCmd(),
            new stUserYqdqCkCmd(), new stUserBuyYqdqCmd(), new stUserExchangeYqdqShopCmd(),
            new stUserUseItemCmd(), new stUserRequestItemInfoCmd(),
        };
        foreach (ProtocolMessage request in requests)
            m_Requests.RegisterMessage(request);
        giftCodes["WELCOME1"] = 3;
    }

    public void Start()
    {
        m_Listener = new TcpListener(IPAddress.Loopback, m_GamePort);
        m_Listener.Start();
        m_Http = new HttpListener();
        m_Http.Prefixes.Add("http://*:" + m_HttpPort + "/");
        m_Http.Start();
        Thread accept = new Thread(Accept);
        accept.IsBackground = true;
        accept.Start();
        Thread http = new Thread(ServeConfig);
        http.IsBackground = true;
        http.Start();
    }

    public void Stop()
    {
        m_Listener.Stop();
        m_Http.Close();
        lock (m_Sessions)
        {
            foreach (Session session in m_Sessions)
                session.Close();
        }
    }

    /// <summary>
    /// Every message the clients sent, keepalives too, as the request objects they were read into.
    /// </summary>
    public List<ProtocolMessage> Received
    {
        get
        {
            lock (m_Received)
                return new List<ProtocolMessage>(m_Received);
        }
    }

    void Accept()
    {
        while (true)
        {
            Socket client;
            try
            {
                client = m_Listener.AcceptSocket();
            }
            catch (Exception)
            {
                return;     //stopped
            }
            Console.WriteLine("GameServer: client connected from " + client.RemoteEndPoint);
            Session session = new Session(this, client);
            lock (m_Sessions)
                m_Sessions.Add(session);
            Thread thread = new Thread(session.Run);
            thread.IsBackground = true;
            thread.Start();
        }
    }

    internal void Ended(Session session)
    {
        lock (m_Sessions)
            m_Sessions.Remove(session);
    }

    internal List<Session> Sessions()
    {
        lock (m_Sessions)
            return new List<Session>(m_Sessions);
    }

    /// <summary>
    /// Reads one frame's message (its id, sub id and body, without the length) into a new object of
    /// the request class the client sent it with; null when no request class has that id.
    /// </summary>
    internal ProtocolMessage Read(byte[] message)
    {
        ProtocolMessage header = new ProtocolMessage();
        header.Serialize(new IArchive(message, 0));
        ProtocolMessage request = (ProtocolMessage)m_Requests.CreateMessage(header);
        if (request == null)
            return null;
        // These arrays are as long as the client's selection, and only the frame's size tells it.
        int body = message.Length - 2;
        if (request is stUserUpdateCardLevelCmd)
            ((stUserUpdateCardLevelCmd)request).mCardUID = new uint[(body - 4) / 4];
        if (request is stUserUpdateMagicLevelCmd)
            ((stUserUpdateMagicLevelCmd)request).mMagicUID = new uint[(body - 4) / 4];
        request.Serialize(new RequestArchive(message, 2));
        lock (m_Received)
            m_Received.Add(request);
        Console.WriteLine("GameServer: " + (request.messageId == 0 ? "heartbeat" : request.GetType().Name));
        return request;
    }

    internal Account FindAccount(string name)
    {
        foreach (Account account in accounts)
        {
            if (account.name == name)
                return account;
        }
        return null;
    }

    internal Account FindAccount(uint id)
    {
        foreach (Account account in accounts)
        {
            if (account.id == id)
                return account;
        }
        return null;
    }

    internal Account FindCharacter(string name)
    {
        foreach (Account account in accounts)
        {
            if (account.player != null && account.player.name == name)
                return account;
        }
        return null;
    }

    /// <summary>
    /// The accounts that have a character, oldest first; a character's arena rank is its place here.
    /// </summary>
    internal List<Account> Characters()
    {
        List<Account> characters = new List<Account>();
        foreach (Account account in accounts)
        {
            if (account.player != null)
                characters.Add(account);
        }
        return characters;
    }

    internal Account AddAccount(string name, string password)
    {
        Account account = new Account();
        account.id = (uint)accounts.Count + 1;
        account.name = name;
        account.password = password;
        accounts.Add(account);
        return account;
    }

    /// <summary>
    /// A level 1 card as Config/card describes it, with a new uID.
    /// </summary>
    internal Card NewCard(uint cardID)
    {
        Card card = new Card();
        card.uID = ++m_LastUID;
        card.level = 1;
        SetRow(card, cardID);
        card.createTime = Now();
        return card;
    }

    /// <summary>
    /// Gives the card the id and the values of a row of Config/card.
    /// </summary>
    internal void SetRow(Card card, uint cardID)
    {
        string[] fields = cardTable[cardID];
        card.cardID = cardID;
        card.att = uint.Parse(fields[3]);
        card.hp = uint.Parse(fields[4]);
        card.camp = byte.Parse(fields[5]);
        card.star = byte.Parse(fields[6]);
        card.waitTurn = uint.Parse(fields[7]);
        card.cost = uint.Parse(fields[8]);
        for (int i = 0; i < 4; i++)
            card.skill[i] = uint.Parse(fields[10 + i]);
    }

    /// <summary>
    /// A level 1 magic as Config/magic describes it, with a new uID.
    /// </summary>
    internal Magic NewMagic(uint magicID)
    {
        Magic magic = new Magic();
        magic.uID = ++m_LastUID;
        magic.magicID = magicID;
        magic.level = 1;
        magic.star = byte.Parse(magicTable[magicID][8]);
        magic.createTime = Now();
        return magic;
    }

    /// <summary>
    /// The first reward of Config/reward with the given type (1 a card, 2 a magic, 4 gold...).
    /// </summary>
    internal uint FirstReward(uint type)
    {
        foreach (KeyValuePair<uint, string[]> reward in rewardTable)
        {
            if (uint.Parse(reward.Value[1]) == type)
                return reward.Key;
        }
        return 0;
    }

    /// <summary>
    /// The rewards of Config/reward with any of the given types, in the table's order.
    /// </summary>
    internal List<uint> Rewards(params uint[] types)
    {
        List<uint> rewards = new List<uint>();
        foreach (KeyValuePair<uint, string[]> reward in rewardTable)
        {
            if (Array.IndexOf(types, uint.Parse(reward.Value[1])) >= 0)
                rewards.Add(reward.Key);
        }
        return rewards;
    }

    /// <summary>
    /// The gold that Config/gamble shows for the dice: its rows 1 to 8 are five of a kind, four of
    /// a kind, a straight, a full house, three of a kind, two pairs, a pair and anything else.
    /// </summary>
    internal uint Payout(byte[] dice)
    {
        int[] same = new int[7];
        foreach (byte face in dice)
            same[face]++;
        List<int> counts = new List<int>(same);
        counts.Sort();
        counts.Reverse();
        uint row = 8;
        if (counts[0] == 5)
            row = 1;
        else if (counts[0] == 4)
            row = 2;
        else if (counts[0] == 1 && (same[1] == 0 || same[6] == 0))
            row = 3;
        else if (counts[0] == 3)
            row = counts[1] == 2 ? 4u : 5u;
        else if (counts[0] == 2)
            row = counts[1] == 2 ? 6u : 7u;
        return uint.Parse(gambleTable[row][2]);
    }

    internal uint RewardItem(uint rewardID)
    {
        return uint.Parse(rewardTable[rewardID][2]);
    }

    internal static uint Now()
    {
        return (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }

    static Dictionary<uint, string[]> Table(string name, int key = 0)
    {
        return Records((Resources.Load("Config/" + name, typeof(TextAsset)) as TextAsset).text, key);
    }

    /// <summary>
    /// A config table's records ('|'-separated, fields ','-separated) by their first field, or the
    /// field given.
    /// </summary>
    static Dictionary<uint, string[]> Records(string text, int key = 0)
    {
        Dictionary<uint, string[]> table = new Dictionary<uint, string[]>();
        foreach (string record in text.Split('|'))
        {
            string[] fields = record.Split(',');
            table[uint.Parse(fields[key])] = fields;
        }
        return table;
    }

    /// <summary>
    /// The config host: the server list names this server twice (by address and by host name), the
    /// other files come from the data folder.
    /// </summary>
    void ServeConfig()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = m_Http.GetContext();
            }
            catch (Exception)
            {
                return;     //stopped
            }
            string path = context.Request.Url.AbsolutePath;
            Console.WriteLine("GameServer: config host GET " + path);
            byte[] body = null;
            if (path == "/asset/serverinfo.txt")
                body = Encoding.UTF8.GetBytes("1,Local,127.0.0.1," + m_GamePort + "|2,Localhost,localhost," + m_GamePort);
            else if (path == "/asset/mapdata.txt" || path == "/asset/task.txt" || path == "/asset/activitiesdisplay.txt")
                body = File.ReadAllBytes(Path.Combine(m_DataDir, path.Substring("/asset/".Length)));
            if (body == null)
                context.Response.StatusCode = 404;
            else
                context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
