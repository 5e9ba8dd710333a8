/*
 * Checks the wire format that requests and replies share. A message writes and reads through one
 * Serialize method, which takes an OArchive to fill a byte buffer or an IArchive to read one back.
 * Reply tests pack messages with ReplyArchive.Chunk and register prototype messages on a
 * ProtocolFactoryBase. They then feed the chunk to a NetworkClient through Receive and take the
 * decoded messages from IncomingMessages in packing order. NewCard and AssertSameCard give the
 * round-trip tests one populated Card and a field-by-field comparison.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

/// <summary>
/// The wire rules every job's requests and replies rest on: the client's archives, and how
/// NetworkClient splits a received chunk into messages.
/// </summary>
public class NetworkTests
{
    static NetworkClient ClientFor(params ProtocolMessage[] registered)
    {
        ProtocolFactoryBase factory = new ProtocolFactoryBase();
        foreach (ProtocolMessage message in registered) factory.RegisterMessage(message);
        NetworkClient client = new NetworkClient();
        client.Init(null, factory);
        return client;
    }

    static List<ProtocolMessage> Receive(NetworkClient client, byte[] chunk)
    {
        // The IArchive starts at offset 4, so the first four bytes are skipped and HandleChunk
        // gets the remaining length; a 40-byte chunk is handed over as 36 bytes starting at byte
        // 4.
        client.HandleChunk(new IArchive(chunk, 4), chunk.Length - 4);
        return client.IncomingMessages();
    }

    static Card NewCard(uint uid)
    {
        Card card = new Card();
        card.uID = uid;
        // Every scalar field gets a non-zero value, so a field read back as the default 0 fails
        // AssertSameCard; only uID differs between cards.
        card.cardID = 60303000;
        card.level = 3;
        card.star = 2;
        card.exp = 40;
        card.hp = 120;
        card.att = 35;
        card.cost = 4;
        card.camp = 3;
        card.waitTurn = 2;
        card.skill = new uint[] { 101001, 102001, 0, 7 };
        card.createTime = 1700000000;
        return card;
    }

    static void AssertSameCard(Card expected, Card actual)
    {
        // Boxing both sides into object arrays compares the eleven scalar fields in one assert;
        // skill is then compared element by element.
        Assert.Equal(new object[] { expected.uID, expected.cardID, expected.level, expected.star, expected.exp, expected.hp, expected.att, expected.cost, expected.camp, expected.waitTurn, expected.createTime },
                     new object[] { actual.uID, actual.cardID, actual.level, actual.star, actual.exp, actual.hp, actual.att, actual.cost, actual.camp, actual.waitTurn, actual.createTime });
        Assert.Equal(expected.skill, actual.skill);
    }

    [Fact]
    public void RequestStringsAreFixedFieldsWithoutLength()
    {
        stUserRequestLoginCmd login = new stUserRequestLoginCmd();
        login.name = "abc";
        login.password = "pw";
        login.isGuest = true;
        login.platformID = 1000;
        byte[] buffer = new byte[256];
        OArchive ar = new OArchive(buffer, 0);
        login.Serialize(ar);

        // 69 comes from the layout the asserts below check. The name fills 32 bytes ("abc" plus 29
        // zero bytes), the password starts at byte 32 and fills 32 more, isGuest is one byte at 64
        // and platformID four bytes at 65, so 32 + 32 + 1 + 4 = 69.
        Assert.Equal(69, ar.GetSize());
        Assert.Equal("abc", Encoding.UTF8.GetString(buffer, 0, 3));
        Assert.Equal(new byte[29], new ArraySegment<byte>(buffer, 3, 29));
        Assert.Equal((byte)'p', buffer[32]);
        Assert.Equal(1, buffer[64]);
        Assert.Equal(1000, BitConverter.ToInt32(buffer, 65));
    }

    [Fact]
    public void NumbersAndNestedRecordArraysReadBackAsWritten()
    {
        stUserReturnCardDataCmd sent = new stUserReturnCardDataCmd();
        sent.awayHeroHp = 500;
        sent.homeHeroHp = 450;
        for (uint i = 0; i < 10; i++)
        {
            // Away cards get uIDs 1 to 10 and home cards 100 to 109, so a card read into the wrong
            // side or slot shows a different uID.
            sent.awayCard[i] = NewCard(i + 1);
            sent.homeCard[i] = NewCard(i + 100);
        }
        for (int i = 0; i < 4; i++)
        {
            sent.awayMagic[i] = new BattleMagic();
            sent.awayMagic[i].magicID = 50010001;
            sent.awayMagic[i].useCount = 2;
            sent.homeMagic[i] = new BattleMagic();
            sent.homeMagic[i].style = (uint)i + 1;
        }
        sent.enemyHead = 9;
        sent.enemyLevel = -2;
        byte[] buffer = new byte[4096];
        OArchive output = new OArchive(buffer, 0);
        sent.Serialize(output);

        stUserReturnCardDataCmd read = new stUserReturnCardDataCmd();
        IArchive input = new IArchive(buffer, 0);
        read.Serialize(input);

        // Equal sizes show that the reader consumed exactly the bytes the writer produced.
        Assert.Equal(output.GetSize(), input.GetSize());
        // The expected literals carry the fields' types (500u, (short)-2) because a boxed int
        // would not equal a boxed uint or short.
        Assert.Equal(new object[] { 500u, 450u, 9u, (short)-2 }, new object[] { read.awayHeroHp, read.homeHeroHp, read.enemyHead, read.enemyLevel });
        AssertSameCard(sent.awayCard[9], read.awayCard[9]);
        AssertSameCard(sent.homeCard[0], read.homeCard[0]);
        Assert.Equal(2, read.awayMagic[3].useCount);
        Assert.Equal(50010001u, read.awayMagic[0].magicID);
        Assert.Equal(4u, read.homeMagic[3].style);
    }

    [Fact]
    public void CardInfoAndUserInfoRepliesCarryCardsAndPlayer()
    {
        stUserReturnCardInfoCmd cardInfo = new stUserReturnCardInfoCmd();
        // Every slot first gets an empty record, so only slots 0 and 1 carry data and slot 2 reads
        // back with uID 0.
        for (int i = 0; i < cardInfo.cards.Length; i++) cardInfo.cards[i] = new Card();
        for (int i = 0; i < cardInfo.magic.Length; i++) cardInfo.magic[i] = new Magic();
        cardInfo.cards[0] = NewCard(11);
        cardInfo.cards[1] = NewCard(12);
        cardInfo.cardA2[0] = 12;
        cardInfo.eMagic4[3] = 77;
        cardInfo.battleArr = 2;
        stUserReturnUserInfoCmd userInfo = new stUserReturnUserInfoCmd();
        userInfo.PlayerInfo.name = "玩家1";
        userInfo.PlayerInfo.level = 3;
        userInfo.PlayerInfo.exp = 250;
        userInfo.PlayerInfo.gold = 1000;
        userInfo.PlayerInfo.diamond = 60;
        userInfo.PlayerInfo.cardmagicAddPack = 5;

        NetworkClient client = ClientFor(new stUserReturnCardInfoCmd(), new stUserReturnUserInfoCmd());
        List<ProtocolMessage> received = Receive(client, ReplyArchive.Chunk(cardInfo, userInfo));

        Assert.Equal(2, received.Count);
        stUserReturnCardInfoCmd cards = (stUserReturnCardInfoCmd)received[0];
        AssertSameCard(cardInfo.cards[1], cards.cards[1]);
        Assert.Equal(0u, cards.cards[2].uID);
        Assert.Equal(12u, cards.cardA2[0]);
        Assert.Equal(77u, cards.eMagic4[3]);
        Assert.Equal(2, cards.battleArr);
        Player player = ((stUserReturnUserInfoCmd)received[1]).PlayerInfo;
        Assert.Equal("玩家1", player.name);
        Assert.Equal(new object[] { (short)3, 250u, 1000u, 60u, 5u }, new object[] { player.level, player.exp, player.gold, player.diamond, player.cardmagicAddPack });
    }

    [Fact]
    public void UnregisteredMessagesAreSkippedBySize()
    {
        stUserSyncSystemTimeCmd time = new stUserSyncSystemTimeCmd();
        time.time = 123456;
        stUserReturnUserInfoCmd unregistered = new stUserReturnUserInfoCmd();
        unregistered.PlayerInfo.name = "x";
        stUserReturnWorldChatCountCmd count = new stUserReturnWorldChatCountCmd();
        count.count = 3;

        NetworkClient client = ClientFor(new stUserSyncSystemTimeCmd(), new stUserReturnWorldChatCountCmd());
        List<ProtocolMessage> received = Receive(client, ReplyArchive.Chunk(time, unregistered, count));

        // The unregistered reply in the middle yields no message, yet the count after it still
        // decodes, so the client steps over a message it cannot build by using its size.
        Assert.Equal(2, received.Count);
        Assert.Equal(123456u, ((stUserSyncSystemTimeCmd)received[0]).time);
        Assert.Equal(3u, ((stUserReturnWorldChatCountCmd)received[1]).count);
    }

    [Fact]
    public void ABadMessageSizeDropsTheRestOfTheChunk()
    {
        stUserSyncSystemTimeCmd first = new stUserSyncSystemTimeCmd();
        stUserSyncSystemTimeCmd second = new stUserSyncSystemTimeCmd();
        byte[] chunk = ReplyArchive.Chunk(first, second);
        NetworkClient client = ClientFor(new stUserSyncSystemTimeCmd());

        byte[] tooLong = (byte[])chunk.Clone();
        // Bytes 4 to 7, the first message's size just after the skipped prefix, are set to the
        // whole chunk's length. That cannot fit in the Length - 4 bytes Receive hands over, so
        // nothing comes back.
        Array.Copy(BitConverter.GetBytes(chunk.Length), 0, tooLong, 4, 4);
        Assert.Empty(Receive(client, tooLong));

        byte[] zero = (byte[])chunk.Clone();
        Array.Copy(BitConverter.GetBytes(0), 0, zero, 4, 4);
        Assert.Empty(Receive(client, zero));

        // The intact chunk still yields both messages, so the two dropped chunks left the client
        // able to decode.
        Assert.Equal(2, Receive(client, chunk).Count);
    }
}
