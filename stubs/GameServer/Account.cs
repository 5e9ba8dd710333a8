// Stand-in for the game server: one account and what it keeps of its character.
using System.Collections.Generic;

/// <summary>
/// An account, made by registering or by a guest's first login, and its character's state. The
/// server keeps here what the client sets and sends it back; it works nothing out itself.
/// </summary>
class Account
{
    public uint id;
    public string name;
    public string password;
    public string nickname;                                 //the name given when registering

    public Player player;                                   //null until the character is made
    public List<Card> cards = new List<Card>();
    public List<Magic> magics = new List<Magic>();
    public uint[][] cardGroups = { new uint[10], new uint[10], new uint[10], new uint[10] };   //card uIDs
    public uint[][] magicGroups = { new uint[4], new uint[4], new uint[4], new uint[4] };      //magic uIDs
    public byte battleArr = 1;                              //the group in use, 1 to 4
    public Dictionary<uint, byte> maps = new Dictionary<uint, byte>();     //map won -> times won
    public Dictionary<uint, uint> items = new Dictionary<uint, uint>();    //item id -> number
    public List<uint> friends = new List<uint>();           //account ids
    public List<uint> invites = new List<uint>();           //account ids that asked to be friends
    public List<TaskInfo> tasks = new List<TaskInfo>();
    public byte[] dialog = new byte[10];                    //dialogs not to show again
    public uint guide;                                      //the tutorial guide sent on entering, 0 once finished

    public byte[] bet = new byte[5];                        //the dice faces of the current bet
    public uint betCount;
    public uint[] huntPack = new uint[10];                  //reward ids found hunting
    public uint[] gems = new uint[3];                       //blue, purple and gold gems held
    public uint freeDraws;                                  //free draws of the first draw slot
    public uint draws;                                      //cards drawn
    public uint[] drawEndTimes = new uint[3];               //when each draw slot is free again
    public uint jiangHun;
    public uint hunYuID;
    public uint drumID;
    public uint drumEndTime;
    public uint[] altars = { 10101, 20101, 10201, 20201, 10301, 20301, 10401, 20401 };  //Config/altar, per camp attack and hp
    public uint monCardEndTime;
    public byte monCardTaken;
    public uint exGoldCount;
    public byte[] takeAction = new byte[2];
    public uint[] takeTotalConsume = new uint[20];
    public uint chatCount;
    public List<uint> encourages = new List<uint>();        //Config/encourage rewards taken
    public uint[] liveness = new uint[6];                   //times done: arena, draw, tower, stage, gold exchange, recharge
    public System.DateTime lotteryDay;                      //the day the login lottery was drawn
    public List<BoxData> boxes = new List<BoxData>();       //the gift box
    public List<string> giftCodes = new List<string>();     //gift codes used
    public uint towerLayer = 1;
    public byte fightCamp = 1;
    public uint towerRefresh;
    public uint towerReset;
    public uint towerBuy;
    public uint towerFails;
    public uint[] towerCards = new uint[5];                 //reward ids to draw from on the merchant's floor
    public uint[] campPoints = new uint[4];                 //tower floors won against each camp
    public uint pvpWins;
    public uint pvpBattles;
    public uint pvpChallenges = 10;                         //arena fights left today
    public uint pvpCoolEnd;                                 //when the arena's cool-down ends

    public Card FindCard(uint uID)
    {
        foreach (Card card in cards)
        {
            if (card.uID == uID)
                return card;
        }
        return null;
    }

    public Magic FindMagic(uint uID)
    {
        foreach (Magic magic in magics)
        {
            if (magic.uID == uID)
                return magic;
        }
        return null;
    }

    /// <summary>
    /// Takes a card or magic out of the collection and out of every group that holds it.
    /// </summary>
    public void Remove(uint uID)
    {
        cards.Remove(FindCard(uID));
        magics.Remove(FindMagic(uID));
        for (int i = 0; i < 4; i++)
        {
            int slot = System.Array.IndexOf(cardGroups[i], uID);
            if (slot >= 0)
                cardGroups[i][slot] = 0;
            slot = System.Array.IndexOf(magicGroups[i], uID);
            if (slot >= 0)
                magicGroups[i][slot] = 0;
        }
    }
}
