// Stand-in for the game server: one client's connection and the replies to its requests.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

/// <summary>
/// Reads the client's frames ([u32 length with itself][id][sub][body]) and answers each request
/// with the replies its handler expects, in one chunk of the client's receive framing. Replies
/// come from the account's state and the request; where a game rule would decide a value, the
/// plainest valid one is taken.
/// </summary>
class Session
{
    GameServer m_Server;
    Socket m_Socket;
    Account m_Account;
    uint m_LoginTime;
    bool m_LoginInfoSent;
    const uint RestoreSeconds = 300;    //no table names it
    const uint LastGuide = 15;          //Config/newplayer's last
    BattleType m_BattleType;
    uint m_BattleID;
    Battle m_Battle;

    public Session(GameServer server, Socket socket)
    {
        m_Server = server;
        m_Socket = socket;
    }

    public void Run()
    {
        try
        {
            byte[] size = new byte[4];
            while (Read(size))
            {
                byte[] message = new byte[BitConverter.ToInt32(size, 0) - 4];
                if (!Read(message))
                    break;
                ProtocolMessage request = m_Server.Read(message);
                if (request == null)
                    continue;
                lock (m_Server)
                    Answer(request);
            }
        }
        catch (Exception e)
        {
            if (!(e is SocketException || e is ObjectDisposedException))
                Console.WriteLine("GameServer: " + e);
        }
        m_Server.Ended(this);
        m_Socket.Close();
    }

    bool Read(byte[] buffer)
    {
        int done = 0;
        while (done < buffer.Length)
        {
            int got = m_Socket.Receive(buffer, done, buffer.Length - done, SocketFlags.None);
            if (got == 0)
                return false;
            done += got;
        }
        return true;
    }

    public void Close()
    {
        m_Socket.Close();
    }

    /// <summary>
    /// Sends the messages as one chunk. A client already gone is left to its own session to notice.
    /// </summary>
    void Send(params ProtocolMessage[] messages)
    {
        byte[] chunk = ReplyArchive.Chunk(messages);
        lock (this)
        {
            try
            {
                m_Socket.Send(chunk);
            }
            catch (Exception)
            {
            }
        }
    }

