// Stand-in for the game server: the replies whose own Serialize can only read, written for sending.
using System.Collections.Generic;
using System.Text.RegularExpressions;

// These reply classes read their result into a local byte, or make a new array of empty records
// before reading it, so their Serialize cannot send what they hold. Each subclass here writes the
// same layout from its fields, through the base class's message and sub id.

class LoginReply : stUserReturnLoginCmd
{
    public override void Serialize(Archive ar)
    {
        byte value = (byte)result;
        ar.Transfer(ref value);
        ar.Transfer(ref id);
        ar.Transfer(ref isGuest);
    }
}

class IsCharacterReply : stUserReturnIsCharacterCmd
{
    public override void Serialize(Archive ar)
    {
        byte value = (byte)result;
        ar.Transfer(ref value);
        ar.Transfer(player);
        ar.Transfer(ref serverid);
    }
}

class CreateCharacterReply : stUserReturnCreateCharacterCmd
{
    public override void Serialize(Archive ar)
    {
        byte value = (byte)result;
        ar.Transfer(ref value);
    }
}

class AddFriendReply : stUserReturnAddFriendCmd
{
    public override void Serialize(Archive ar)
    {
        ar.Transfer(finfo);
        ar.Transfer(ref result);
    }
}

class FriendListReply : stUserReturnFriendListCmd
{
    public override void Serialize(Archive ar)
    {
        uint size = (uint)data.Length;
        ar.Transfer(ref size);
        ar.Transfer(data);
    }
}

class InviteListReply : stUserReturnAddInviteListCmd
{
    public override void Serialize(Archive ar)
    {
        dwSize = (uint)data.Length;
        ar.Transfer(ref dwSize);
        ar.Transfer(data);
    }
}

class ItemInfoReply : stUserReturnItemInfoCmd
{
    public override void Serialize(Archive ar)
    {
        dwSize = (uint)data.Length;
        ar.Transfer(ref dwSize);
        ar.Transfer(data);
    }
}

class TaskListReply : stUserRefreshTaskListCmd
{
    public override void Serialize(Archive ar)
    {
        dwSize = (uint)data.Length;
        ar.Transfer(ref dwSize);
        ar.Transfer(data);
    }
}

/// <summary>
/// A battle report written as the client reads it back into its text: each record's type and
/// fields, every value followed by its separator character (';' or ',' inside a record, '|' at its
/// end). The value sizes are the client's: the type a byte, then per type bytes (B) and dwords (D);
/// the result record (22) has two bytes, then dwords only.
/// </summary>
class BattleReportReply : stUserReturnAutoBattleCmd
{
    public string report = "";

    static Dictionary<string, string> s_Sizes = new Dictionary<string, string>
    {
        { "1", "BB" }, { "2", "BB" }, { "4", "BDBDB" }, { "10", "B" }, { "22", "BB" },
    };

    public override void Serialize(Archive ar)
    {
        MatchCollection values = Regex.Matches(report, "([0-9]+)([;,|])");
        uint size = 0;
        foreach (bool dword in Sizes(values))
            size += dword ? 5u : 2u;
        ar.Transfer(ref size);
        int i = 0;
        foreach (bool dword in Sizes(values))
        {
            string separator = values[i].Groups[2].Value;
            if (dword)
            {
                uint value = uint.Parse(values[i].Groups[1].Value);
                ar.Transfer(ref value);
            }
            else
            {
                byte value = byte.Parse(values[i].Groups[1].Value);
                ar.Transfer(ref value);
            }
            ar.Transfer(ref separator);
            i++;
        }
    }

    /// <summary>
    /// Whether each value is a dword: a record's type starts it, after a '|' or at the start.
    /// </summary>
    static IEnumerable<bool> Sizes(MatchCollection values)
    {
        string sizes = "";
        int field = 0;
        for (int i = 0; i < values.Count; i++)
        {
            if (i == 0 || values[i - 1].Groups[2].Value == "|")
            {
                sizes = s_Sizes.ContainsKey(values[i].Groups[1].Value) ? s_Sizes[values[i].Groups[1].Value] : "";
                field = 0;
                yield return false;
                continue;
            }
            yield return field >= sizes.Length || sizes[field] == 'D';
            field++;
        }
    }
}

/// <summary>
/// One mop-up round as the client reads it: a word it skips, then exp, gold, two unused words, the
/// reward id and the item id, each followed by ';'.
/// </summary>
class CleanMapRewardReply : stUserReturnCleanMapRewardCmd
{
    public uint exp, gold;

    public override void Serialize(Archive ar)
    {
        uint[] values = { 0, exp, gold, 0, 0, 0, 0 };
        string separator = ";";
        ar.Transfer(ref values[0]);
        for (int i = 1; i < values.Length; i++)
        {
            ar.Transfer(ref values[i]);
            ar.Transfer(ref separator);
        }
    }
}

class RewardBoxReply : stUserReturnRewardBoxCmd
{
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref dwSize);
        ar.Transfer(data);
    }
}
