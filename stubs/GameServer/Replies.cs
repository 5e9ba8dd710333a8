// Stand-in for the game server: the replies whose own Serialize can only read, written for sending.

// These reply classes read their result into a local byte, or make a new array of empty records
// before reading it, so their Serialize cannot send what they hold. Each subclass here writes the
// same layout from its fields, through the base class's message and sub id.

class LoginReply : stUserReturnLoginCmd
{
    public override void Serialize(Archive ar)
    {
        byte value = (byte)result;
        ar.DoSomething(ref value);
        ar.DoSomething(ref id);
        ar.DoSomething(ref isGuest);
    }
}

class IsCharacterReply : stUserReturnIsCharacterCmd
{
    public override void Serialize(Archive ar)
    {
        byte value = (byte)result;
        ar.DoSomething(ref value);
        ar.DoSomething(player);
        ar.DoSomething(ref serverid);
    }
}

class CreateCharacterReply : stUserReturnCreateCharacterCmd
{
    public override void Serialize(Archive ar)
    {
        byte value = (byte)result;
        ar.DoSomething(ref value);
    }
}

class AddFriendReply : stUserReturnAddFriendCmd
{
    public override void Serialize(Archive ar)
    {
        ar.DoSomething(finfo);
        ar.DoSomething(ref result);
    }
}

class FriendListReply : stUserReturnFriendListCmd
{
    public override void Serialize(Archive ar)
    {
        uint size = (uint)data.Length;
        ar.DoSomething(ref size);
        ar.DoSomething(data);
    }
}

class InviteListReply : stUserReturnAddInviteListCmd
{
    public override void Serialize(Archive ar)
    {
        dwSize = (uint)data.Length;
        ar.DoSomething(ref dwSize);
        ar.DoSomething(data);
    }
}

class ItemInfoReply : stUserReturnItemInfoCmd
{
    public override void Serialize(Archive ar)
    {
        dwSize = (uint)data.Length;
        ar.DoSomething(ref dwSize);
        ar.DoSomething(data);
    }
}

class TaskListReply : stUserRefreshTaskListCmd
{
    public override void Serialize(Archive ar)
    {
        dwSize = (uint)data.Length;
        ar.DoSomething(ref dwSize);
        ar.DoSomething(data);
    }
}

/// <summary>
/// The shortest report that ends a battle: the result record alone (type 22), a victory with its
/// goal met, exp and coin, no activeness, reward or extra item, and empty extra card and magic
/// lists, so the client reads "22;1;1;exp;coin;0;0;0;0;0,0;0,0|" from its 56 bytes.
/// </summary>
class BattleReportReply : stUserReturnAutoBattleCmd
{
    public override void Serialize(Archive ar)
    {
        uint size = 56;
        ar.DoSomething(ref size);
        WriteByte(ar, 22, ";");
        WriteByte(ar, 1, ";");
        WriteByte(ar, 1, ";");
        WriteDword(ar, 0, ";");
        WriteDword(ar, 0, ";");
        WriteDword(ar, 0, ";");
        WriteDword(ar, 0, ";");
        WriteDword(ar, 0, ";");
        WriteDword(ar, 0, ";");
        WriteDword(ar, 0, ",");
        WriteDword(ar, 0, ";");
        WriteDword(ar, 0, ",");
        WriteDword(ar, 0, "|");
    }

    static void WriteByte(Archive ar, byte value, string separator)
    {
        ar.DoSomething(ref value);
        ar.DoSomething(ref separator);
    }

    static void WriteDword(Archive ar, uint value, string separator)
    {
        ar.DoSomething(ref value);
        ar.DoSomething(ref separator);
    }
}

/// <summary>
/// One mop-up round as the client reads it: a word it skips, then exp, gold, two unused words, the
/// reward id and the item id, each followed by ';'.
/// </summary>
class CleanMapRewardReply : stUserReturnCleanMapRewardCmd
{
    public override void Serialize(Archive ar)
    {
        uint[] values = new uint[7];
        string separator = ";";
        ar.DoSomething(ref values[0]);
        for (int i = 1; i < values.Length; i++)
        {
            ar.DoSomething(ref values[i]);
            ar.DoSomething(ref separator);
        }
    }
}