    void Answer(ProtocolMessage request)
    {
        switch (request.GetType().Name)
        {
        case "ProtocolMessage":
            // A keepalive: echoing it would make the client echo it back, for ever. A stamina point
            // that has come back since is told.
            if (m_Account != null && m_Account.player != null && m_Account.player.actionRestoreTime != 0 && m_Account.player.actionRestoreTime <= GameServer.Now())
                Send(PlayerInfo());
            return;
        case "stUserRequestLoginCmd":
            Login((stUserRequestLoginCmd)request);
            return;
        case "stUserRequestRegisterAccountCmd":
            Register((stUserRequestRegisterAccountCmd)request);
            return;
        case "stUserRequestGuestCountCmd":
            stUserReturnGuestCountCmd guest = new stUserReturnGuestCountCmd();
            do
                guest.count = ++m_Server.guestCount;
            while (m_Server.FindAccount(guest.count.ToString()) != null);
            Send(guest);
            return;
        }
        if (m_Account == null)
        {
            Console.WriteLine("GameServer: not logged in, " + request.GetType().Name + " left unanswered");
            return;
        }
        switch (request.GetType().Name)
        {
        case "stUserRequestIsCreateCharacterCmd":
            IsCharacterReply character = new IsCharacterReply();
            character.result = stUserReturnIsCharacterCmd.CharacterResult.NotExist;
            character.player.name = "";
            if (m_Account.player != null)
            {
                character.result = stUserReturnIsCharacterCmd.CharacterResult.Exist;
                character.player = PlayerInfo().PlayerInfo;
            }
            character.serverid = 1;     //the server list's first entry
            Send(character);
            return;
        case "stUserRequestCreateCharacterCmd":
            CreateCharacter((stUserRequestCreateCharacterCmd)request);
            return;
        }
        if (m_Account.player == null)
        {
            Console.WriteLine("GameServer: no character, " + request.GetType().Name + " left unanswered");
            return;
        }
        switch (request.GetType().Name)
        {
        case "stEnterLobbyCmd":
            stUserSyncSystemTimeCmd time = new stUserSyncSystemTimeCmd();
            time.time = GameServer.Now();
            Send(time, Dialogs(), PlayerInfo());
            SendGuide();
            break;

        // battle
        case "stUserRequestBattleCmd":
            uint mapID = ((stUserRequestBattleCmd)request).MapID;
            if (m_Server.mapTable.ContainsKey(mapID))
                m_Account.player.action -= Math.Min(m_Account.player.action, uint.Parse(m_Server.mapTable[mapID][11]));
            StartBattle(BattleType.PVE, mapID, m_Account);
            break;
        case "stUserRequestPvPBattleCmd":
            uint rank = ((stUserRequestPvPBattleCmd)request).rank;
            List<Account> characters = m_Server.Characters();
            StartBattle(BattleType.PVP, rank, rank >= 1 && rank <= characters.Count ? characters[(int)rank - 1] : m_Account);
            break;
        case "stUserRequestYqdqBattleCmd":
            TowerBattle();
            break;
        case "stUserRequestAutoBattleCmd":
        case "stUserManualBattleCmd":
            if (m_Battle == null)
                break;
            BattleReportReply report = new BattleReportReply();
            bool over = m_Battle.Over;
            report.report = m_Battle.Next(request is stUserRequestAutoBattleCmd);
            if (m_Battle.Over && !over)
                BattleEnded(m_Battle.Won);
            Send(report, PlayerInfo());
            break;
        case "stUserManualCardHandToBattleCmd":
            if (m_Battle != null)
                m_Battle.Play(((stUserManualCardHandToBattleCmd)request).pos);
            break;      //the client moves the card itself
        case "stUserManualCardBattleToHandCmd":
            if (m_Battle != null)
                m_Battle.TakeBack(((stUserManualCardBattleToHandCmd)request).handPos);
            break;
        case "stUserCleanMapCmd":
            // A round is a try of the day and takes the stage's stamina; it gives the stage's exp
            // and gold.
            uint cleaned = ((stUserCleanMapCmd)request).mapID;
            CleanMapRewardReply reward = new CleanMapRewardReply();
            if (m_Account.maps.ContainsKey(cleaned) && m_Server.mapTable.ContainsKey(cleaned))
            {
                m_Account.maps[cleaned] = (byte)Math.Min(m_Account.maps[cleaned] + 1, 255);
                m_Account.player.action -= Math.Min(m_Account.player.action, uint.Parse(m_Server.mapTable[cleaned][11]));
                reward.exp = uint.Parse(m_Server.mapTable[cleaned][13]);
                reward.gold = uint.Parse(m_Server.mapTable[cleaned][14]);
                GainExp(reward.exp);
                m_Account.player.gold += reward.gold;
            }
            Send(reward, PlayerInfo());
            break;
        case "stUserRequestCleanMapEndTimeCmd":
            Send(new stUserReturnCleanMapEndTimeCmd());     //no mop-up cool-down is ever started
            break;
        case "stUserResetCleanMapEndTimeCmd":
            Send(new stUserReturnCleanMapEndTimeCmd(), PlayerInfo());
            break;

        // character
        case "stUserRequestMapDataCmd":
            stUserReturnMapDataCmd maps = new stUserReturnMapDataCmd();
            int mapCount = 0;
            foreach (KeyValuePair<uint, byte> map in m_Account.maps)
            {
                maps.mapData[mapCount] = new MapData();
                maps.mapData[mapCount].mapID = map.Key;
                maps.mapData[mapCount].time = map.Value;
                mapCount++;
            }
            Fill(maps.mapData);
            Send(maps);
            break;
        case "stUserRequestStartBetCmd":
            m_Account.betCount++;
            m_Account.bet = new byte[] { 1, 2, 3, 4, 5 };
            Send(BetResult());
            break;
        case "stUserChangeBetResultCmd":
            // The re-roll costs the ingots ChangePointBtn names for the dice held (left unchanged).
            byte[] change = ((stUserChangeBetResultCmd)request).result;
            int heldDice = Array.FindAll(change, c => c == 0).Length;
            Pay(new uint[] { 2, 8, 14, 18, 20 }[Math.Min(heldDice, 4)]);
            for (int i = 0; i < 5; i++)
            {
                if (change[i] != 0)
                    m_Account.bet[i] = 6;
            }
            Send(BetResult(), PlayerInfo());
            break;
        case "stUserTakeBetRewardCmd":
            if (m_Account.bet[0] != 0)
                m_Account.player.gold += m_Server.Payout(m_Account.bet);
            m_Account.bet = new byte[5];
            Send(PlayerInfo());
            break;
        case "stUserRequestBetDayCountCmd":
            stUserReturnBetDayCountCmd betDays = new stUserReturnBetDayCountCmd();
            betDays.betDayCount = m_Account.betCount;
            betDays.result = m_Account.bet;
            Send(betDays);
            break;
        case "stUserStartHuntCmd":
            int free = Array.IndexOf(m_Account.huntPack, 0u);
            List<uint> found = m_Server.Rewards(2, 34, 35, 36, 37);     //spell arrays, blue, purple, gold and rubbish gems
            if (free >= 0)
            {
                m_Account.huntPack[free] = found[free % found.Count];
                PayGold(uint.Parse(m_Server.huntTable[1][1]));     //Config/hunt's, for the hunt 1 that the client shows
            }
            Send(HuntData(), PlayerInfo());
            break;
        case "stUserRequestHuntDataCmd":
            Send(HuntData());
            break;
        case "stUserRequestGetHuntRewardCmd":
            for (int i = 0; i < m_Account.huntPack.Length; i++)
            {
                if (m_Account.huntPack[i] != 0)
                    Give(m_Account.huntPack[i]);
                m_Account.huntPack[i] = 0;
            }
            Send(HuntData(), PlayerInfo());
            break;
        case "stUserRequestHuntChangeCmd":
            // The spell array costs the gems Config/magicchange asks for it.
            uint wanted = ((stUserRequestHuntChangeCmd)request).magicID;
            string[] cost = m_Server.changeTable[wanted];
            m_Account.gems[uint.Parse(cost[2]) - 34] -= uint.Parse(cost[4]);
            stUserMagicChangeCmd exchanged = new stUserMagicChangeCmd();
            exchanged.changeType = 1;
            exchanged.magic = m_Server.NewMagic(wanted);
            m_Account.magics.Add(exchanged.magic);
            Send(HuntData(), exchanged, PlayerInfo());
            break;
        case "stUserDrawOutCmd":
            // The card rewards of Config/reward come in turn. A free draw (1-3) starts its slot's
            // cool-down, ten minutes for the first slot and a day for the others; only the first
            // slot counts its free draws.
            List<uint> drawable = m_Server.Rewards(1);
            Card drawn = m_Server.NewCard(m_Server.RewardItem(drawable[(int)(m_Account.draws++ % drawable.Count)]));
            m_Account.cards.Add(drawn);
            m_Account.liveness[(int)ActType.DarwCard]++;
            uint slot = ((stUserDrawOutCmd)request).drawID;
            if (slot >= 1 && slot <= 3)
                m_Account.drawEndTimes[slot - 1] = GameServer.Now() + (slot == 1 ? 600u : 24 * 3600u);
            if (slot == 1)
                m_Account.freeDraws++;
            if (slot >= 4 && slot <= 6)
                Pay(uint.Parse(m_Server.drawTable[slot][2]));     //the price of Config/choucard that the slot shows
            stUserReturnDrawResultCmd draw = new stUserReturnDrawResultCmd();
            draw.cardID = drawn.cardID;
            Send(draw, PlayerInfo());
            break;
        case "stUserRequestDrawDataCmd":
            stUserReturnDrawDataCmd drawData = new stUserReturnDrawDataCmd();
            drawData.freeDrawC = m_Account.freeDraws;
            drawData.endTiemCD = m_Account.drawEndTimes[0];
            drawData.endTimeCD1 = m_Account.drawEndTimes[1];
            drawData.endTimeCD2 = m_Account.drawEndTimes[2];
            Send(drawData);
            break;
        case "stUserBuyJiangHunCmd":
            // 100 a unit, for 20000 gold or 100 ingots, as the buy panel says.
            stUserBuyJiangHunCmd jiangHun = (stUserBuyJiangHunCmd)request;
            if (jiangHun.isRmb != 0)
                Pay(100 * jiangHun.count);
            else
                PayGold(20000 * jiangHun.count);
            m_Account.jiangHun += 100 * jiangHun.count;
            Send(PlayerInfo(), JiangHun());     //the temple copies gold and ingots from the info it holds
            break;
        case "stUserRequstJiangHunInfoCmd":
            Send(JiangHun());
            break;
        case "stUserGetHunYuCmd":
            m_Account.hunYuID = ((stUserGetHunYuCmd)request).hunYuID;
            if (m_Account.hunYuID == 2001)
                PayGold(200000);    //"确定花费20万游戏币获得极品魂玉吗？"
            if (m_Account.hunYuID == 3001)
                Pay(500);           //"确定花费500元宝获得神品魂玉吗？"
            Send(PlayerInfo(), JiangHun());
            break;
        case "stUserUpgradeHunYuCmd":
            uint jade = m_Account.hunYuID;
            if (m_Server.hunyuTable.ContainsKey(jade) && m_Server.hunyuTable.ContainsKey(jade + 1) && m_Account.jiangHun >= uint.Parse(m_Server.hunyuTable[jade][6]))
            {
                m_Account.jiangHun -= uint.Parse(m_Server.hunyuTable[jade][6]);    //its consumption
                m_Account.hunYuID = jade + 1;                                       //the next level's row
            }
            Send(JiangHun(), PlayerInfo());
            break;
        case "stUserResetHunYuCmd":
            // "消耗的魂玉会全部返还": the jiang-hun of each level the jade passed comes back.
            for (uint passed = m_Account.hunYuID / 1000 * 1000 + 1; passed < m_Account.hunYuID; passed++)
                m_Account.jiangHun += uint.Parse(m_Server.hunyuTable[passed][6]);
            m_Account.hunYuID = 0;
            Send(JiangHun(), PlayerInfo());
            break;
        case "stUserGetDrumCmd":
            m_Account.drumID = ((stUserGetDrumCmd)request).drumID;
            m_Account.drumEndTime = GameServer.Now() + 24 * 3600;
            if (m_Account.drumID == 1)
                PayGold(5000);      //"确定花费5000游戏币获得初级战鼓吗？"
            else
                Pay(m_Account.drumID == 2 ? 50u : 100u);   //"...50元宝..." and "...100元宝..."
            Send(PlayerInfo(), Drum());
            break;
        case "stUserRequestDrumInfoCmd":
            Send(Drum());
            break;
        case "stUserRequestRewardBoxCmd":
            Send(Boxes());
            break;
        case "stUserTakeBoxRewardCmd":
            foreach (BoxData box in m_Account.boxes)
                Give(box.rewardID);
            m_Account.boxes.Clear();
            Send(Boxes(), PlayerInfo());
            break;
        case "stUserExchangeItemCmd":
            uint goods = ((stUserExchangeItemCmd)request).itemID;
            stUserReturnExchangeItemCmd bought = new stUserReturnExchangeItemCmd();
            bought.type = 2;    //"bought, see the bag"
            // The goods' Config/shop price, in ingots where its pay type is 1 (as the jiang-hun
            // buy's isRmb), else in gold; with too little held nothing is bought (type 0).
            string[] goodsPrice = m_Server.shopTable[goods];
            uint value = uint.Parse(goodsPrice[3]);
            if ((goodsPrice[1] == "1" ? m_Account.player.diamond : m_Account.player.gold) < value)
            {
                bought.type = 0;
                Send(bought);
                break;
            }
            if (goodsPrice[1] == "1")
                Pay(value);
            else
                PayGold(value);
            if (m_Server.itemTable.ContainsKey(goods))
                Send(bought, ItemChange(goods, Items(goods) + 1), PlayerInfo());
            else if (m_Server.rewardTable.ContainsKey(goods) && m_Server.rewardTable[goods][1] == "1")
            {
                // A card's goods are its card reward: the card is given and shown.
                Give(goods);
                bought.type = 1;
                bought.rewardID[0] = goods;
                Send(bought, PlayerInfo());
            }
            else
                Send(bought);
            break;
        case "stUserUpdataAltarCmd":
            int altar = Array.IndexOf(m_Account.altars, ((stUserUpdataAltarCmd)request).altarID);
            if (altar >= 0 && m_Server.altarTable.ContainsKey(m_Account.altars[altar] + 1))
                m_Account.altars[altar]++;      //the next level's row
            goto case "stUserRequestAltarInfoCmd";
        case "stUserRequestAltarInfoCmd":
            stUserReturnAltarInfoCmd altars = new stUserReturnAltarInfoCmd();
            altars.altarID = m_Account.altars;
            Send(altars);
            break;
        case "stUserFinishTyroIdCmd":
            // The guides come one after another: the one finished starts the next, to the last.
            if (((stUserFinishTyroIdCmd)request).tyroID != m_Account.guide)
                break;
            m_Account.guide = m_Account.guide < LastGuide ? m_Account.guide + 1 : 0;
            SendGuide();
            break;
        case "stUserRequestTuJianCmd":
            // The handbook lists the level 1 rows: a levelled card's is its id less the levels gained.
            List<uint> cardIDs = new List<uint>();
            foreach (Card card in m_Account.cards)
            {
                if (!cardIDs.Contains(card.cardID - (uint)(card.level - 1)))
                    cardIDs.Add(card.cardID - (uint)(card.level - 1));
            }
            List<uint> magicIDs = new List<uint>();
            foreach (Magic magic in m_Account.magics)
            {
                if (!magicIDs.Contains(magic.magicID - (uint)(magic.level - 1)))
                    magicIDs.Add(magic.magicID - (uint)(magic.level - 1));
            }
            stUserReturnTuJianCmd book = new stUserReturnTuJianCmd();
            cardIDs.CopyTo(0, book.cards, 0, Math.Min(cardIDs.Count, book.cards.Length));
            magicIDs.CopyTo(0, book.magics, 0, Math.Min(magicIDs.Count, book.magics.Length));
            Send(book);
            break;
        case "stUserRequestReturnAddTyroCmd":
            Send(new stUserRequestReturnAddTyroCmd());
            break;
        case "stUserSetHeadCmd":
            m_Account.player.head = ((stUserSetHeadCmd)request).head;
            Send(PlayerInfo());
            break;
        case "stUserAddActionCmd":
            Pay(50);    //"增加100点行动力需要50元宝"
            m_Account.player.action += 100;
            Send(PlayerInfo());
            break;
        case "stUserAddCardPackCmd":
            Pay(50);    //"消费50元宝扩充5格背包"
            m_Account.player.cardmagicAddPack += 5;
            Send(PlayerInfo());
            break;
        case "stUserTakeEncourageRewardCmd":
            uint encourage = ((stUserTakeEncourageRewardCmd)request).enID;
            if (m_Server.encourageTable.ContainsKey(encourage) && !m_Account.encourages.Contains(encourage))
            {
                m_Account.encourages.Add(encourage);
                Send(Gift(uint.Parse(m_Server.encourageTable[encourage][3])), PlayerInfo());
            }
            break;
        case "stUserRequestPayDoubleInfoCmd":
            stUserReturnPayDoubleInfoCmd payDouble = new stUserReturnPayDoubleInfoCmd();
            payDouble.isDoubled = 1;    //not taken
            Send(payDouble);
            break;
        case "stUserTakeLoginRewardCmd":
            // The day's draw wins the first of its rewards, which goes to the gift box.
            stUserReturnLoginRewardCmd loginReward = new stUserReturnLoginRewardCmd();
            loginReward.rewardID = LoginInfo().todayLoginReward[0];
            m_Account.lotteryDay = DateTime.Today;
            m_Account.boxes.Add(Box(loginReward.rewardID, "签到奖励"));
            Send(loginReward);
            break;
        case "stUserRequestSetDialogBoxShowCmd":
            stUserRequestSetDialogBoxShowCmd dialog = (stUserRequestSetDialogBoxShowCmd)request;
            if (dialog.getenumDialopType < m_Account.dialog.Length)
                m_Account.dialog[dialog.getenumDialopType] = dialog.value;
            Send(Dialogs());
            break;
        case "stUserRequestEncourageInfoCmd":
            if (m_LoginInfoSent)
            {
                Send(Encourage());
                break;
            }
            // The login info has no request of its own, and only the main interface takes it, which
            // asks for this first.
            m_LoginInfoSent = true;
            Send(Encourage(), LoginInfo());
            break;
        case "stUserBuyMonCardCmd":
            Pay(300);   //"购买月卡需消耗300钻石"
            m_Account.monCardEndTime = GameServer.Now() + 30 * 24 * 3600;
            Send(MonCard(), PlayerInfo());
            break;
        case "stUserRequestMonCardInfoCmd":
            Send(MonCard());
            break;
        case "stUserTakeMonCardRewardCmd":
            m_Account.monCardTaken = 1;
            Send(MonCard(), PlayerInfo());
            break;
        case "stUserExChangeGiftCodeCmd":
            string code = ((stUserExChangeGiftCodeCmd)request).code;
            if (m_Server.giftCodes.ContainsKey(code) && !m_Account.giftCodes.Contains(code))
            {
                m_Account.giftCodes.Add(code);
                Send(Gift(m_Server.giftCodes[code]), PlayerInfo());
            }
            else
                Send(Chat(SysInfoType.SYS_INFO_TYPE_GHOST, "", "兑换码无效"));
            break;
        case "stUserExchangeGoldCmd":
            // The gold HotActManager shows for the ingots traded.
            uint traded = ((stUserExchangeGoldCmd)request).diamond;
            int exchange = Array.IndexOf(new uint[] { 10, 20, 50, 100, 200 }, traded);
            if (exchange < 0)
                break;
            Pay(traded);
            m_Account.player.gold += new uint[] { 10000, 20300, 52500, 107500, 220000 }[exchange];
            m_Account.exGoldCount++;
            m_Account.liveness[(int)ActType.GoldExchange]++;
            Send(HotInfo(), PlayerInfo());
            break;
        case "stUserRequestHotInfoCmd":
            Send(HotInfo());
            break;
        case "stUserTakeActionCmd":
            m_Account.takeAction[DateTime.UtcNow.AddHours(8).Hour < 16 ? 0 : 1] = 1;   //noon or evening
            Send(PlayerInfo());
            break;
        case "stUserTakeTotalChongzhiCmd":
            uint stage = ((stUserTakeTotalChongzhiCmd)request).id - 1001;
            if (stage < m_Account.takeTotalConsume.Length)
                m_Account.takeTotalConsume[stage] = 1;
            Send(HotInfo());
            break;
        case "stUserRequestWorldChatCountCmd":
            stUserReturnWorldChatCountCmd chatCount = new stUserReturnWorldChatCountCmd();
            chatCount.count = Math.Min(m_Account.chatCount, 10);
            Send(chatCount);
            break;

        // chat
        case "stUserChatCmd":
            stUserChatCmd said = (stUserChatCmd)request;
            if (++m_Account.chatCount > 10)
            {
                Pay(5);     //"再次发送消息需要消耗5钻石": the free sends are used up
                Send(PlayerInfo());
            }
            stUserChatCmd chat = Chat(SysInfoType.SYS_INFO_TYPE_NORMAL, said.toName, said.content);
            chat.chatType = said.chatType;
            foreach (Session session in m_Server.Sessions())
            {
                if (session.m_Account == null || session.m_Account.player == null)
                    continue;
                if (said.toName == "" || session == this || session.m_Account.player.name == said.toName)
                    session.Send(chat);
            }
            break;

        // friends
        case "stUserAddFriendCmd":
            AddFriendReply added = new AddFriendReply();
            Account asked = m_Server.FindCharacter(((stUserAddFriendCmd)request).name);
            added.finfo = Friend(asked == null ? m_Account : asked);
            // The codes FriendController.confirmAddFriend reads: 0 no such player, 1 found and asked,
            // 2 asked before.
            if (asked == null || asked == m_Account)
                added.result = 0;
            else if (m_Account.friends.Contains(asked.id) || asked.invites.Contains(m_Account.id))
                added.result = 2;
            else
            {
                asked.invites.Add(m_Account.id);
                added.result = 1;
            }
            Send(added);
            break;
        case "stUserDelFriendCmd":
            uint unfriend = ((stUserDelFriendCmd)request).userid;
            m_Account.friends.Remove(unfriend);
            if (m_Server.FindAccount(unfriend) != null)
                m_Server.FindAccount(unfriend).friends.Remove(m_Account.id);
            Send(FriendList());
            break;
        case "stUserRequestFriendListCmd":
            Send(FriendList());
            break;
        case "stUserRequestAddInviteListCmd":
            InviteListReply invites = new InviteListReply();
            invites.data = Friends(m_Account.invites);
            Send(invites);
            break;
        case "stUserAgreeInviteCmd":
            stUserAgreeInviteCmd agree = (stUserAgreeInviteCmd)request;
            Account inviter = m_Server.FindAccount(agree.inviteID);
            m_Account.invites.Remove(agree.inviteID);
            if (agree.isAgree != 0 && inviter != null && !m_Account.friends.Contains(inviter.id))
            {
                m_Account.friends.Add(inviter.id);
                inviter.friends.Add(m_Account.id);
            }
            break;      //the client asks for the invites again

        // tasks
        case "stUserRequestTaskInfoCmd":
            TaskListReply tasks = new TaskListReply();
            tasks.data = m_Account.tasks.ToArray();
            Send(tasks);
            break;

        // cards
        case "stUserRequestCardInfoCmd":
            Send(CardInfo());
            break;
        case "stUserSettingCardArrCmd":
            stUserSettingCardArrCmd group = (stUserSettingCardArrCmd)request;
            if (group.arrNnm >= 1 && group.arrNnm <= 4)
            {
                m_Account.cardGroups[group.arrNnm - 1] = group.cardA;
                m_Account.magicGroups[group.arrNnm - 1] = group.magic;
            }
            break;
        case "stUserSelectBattleCardarrCmd":
            byte arrNum = ((stUserSelectBattleCardarrCmd)request).arrNum;
            if (arrNum >= 1 && arrNum <= 4)
                m_Account.battleArr = arrNum;
            break;
        case "stUserUpdateCardLevelCmd":
            stUserUpdateCardLevelCmd level = (stUserUpdateCardLevelCmd)request;
            LevelUp(level.uCardUID, level.mCardUID);
            Upgraded(level.uCardUID, level.mCardUID);
            break;
        case "stUserUpdateCardStarCmd":
            Upgraded(((stUserUpdateCardStarCmd)request).uCardUID, RisingStar(((stUserUpdateCardStarCmd)request).uCardUID));
            break;
        case "stUserZhuanShengCardCmd":
            // No table names what a rebirth makes: the card comes back, and the gold its screen
            // shows (Config/star's) is paid.
            Card reborn = m_Account.FindCard(((stUserZhuanShengCardCmd)request).uCardUID);
            if (reborn != null && m_Server.starTable.ContainsKey(reborn.cardID))
                PayGold(uint.Parse(m_Server.starTable[reborn.cardID][2]));
            Upgraded(((stUserZhuanShengCardCmd)request).uCardUID, new uint[0]);
            break;
        case "stUserUpdateMagicLevelCmd":
            stUserUpdateMagicLevelCmd magicLevel = (stUserUpdateMagicLevelCmd)request;
            LevelUp(magicLevel.uMagicUID, magicLevel.mMagicUID);
            Upgraded(magicLevel.uMagicUID, magicLevel.mMagicUID);
            break;
        case "stUserSellCardCmd":
            // Each card or magic sold pays the gold that Config/itemsale's reward names.
            foreach (uint uID in ((stUserSellCardCmd)request).uID)
            {
                Card soldCard = m_Account.FindCard(uID);
                Magic soldMagic = m_Account.FindMagic(uID);
                uint itemID = soldCard != null ? soldCard.cardID : soldMagic != null ? soldMagic.magicID : 0;
                if (m_Server.saleTable.ContainsKey(itemID))
                    m_Account.player.gold += uint.Parse(m_Server.rewardTable[uint.Parse(m_Server.saleTable[itemID][1])][3]);
            }
            List<ProtocolMessage> sold = Removed(((stUserSellCardCmd)request).uID);
            sold.Add(PlayerInfo());
            Send(sold.ToArray());
            break;

        // arena
        case "stUserRequestPvPMatchEnemyCmd":
            stUserReturnPvPmatchEnemyCmd match = new stUserReturnPvPmatchEnemyCmd();
            List<Account> ranked = m_Server.Characters();
            // The opponents are the five ranked nearest above the player, or below where fewer are.
            int shown = 0;
            int first = Math.Max(0, ranked.IndexOf(m_Account) - match.pvpData.Length);
            for (int i = first; i < ranked.Count && shown < match.pvpData.Length; i++)
            {
                if (ranked[i] != m_Account)
                    match.pvpData[shown++] = PvP(ranked, i);
            }
            Fill(match.pvpData);
            match.pvpRank = (uint)ranked.IndexOf(m_Account) + 1;
            match.winCount = m_Account.pvpWins;
            match.pvpBattleCount = m_Account.pvpBattles;
            match.pvpDayCount = m_Account.pvpChallenges;
            match.pvpCoolTime = m_Account.pvpCoolEnd;
            match.pvpEndTime = GameServer.Now() + 24 * 3600;
            Send(match);
            break;
        case "stUserRequestPvpTop10InfoCmd":
            stUserReturnPvpTop10InfoCmd top = new stUserReturnPvpTop10InfoCmd();
            List<Account> all = m_Server.Characters();
            for (int i = 0; i < all.Count && i < top.pvpTop10Data.Length; i++)
                top.pvpTop10Data[i] = PvP(all, i);
            Fill(top.pvpTop10Data);
            Send(top);
            break;
        case "stUserClearPvpCdTimeCmd":
            m_Account.pvpCoolEnd = 0;
            Pay(50);    //"清除冷却需消耗50元宝"
            Send(PlayerInfo());
            break;

        // tower
        case "stUserRequestYqdqInfoCmd":
            Send(TowerInfo());
            break;
        case "stUserExchangeYqdqShopCmd":
            // The camp's points pay for the ware: a card, or a magic (reward type 2).
            string[] ware = m_Server.towerShopTable[((stUserExchangeYqdqShopCmd)request).id];
            uint camp = uint.Parse(ware[3]) - 1, price = uint.Parse(ware[4]), wareReward = uint.Parse(ware[1]);
            if (m_Account.campPoints[camp] < price)
                break;
            m_Account.campPoints[camp] -= price;
            if (m_Server.rewardTable[wareReward][1] == "2")
            {
                Magic magicWare = m_Server.NewMagic(m_Server.RewardItem(wareReward));
                m_Account.magics.Add(magicWare);
                Send(TowerInfo(), MagicChange(1, magicWare), PlayerInfo());
                break;
            }
            Card cardWare = m_Server.NewCard(m_Server.RewardItem(wareReward));
            m_Account.cards.Add(cardWare);
            Send(TowerInfo(), CardChange(1, cardWare), PlayerInfo());
            break;
        case "stUserRefreshFightCampCmd":
            // The next camp is faced; three refreshes a day are free.
            if (m_Account.towerRefresh++ >= 3)
                Pay(10);    //"一次刷新将消耗10元宝"
            m_Account.fightCamp = (byte)(m_Account.fightCamp % 4 + 1);
            Send(TowerInfo());
            break;
        case "stUserResetFightCmd":
            if (m_Account.towerReset++ >= 1)
                Pay(10);    //"一次重置将消耗10元宝"
            m_Account.towerLayer = 1;
            Send(TowerInfo());
            break;
        case "stUserBuyYqdqCmd":
            m_Account.towerBuy++;
            Pay(10);    //"进行额外挑战需消耗10元宝"
            break;      //the client goes to the battle at once: a tower reply would find no map
        case "stUserYqdqCkCmd":
            // The first card the player kept, of the five on the merchant's floor.
            List<uint> kept = new List<uint>(m_Account.towerCards);
            uint[] discards = ((stUserYqdqCkCmd)request).data;
            foreach (uint discarded in discards)
                kept.Remove(discarded);
            if (discards.Length > 0)
                Pay(uint.Parse(m_Server.towerDrawTable[(uint)discards.Length][2]));    //the discards' cost (Config/yqdqdarwcard)
            m_Account.towerCards = new uint[5];
            Card towerCard = m_Server.NewCard(m_Server.RewardItem(kept[0]));
            m_Account.cards.Add(towerCard);
            stUserReturnDrawResultCmd towerDraw = new stUserReturnDrawResultCmd();
            towerDraw.cardID = towerCard.cardID;
            Send(towerDraw, PlayerInfo(), TowerInfo());    //the tower's view comes back after the draw
            break;

        // items
        case "stUserUseItemCmd":
            stUserUseItemCmd use = (stUserUseItemCmd)request;
            // A chest (51-53) and its key (54-56) are used up in pairs, and each pair opened gives
            // a reward; items 1 and 2 give 30 and 50 stamina, as useBtn tells the player.
            uint partner = use.itemID >= 51 && use.itemID <= 56 ? (use.itemID <= 53 ? use.itemID + 3 : use.itemID - 3) : 0;
            uint used = Math.Min(use.useNum, Math.Min(Items(use.itemID), partner == 0 ? uint.MaxValue : Items(partner)));
            List<ProtocolMessage> uses = new List<ProtocolMessage>();
            uses.Add(ItemChange(use.itemID, Items(use.itemID) - used));
            if (partner != 0)
                uses.Add(ItemChange(partner, Items(partner) - used));
            for (uint i = 0; partner != 0 && i < used; i++)
            {
                stUserOpenTreasureBoxInfoCmd box = new stUserOpenTreasureBoxInfoCmd();
                box.rewardID = m_Server.FirstReward(4);
                Give(box.rewardID);
                uses.Add(box);
            }
            if (use.itemID == 1 || use.itemID == 2)
                m_Account.player.action += used * (use.itemID == 1 ? 30u : 50u);
            uses.Add(PlayerInfo());
            Send(uses.ToArray());
            break;
        case "stUserRequestItemInfoCmd":
            ItemInfoReply items = new ItemInfoReply();
            List<Item> bag = new List<Item>();
            foreach (KeyValuePair<uint, uint> held in m_Account.items)
            {
                Item item = new Item();
                item.itemID = held.Key;
                item.itemNum = held.Value;
                bag.Add(item);
            }
            items.data = bag.ToArray();
            Send(items);
            break;

        default:
            Console.WriteLine("GameServer: no reply for " + request.GetType().Name);
            break;
        }
    }

    void Login(stUserRequestLoginCmd login)
    {
        Account account = m_Server.FindAccount(login.name);
        if (account == null && login.isGuest)
            account = m_Server.AddAccount(login.name, login.password);
        LoginReply reply = new LoginReply();
        reply.isGuest = login.isGuest;
        if (account == null || account.password != login.password)
            reply.result = stUserReturnLoginCmd.LoginResult.E_LOGIN_NOUSER;
        else
        {
            foreach (Session other in m_Server.Sessions())
            {
                if (other != this && other.m_Account == account)
                {
                    other.m_Account = null;     //the older session is kicked
                    other.Send(new stUserNtfKickPlayerCmd());
                }
            }
            m_Account = account;
            m_LoginTime = GameServer.Now();
            m_LoginInfoSent = false;
            reply.result = stUserReturnLoginCmd.LoginResult.E_LOGIN_OK;
            reply.id = account.id;
        }
        Send(reply);
    }

    void Register(stUserRequestRegisterAccountCmd register)
    {
        stUserReturnRegisterAccountCmd reply = new stUserReturnRegisterAccountCmd();
        reply.result = 1;
        foreach (Account account in m_Server.accounts)
        {
            if (account.nickname == register.name)
                reply.result = 2;   //name taken
        }
        if (m_Server.FindAccount(register.account) != null)
            reply.result = 0;       //account taken
        if (reply.result == 1)
            m_Server.AddAccount(register.account, register.passwd).nickname = register.name;
        Send(reply);
    }

    /// <summary>
    /// The character starts at the server's new-character level (1 unless set) with the chosen card
    /// as its head and its only card, which stands first in group 1, with the tasks of Config/task
    /// in progress, each tab's type in turn, and with a box of gold in its gift box.
    /// </summary>
    void CreateCharacter(stUserRequestCreateCharacterCmd create)
    {
        CreateCharacterReply reply = new CreateCharacterReply();
        if (m_Server.FindCharacter(create.name) != null)
            reply.result = stUserReturnCreateCharacterCmd.CreateCharacterResult.REPEAT_ERR;
        else if (m_Account.player != null || !m_Server.cardTable.ContainsKey(create.selectCardid))
            reply.result = stUserReturnCreateCharacterCmd.CreateCharacterResult.DB_ERR;
        else
        {
            Player player = new Player();
            player.name = create.name;
            player.head = create.selectCardid;
            player.level = m_Server.NewCharacterLevel;
            player.gold = 1000;
            player.diamond = 100;
            player.action = 100;
            player.cost = uint.Parse(m_Server.heroTable[(uint)player.level][2]);
            m_Account.player = player;
            m_Account.guide = m_Server.NewCharacterGuide;
            Card card = m_Server.NewCard(create.selectCardid);
            m_Account.cards.Add(card);
            m_Account.cardGroups[0][0] = card.uID;
            if (m_Account.guide != 0)
            {
                // The tutorial's guides pick from more: a group of three (guide 3), two cards to
                // strengthen with (2), a spell array for the group (5) and two to upgrade (6). A
                // character that starts in it holds them, the card and spell rewards of
                // Config/reward in turn.
                List<uint> cardRewards = m_Server.Rewards(1);
                List<uint> magicRewards = m_Server.Rewards(2);
                for (int i = 0; i < 4; i++)
                {
                    Card starter = m_Server.NewCard(m_Server.RewardItem(cardRewards[i % cardRewards.Count]));
                    m_Account.cards.Add(starter);
                    if (i < 2)
                        m_Account.cardGroups[0][i + 1] = starter.uID;
                }
                for (int i = 0; i < 3; i++)
                    m_Account.magics.Add(m_Server.NewMagic(m_Server.RewardItem(magicRewards[i % magicRewards.Count])));
            }
            m_Account.boxes.Add(Box(m_Server.FirstReward(4), "新手礼包"));
            foreach (uint taskID in m_Server.taskTable.Keys)
            {
                TaskInfo task = new TaskInfo();
                task.taskID = taskID;
                task.tasktype = (byte)(1 + m_Account.tasks.Count % 4);     //each tab's TaskType in turn
                task.taskstate = 1;
                task.rewardid = m_Server.FirstReward(4);
                task.rewardtype = 4;
                m_Account.tasks.Add(task);
            }
            reply.result = stUserReturnCreateCharacterCmd.CreateCharacterResult.OK;
        }
        Send(reply);
    }

    /// <summary>
    /// The tutorial's guide that the character is in, if any.
    /// </summary>
    void SendGuide()
    {
        if (m_Account.guide != 0)
        {
            stUserNtfTyroIdCmd guide = new stUserNtfTyroIdCmd();
            guide.tyroID = m_Account.guide;
            Send(guide);
        }
    }

    /// <summary>
    /// Away the other character's group, or for a fight with no other character the same cards
    /// anew.
    /// </summary>
    void StartBattle(BattleType type, uint battleID, Account enemy)
    {
        stUserReturnCardDataCmd cards = new stUserReturnCardDataCmd();
        BattleSide(enemy, enemy == m_Account, cards.awayCard, cards.awayMagic);
        cards.enemyHead = enemy.player.head;
        cards.enemyLevel = enemy.player.level;
        StartBattle(type, battleID, cards);
    }

    /// <summary>
    /// Sends the battle's cards, with this character's group in use at home, and starts the
    /// battle; each hero's life is its level's.
    /// </summary>
    void StartBattle(BattleType type, uint battleID, stUserReturnCardDataCmd cards)
    {
        m_Account.liveness[(int)(type == BattleType.PVE ? ActType.Mission : type == BattleType.PVP ? ActType.Battle : ActType.ARide)]++;
        m_BattleType = type;
        m_BattleID = battleID;
        cards.homeHeroHp = uint.Parse(m_Server.heroTable[(uint)m_Account.player.level][3]);
        cards.awayHeroHp = uint.Parse(m_Server.heroTable[(uint)cards.enemyLevel][3]);
        BattleSide(m_Account, false, cards.homeCard, cards.homeMagic);
        m_Battle = new Battle(cards.awayCard, cards.homeCard, cards.awayHeroHp, cards.homeHeroHp);
        if (type == BattleType.PVE && m_Server.mapTable.ContainsKey(battleID))
        {
            m_Battle.exp = uint.Parse(m_Server.mapTable[battleID][13]);     //the stage's exp and gold, as the mop-up reads them
            m_Battle.gold = uint.Parse(m_Server.mapTable[battleID][14]);
        }
        Send(cards);
        if (m_Account.guide == 1)
        {
            // In the first guide's battle the client asks for no opening: it is sent with the cards.
            BattleReportReply opening = new BattleReportReply();
            opening.report = m_Battle.Next(false);
            Send(opening);
        }
    }

    /// <summary>
    /// The tower's enemy is its floor's monster of the camp faced (Config/ikkitousen), alone, at
    /// the monster's level. A free fight (under three failures) takes 10 stamina.
    /// </summary>
    void TowerBattle()
    {
        string[] floor = m_Server.towerTable[m_Account.towerLayer];
        stUserReturnCardDataCmd cards = new stUserReturnCardDataCmd();
        cards.enemyHead = uint.Parse(floor[5 + 6 * (m_Account.fightCamp - 1)]);
        cards.enemyLevel = short.Parse(floor[6 + 6 * (m_Account.fightCamp - 1)]);
        cards.awayCard[0] = m_Server.NewCard(cards.enemyHead);
        Fill(cards.awayCard);
        Fill(cards.awayMagic);
        if (m_Account.towerFails < 3)
            m_Account.player.action -= Math.Min(m_Account.player.action, 10);
        StartBattle(BattleType.Tower, m_Account.towerLayer, cards);
    }

    /// <summary>
    /// A battle won gives its exp and gold; a stage won counts a try; an arena fight counts, uses a
    /// challenge of the day and starts a ten-minute cool-down; a tower floor won moves up a floor
    /// and gives its camp a point, and the merchant's floor (type 0) leaves five cards to draw
    /// from, while a floor lost counts a failure.
    /// </summary>
    void BattleEnded(bool won)
    {
        if (won)
        {
            GainExp(m_Battle.exp);
            m_Account.player.gold += m_Battle.gold;
        }
        if (m_BattleType == BattleType.PVE && won)
            m_Account.maps[m_BattleID] = (byte)Math.Min(m_Account.maps.ContainsKey(m_BattleID) ? m_Account.maps[m_BattleID] + 1 : 1, 255);
        if (m_BattleType == BattleType.PVP)
        {
            m_Account.pvpWins += won ? 1u : 0u;
            m_Account.pvpBattles++;
            m_Account.pvpChallenges -= Math.Min(m_Account.pvpChallenges, 1);
            m_Account.pvpCoolEnd = GameServer.Now() + 600;
        }
        if (m_BattleType == BattleType.Tower && won)
        {
            m_Account.campPoints[m_Account.fightCamp - 1]++;
            if (m_Server.towerTable[m_Account.towerLayer][1] == "0")
            {
                List<uint> cardRewards = new List<uint>();
                foreach (KeyValuePair<uint, string[]> reward in m_Server.rewardTable)
                {
                    if (reward.Value[1] == "1")
                        cardRewards.Add(reward.Key);
                }
                for (int i = 0; i < m_Account.towerCards.Length; i++)
                    m_Account.towerCards[i] = cardRewards[i % cardRewards.Count];
            }
            if (m_Server.towerTable.ContainsKey(m_Account.towerLayer + 1))
                m_Account.towerLayer++;
        }
        else if (m_BattleType == BattleType.Tower)
            m_Account.towerFails++;
    }

    void BattleSide(Account account, bool anew, Card[] cards, BattleMagic[] magics)
    {
        for (int i = 0; i < cards.Length; i++)
        {
            Card card = account.FindCard(account.cardGroups[account.battleArr - 1][i]);
            if (card != null && anew)
                card = m_Server.NewCard(card.cardID);
            cards[i] = card == null ? new Card() : card;
        }
        for (int i = 0; i < magics.Length; i++)
        {
            Magic magic = account.FindMagic(account.magicGroups[account.battleArr - 1][i]);
            magics[i] = new BattleMagic();
            if (magic == null)
                continue;
            magics[i].magicID = magic.magicID;
            magics[i].magicSkillID = uint.Parse(m_Server.magicTable[magic.magicID][5]);
            magics[i].style = uint.Parse(m_Server.magicTable[magic.magicID][7]);
        }
    }

    /// <summary>
    /// A level-up or spell upgrade as PreviewMain shows it: the target gets its materials' exp
    /// (each one's own and its row's strengthening exp) and the levels that exp passes in
    /// Config/cardlevel (a card's next level, up to its cap) or Config/fwlevel (a magic's own
    /// level, up to 5), and moves to its new level's row, the id plus the levels gained. The cost
    /// its screen shows, the exp times its star's factor, is paid in gold.
    /// </summary>
    void LevelUp(uint target, uint[] materials)
    {
        Card card = m_Account.FindCard(target);
        Magic magic = m_Account.FindMagic(target);
        uint exp = 0;
        foreach (uint uID in materials)
        {
            Card cardMaterial = m_Account.FindCard(uID);
            Magic magicMaterial = m_Account.FindMagic(uID);
            if (cardMaterial != null)
                exp += cardMaterial.exp + uint.Parse(m_Server.cardTable[cardMaterial.cardID][19]);
            if (magicMaterial != null)
                exp += magicMaterial.exp + uint.Parse(m_Server.magicTable[magicMaterial.magicID][12]);
        }
        if (card != null)
        {
            PayGold(exp * new uint[] { 0, 1, 2, 3, 5, 8, 13 }[card.star]);     //CardStrengthenMain.ShowUpgradeNeedChip
            short before = card.level;
            uint cap = uint.Parse(m_Server.cardTable[card.cardID][9]);
            for (card.exp += exp; card.level < cap && card.exp > uint.Parse(m_Server.cardLevelTable[(uint)card.level + 1][card.star + 1]); card.level++)
                card.exp -= uint.Parse(m_Server.cardLevelTable[(uint)card.level + 1][card.star + 1]);
            m_Server.SetRow(card, card.cardID + (uint)(card.level - before));
        }
        if (magic != null)
        {
            PayGold(exp * new uint[] { 0, 10, 12, 20, 30, 40 }[magic.star]);  //MagicMain.ShowUpgradeNeedChip
            short before = magic.level;
            for (magic.exp += exp; magic.level < 5 && magic.exp > uint.Parse(m_Server.magicLevelTable[(uint)magic.level][magic.star + 1]); magic.level++)
                magic.exp -= uint.Parse(m_Server.magicLevelTable[(uint)magic.level][magic.star + 1]);
            magic.magicID += (uint)(magic.level - before);
        }
    }

    /// <summary>
    /// Rising star, as its screen shows it: the card becomes its next star's card (Config/card's
    /// id plus 1000) for the gold of its Config/star row, and gives up the cards that row names,
    /// "id-count" each; the cards given up come back.
    /// </summary>
    uint[] RisingStar(uint target)
    {
        Card card = m_Account.FindCard(target);
        List<uint> given = new List<uint>();
        if (card == null || !m_Server.starTable.ContainsKey(card.cardID) || !m_Server.cardTable.ContainsKey(card.cardID + 1000))
            return given.ToArray();
        string[] star = m_Server.starTable[card.cardID];
        foreach (string need in star[1].Split(';'))
        {
            string[] idCount = need.Split('-');
            int count = int.Parse(idCount[1]);
            foreach (Card other in m_Account.cards)
            {
                if (other != card && other.cardID == uint.Parse(idCount[0]) && count-- > 0)
                    given.Add(other.uID);
            }
        }
        PayGold(uint.Parse(star[2]));
        m_Server.SetRow(card, card.cardID + 1000);
        return given.ToArray();
    }

    /// <summary>
    /// The materials go; the player's gold, then the upgraded card or magic, come back.
    /// </summary>
    void Upgraded(uint target, uint[] materials)
    {
        List<ProtocolMessage> replies = Removed(materials);
        Card card = m_Account.FindCard(target);
        Magic magic = m_Account.FindMagic(target);
        replies.Add(PlayerInfo());
        if (card != null)
            replies.Add(CardChange(2, card));
        if (magic != null)
            replies.Add(MagicChange(2, magic));
        Send(replies.ToArray());
    }

    List<ProtocolMessage> Removed(uint[] uIDs)
    {
        List<ProtocolMessage> replies = new List<ProtocolMessage>();
        foreach (uint uID in uIDs)
        {
            Card card = m_Account.FindCard(uID);
            Magic magic = m_Account.FindMagic(uID);
            if (card != null)
                replies.Add(CardChange(3, card));
            if (magic != null)
                replies.Add(MagicChange(3, magic));
            m_Account.Remove(uID);
        }
        return replies;
    }

    static stUserCardChangeCmd CardChange(byte type, Card card)
    {
        stUserCardChangeCmd change = new stUserCardChangeCmd();
        change.changeType = type;
        change.card = card;
        return change;
    }

    static stUserMagicChangeCmd MagicChange(byte type, Magic magic)
    {
        stUserMagicChangeCmd change = new stUserMagicChangeCmd();
        change.changeType = type;
        change.magic = magic;
        return change;
    }

    void Pay(uint diamonds)
    {
        m_Account.player.diamond -= Math.Min(diamonds, m_Account.player.diamond);
    }

    /// <summary>
    /// Exp comes to the character: while it reaches its level's Config/hero experience, below the
    /// table's top, that is taken off and the level rises, with the new level's leadership.
    /// </summary>
    void GainExp(uint exp)
    {
        Player player = m_Account.player;
        for (player.exp += exp; m_Server.heroTable.ContainsKey((uint)player.level + 1) && player.exp >= uint.Parse(m_Server.heroTable[(uint)player.level][1]); player.level++)
            player.exp -= uint.Parse(m_Server.heroTable[(uint)player.level][1]);
        player.cost = uint.Parse(m_Server.heroTable[(uint)player.level][2]);
    }

    void PayGold(uint gold)
    {
        m_Account.player.gold -= Math.Min(gold, m_Account.player.gold);
    }

    /// <summary>
    /// Gives a reward of Config/reward, its count of what its type names: 1 cards, 2 magics, 3 exp,
    /// 4 gold, 8 ingots, 34 to 36 blue, purple and gold gems (37, rubbish gems, are kept by none).
    /// </summary>
    void Give(uint rewardID)
    {
        string[] reward = m_Server.rewardTable[rewardID];
        uint type = uint.Parse(reward[1]), item = uint.Parse(reward[2]), count = uint.Parse(reward[3]);
        for (uint i = 0; type == 1 && i < count; i++)
            m_Account.cards.Add(m_Server.NewCard(item));
        for (uint i = 0; type == 2 && i < count; i++)
            m_Account.magics.Add(m_Server.NewMagic(item));
        if (type == 3)
            GainExp(count);
        if (type == 4)
            m_Account.player.gold += count;
        if (type == 8)
            m_Account.player.diamond += count;
        if (type >= 34 && type <= 36)
            m_Account.gems[type - 34] += count;
    }

    /// <summary>
    /// Below the stamina cap the client shows (250), a point comes back every RestoreSeconds, and
    /// the info carries the time the next one comes.
    /// </summary>
    stUserReturnUserInfoCmd PlayerInfo()
    {
        Player player = m_Account.player;
        uint now = GameServer.Now();
        while (player.action < 250 && player.actionRestoreTime != 0 && player.actionRestoreTime <= now)
        {
            player.action++;
            player.actionRestoreTime += RestoreSeconds;
        }
        if (player.action >= 250)
            player.actionRestoreTime = 0;
        else if (player.actionRestoreTime == 0)
            player.actionRestoreTime = now + RestoreSeconds;
        m_Account.player.cardCurPack = (uint)m_Account.cards.Count;
        m_Account.player.magicCurPack = (uint)m_Account.magics.Count;
        stUserReturnUserInfoCmd info = new stUserReturnUserInfoCmd();
        info.PlayerInfo = m_Account.player;
        return info;
    }

    stUserSetDialogBoxRemindCmd Dialogs()
    {
        stUserSetDialogBoxRemindCmd dialogs = new stUserSetDialogBoxRemindCmd();
        dialogs.dialog = m_Account.dialog;
        return dialogs;
    }

    stUserReturnCardInfoCmd CardInfo()
    {
        stUserReturnCardInfoCmd info = new stUserReturnCardInfoCmd();
        m_Account.cards.CopyTo(0, info.cards, 0, Math.Min(m_Account.cards.Count, info.cards.Length));
        m_Account.magics.CopyTo(0, info.magic, 0, Math.Min(m_Account.magics.Count, info.magic.Length));
        Fill(info.cards);
        Fill(info.magic);
        info.cardA1 = m_Account.cardGroups[0];
        info.cardA2 = m_Account.cardGroups[1];
        info.cardA3 = m_Account.cardGroups[2];
        info.cardA4 = m_Account.cardGroups[3];
        info.eMagic1 = m_Account.magicGroups[0];
        info.eMagic2 = m_Account.magicGroups[1];
        info.eMagic3 = m_Account.magicGroups[2];
        info.eMagic4 = m_Account.magicGroups[3];
        info.battleArr = m_Account.battleArr;
        return info;
    }

    stUserReturnBetResultCmd BetResult()
    {
        stUserReturnBetResultCmd result = new stUserReturnBetResultCmd();
        result.result = m_Account.bet;
        return result;
    }

    stUserReturnHuntDataCmd HuntData()
    {
        stUserReturnHuntDataCmd hunt = new stUserReturnHuntDataCmd();
        hunt.huntTmpPack = m_Account.huntPack;
        hunt.HuntingData = m_Account.gems;
        return hunt;
    }

    stUserReturnJiangHunInfoCmd JiangHun()
    {
        stUserReturnJiangHunInfoCmd info = new stUserReturnJiangHunInfoCmd();
        info.jiangHunValue = m_Account.jiangHun;
        info.hunYuID = m_Account.hunYuID;
        return info;
    }

    stUserReturnDrumInfoCmd Drum()
    {
        if (m_Account.drumEndTime <= GameServer.Now())
            m_Account.drumID = 0;       //run out
        stUserReturnDrumInfoCmd drum = new stUserReturnDrumInfoCmd();
        drum.drumID = m_Account.drumID;
        drum.drumEndTime = m_Account.drumEndTime;
        return drum;
    }

    /// <summary>
    /// The reward centre's state: the time online since login, today logged in, the activities
    /// done, and each reward taken marked at its place among its type's rows of Config/encourage,
    /// as the client reads them.
    /// </summary>
    stUserReturnEncourageInfoCmd Encourage()
    {
        stUserReturnEncourageInfoCmd info = new stUserReturnEncourageInfoCmd();
        info.onlineTotalTime = GameServer.Now() - m_LoginTime;
        info.login[DateTime.Now.Day - 1] = 1;
        info.livenessInfo = m_Account.liveness;
        int[] place = new int[7];
        foreach (string[] row in m_Server.encourageTable.Values)
        {
            int i = place[int.Parse(row[1])]++;
            if (!m_Account.encourages.Contains(uint.Parse(row[0])))
                continue;
            switch (row[1])
            {
            case "1": info.onlineRewardTime[i] = GameServer.Now(); break;
            case "2": info.levelReward[i] = 1; break;
            case "3": info.monLoginReward[i] = 1; break;
            case "4": info.livenessTake[i] = 1; break;
            case "5": info.monLivenessTake = 1; break;
            case "6": info.isTakeMonLoginReward = 1; break;
            }
        }
        return info;
    }

    /// <summary>
    /// The day's login lottery: untaken until drawn today, the first nine rewards of
    /// Config/reward to draw from, and the first card reward for logging in on the month's days.
    /// </summary>
    stUserReturnLoginInfoCmd LoginInfo()
    {
        stUserReturnLoginInfoCmd info = new stUserReturnLoginInfoCmd();
        info.login[DateTime.Now.Day - 1] = 1;
        info.isLoginTake = (byte)(m_Account.lotteryDay == DateTime.Today ? 1 : 0);
        List<uint> rewards = new List<uint>(m_Server.rewardTable.Keys);
        rewards.CopyTo(0, info.todayLoginReward, 0, Math.Min(rewards.Count, info.todayLoginReward.Length));
        foreach (string[] row in m_Server.encourageTable.Values)
        {
            if (row[1] == "6")
                info.monNeedDays = uint.Parse(row[2]);
        }
        info.monLoginRewardID = m_Server.FirstReward(1);
        return info;
    }

    /// <summary>
    /// The gift's id, once the character has each reward of its Config/giftbag row.
    /// </summary>
    stUserGetGiftIDCmd Gift(uint giftID)
    {
        foreach (string rewardID in m_Server.giftTable[giftID][2].Split(';'))
        {
            if (rewardID != "")
                Give(uint.Parse(rewardID));
        }
        stUserGetGiftIDCmd gift = new stUserGetGiftIDCmd();
        gift.giftID = giftID;
        return gift;
    }

    static BoxData Box(uint rewardID, string describe)
    {
        BoxData box = new BoxData();
        box.rewardID = rewardID;
        box.describe = describe;
        box.time = GameServer.Now();
        return box;
    }

    RewardBoxReply Boxes()
    {
        RewardBoxReply boxes = new RewardBoxReply();
        boxes.data = m_Account.boxes.ToArray();
        boxes.dwSize = (uint)boxes.data.Length;
        return boxes;
    }

    stUserReturnMonCardInfoCmd MonCard()
    {
        stUserReturnMonCardInfoCmd card = new stUserReturnMonCardInfoCmd();
        card.endTime = m_Account.monCardEndTime;
        card.isTakeToday = m_Account.monCardTaken;
        return card;
    }

    stUserReturnHotInfoCmd HotInfo()
    {
        stUserReturnHotInfoCmd hot = new stUserReturnHotInfoCmd();
        hot.exGoldCount = m_Account.exGoldCount;
        hot.takeAction = m_Account.takeAction;
        hot.takeTotalConsume = m_Account.takeTotalConsume;
        return hot;
    }

    stUserReturnYqdqInfoCmd TowerInfo()
    {
        stUserReturnYqdqInfoCmd tower = new stUserReturnYqdqInfoCmd();
        tower.layer = m_Account.towerLayer;
        tower.fightCamp = m_Account.fightCamp;
        tower.refreshYqdq = m_Account.towerRefresh;
        tower.resetYqdq = m_Account.towerReset;
        tower.yqdqBuyCount = m_Account.towerBuy;
        tower.yqdqFailCount = m_Account.towerFails;
        tower.ck = m_Account.towerCards;
        tower.weiValue = m_Account.campPoints[0];
        tower.shuValue = m_Account.campPoints[1];
        tower.wuValue = m_Account.campPoints[2];
        tower.qunValue = m_Account.campPoints[3];
        return tower;
    }

    uint Items(uint itemID)
    {
        return m_Account.items.ContainsKey(itemID) ? m_Account.items[itemID] : 0;
    }

    stUserItemChangeCmd ItemChange(uint itemID, uint number)
    {
        if (number == 0)
            m_Account.items.Remove(itemID);
        else
            m_Account.items[itemID] = number;
        stUserItemChangeCmd change = new stUserItemChangeCmd();
        change.itemID = itemID;
        change.itemNum = number;
        return change;
    }

    stUserChatCmd Chat(SysInfoType type, string toName, string content)
    {
        stUserChatCmd chat = new stUserChatCmd();
        chat.sysInfoType = (byte)type;
        chat.chatTime = GameServer.Now();
        chat.name = m_Account.player == null ? "" : m_Account.player.name;
        chat.head = m_Account.player == null ? 0 : m_Account.player.head;
        chat.toName = toName;
        chat.content = content;
        return chat;
    }

    static friendInfo Friend(Account account)
    {
        friendInfo info = new friendInfo();
        info.userid = account.id;
        info.name = account.player.name;
        info.head = account.player.head;
        info.level = account.player.level;
        return info;
    }

    friendInfo[] Friends(List<uint> ids)
    {
        List<friendInfo> friends = new List<friendInfo>();
        foreach (uint id in ids)
            friends.Add(Friend(m_Server.FindAccount(id)));
        return friends.ToArray();
    }

    FriendListReply FriendList()
    {
        FriendListReply list = new FriendListReply();
        list.data = Friends(m_Account.friends);
        return list;
    }

    static PvPData PvP(List<Account> ranked, int index)
    {
        PvPData data = new PvPData();
        data.rank = (uint)index + 1;
        data.head = ranked[index].player.head;
        data.name = ranked[index].player.name;
        data.winCount = ranked[index].pvpWins;
        data.battleCount = ranked[index].pvpBattles;
        return data;
    }

    /// <summary>
    /// Gives every empty slot of a fixed-size array an empty record: the archive cannot write null.
    /// </summary>
    static void Fill<T>(T[] records) where T : new()
    {
        for (int i = 0; i < records.Length; i++)
        {
            if (records[i] == null)
                records[i] = new T();
        }
    }

    static void Fill(PvPData[] records)
    {
        for (int i = 0; i < records.Length; i++)
        {
            if (records[i] == null)
            {
                records[i] = new PvPData();
                records[i].name = "";
            }
        }
    }
}
