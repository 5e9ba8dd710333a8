/*
 * Network messages, each a class: a family base sets messageId (1 logon, 2 lobby, 7 task, 10 PvP,
 * 11 yqdq) and each subclass sets its own subId. Each Serialize lists its fields once through an
 * Archive, so the same order serves writing with OArchive and reading with IArchive. That order is
 * the wire layout, so a change on one side must be matched on the other. Fixed-width strings,
 * arrays and nested records rely on the archives' rules for widths and counts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class stLogonUserCmd : ProtocolMessage
{
    public stLogonUserCmd()
    {
        // Every command derived from this base shares messageId 1 and only replaces subId, so each
        // messageId and subId pair names one class here.
        messageId = 1;
        subId = 0;
    }
    
};

public class stUserRequestLoginCmd : stLogonUserCmd
{
    public string name;
    public string password;
    public bool isGuest;
    public uint platformID;
    /// <summary>
    /// Fixed field widths used by Serialize; with OArchive each string takes exactly this many
    /// bytes.
    /// </summary>
    public int name_max = 32;
    public int password_max = 32;
    public stUserRequestLoginCmd()
    {
        subId = 1;
    }
    public override void Serialize(Archive ar)
    {
        // With OArchive the layout is a 32-byte name, a 32-byte password, a 1-byte isGuest and a
        // 4-byte platformID: 69 bytes in all.
        ar.Transfer(ref name, name_max);		//登陆   
        ar.Transfer(ref password, password_max);
        ar.Transfer(ref isGuest);
        ar.Transfer(ref platformID);
    }
}

public class stUserReturnLoginCmd : stLogonUserCmd
{
    public enum LoginResult
    {
        E_LOGIN_NONE = 0,
        E_LOGIN_OK,					//登录成功
        E_LOGIN_AGAIN,				//重复登录
        E_LOGIN_FORBID,				//禁止登录
        E_LOGIN_NOUSER,				//没有此用户
        E_LOGIN_DBERROR,
        E_LOGIN_FAILURE,
    };
    public LoginResult result;
    public uint id;
    /// <summary>
    /// Defaults to true, but every read through Serialize overwrites it.
    /// </summary>
    public bool isGuest = true;
    public stUserReturnLoginCmd()
    {
        subId = 2;
    }
    public override void Serialize(Archive ar)
    {
        // The result travels as one byte and is cast to the enum; a byte beyond E_LOGIN_FAILURE
        // keeps its raw number.
        byte tresult = 0;
        ar.Transfer(ref tresult);
        result = (LoginResult)tresult;
        ar.Transfer(ref id);
        ar.Transfer(ref isGuest);
    }
}

//是否能创建角色
public class stUserRequestIsCreateCharacterCmd : stLogonUserCmd
{
    public stUserRequestIsCreateCharacterCmd()
    {
        subId = 3;
    }
    public override void Serialize(Archive ar)
    {
    }
}

//是否能创建角色结果
public class stUserReturnIsCharacterCmd : stLogonUserCmd
{
    public enum CharacterResult
    {
        NotExist,
        Exist
    };

    public CharacterResult result;
    public uint serverid;
    /// <summary>
    /// Preallocated because ar.Transfer(player) fills an existing object through Player's own
    /// Serialize rather than creating one.
    /// </summary>
    public Player player = new Player();

    public stUserReturnIsCharacterCmd()
    {
        subId = 4;
    }
    public override void Serialize(Archive ar)
    {
        byte tresult = 0;
        ar.Transfer(ref tresult);
        result = (CharacterResult)tresult;
        // Player's bytes sit between the result byte and serverid, so Player's layout must match
        // exactly for serverid to be read from the right place.
        ar.Transfer(player);
        ar.Transfer(ref serverid);
    }
}

//创建角色
public class stUserRequestCreateCharacterCmd : stLogonUserCmd
{
    public string name;
    public uint selectCardid;
    public stUserRequestCreateCharacterCmd()
    {
        subId = 5;
    }
    public override void Serialize(Archive ar)
    {
        // Name uses a fixed width of 33 bytes here, unlike the 32 used in the login request.
        ar.Transfer(ref name, 33);
        ar.Transfer(ref selectCardid);
    }
}

//是创建角色结果
public class stUserReturnCreateCharacterCmd : stLogonUserCmd
{
    public enum CreateCharacterResult
    {
        //db错误
        DB_ERR = 0,
        //创建用户成功
        OK,
        //屏蔽字
        MASKWORD_ERR,
        //角色名重复
        REPEAT_ERR
    };

    public CreateCharacterResult result;
    public stUserReturnCreateCharacterCmd()
    {
        subId = 6;
    }
    public override void Serialize(Archive ar)
    {
        byte tresult = 0;
        ar.Transfer(ref tresult);
        result = (CreateCharacterResult)tresult;
    }
}

public class stUserRequestRegisterAccountCmd : stLogonUserCmd
{
    public string account;
    public string passwd;
    public string name;
    public uint platformID;
    public stUserRequestRegisterAccountCmd()
    {
        subId = 7;
    }
    public override void Serialize(Archive ar)
    {
        // Widths of 33, 17 and 33 plus a 4-byte platformID make 87 bytes with OArchive.
        ar.Transfer(ref account, 33);
        ar.Transfer(ref passwd, 17);
        ar.Transfer(ref name, 33);
        ar.Transfer(ref platformID);
    }
}

public class stUserReturnRegisterAccountCmd : stLogonUserCmd
{
    public byte result;

    public stUserReturnRegisterAccountCmd ()
    {
        subId = 8;
        // result stays 0 until a read fills it.
        result = 0;
    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref result);
    }
}
public class stUserRequestGuestCountCmd : stLogonUserCmd
{
    public stUserRequestGuestCountCmd()
    {
        // Has no Serialize override, so it uses whatever the base class's Serialize does.
        subId = 9;
    }
}
public class stUserReturnGuestCountCmd : stLogonUserCmd
{
    public uint count;
    public stUserReturnGuestCountCmd()
    {
       subId = 10;
    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref count);
    }
}

//同步系统时间
public class stUserSyncSystemTimeCmd : stLogonUserCmd
{
    public uint time;
    public stUserSyncSystemTimeCmd()
    {
        subId = 11;
    }

    public override void Serialize(Archive ar)
    {
        // The time is carried as a 4-byte unsigned value.
        ar.Transfer(ref time);
    }
}

public class stLobbyUserCmd : ProtocolMessage
{
    public stLobbyUserCmd()
    {
        // Lobby commands share messageId 2.
        messageId = 2;
        subId = 0;
    }
};

public class stEnterLobbyCmd : stLobbyUserCmd
{
    public stEnterLobbyCmd()
    {
        subId = 1;
    }
    public override void Serialize(Archive ar)
    {
       

    }
}


//kick
public class stUserNtfKickPlayerCmd : stLogonUserCmd
{
    /// <summary>
    /// Belongs to the logon family (messageId 1) with subId 12 and carries no body.
    /// </summary>
    public stUserNtfKickPlayerCmd(){ subId = 12;}
    public override void Serialize(Archive ar)
    {

    }
}

// add new pvp begin


public class stPvPUserCmd : ProtocolMessage
{
    public stPvPUserCmd()
    {
        // PvP commands share messageId 10.
        messageId = 10;
        subId = 0;
    }
}


#region PVP挑战相关

// 请求匹配挑战对手
public class stUserRequestPvPMatchEnemyCmd : stPvPUserCmd
{
    public stUserRequestPvPMatchEnemyCmd()
    {
        subId = 1;
    }

    public override void Serialize(Archive ar)
    {
    }
}

// 返回PVP对战数据
public class stUserReturnPvPmatchEnemyCmd : stPvPUserCmd
{
    public uint pvpRank;
    public uint winCount;
    // 累计战斗次数
    public uint pvpBattleCount;
    // 当天的pvp挑战次数
    public uint pvpDayCount;
    // 读秒(挑战冷却)
    public uint pvpCoolTime;
    // PVP活动结束
    public uint pvpEndTime;

    /// <summary>
    /// Exactly five slots. The array transfer sends no count, so a read fills all five, each
    /// created fresh by IArchive.
    /// </summary>
    public PvPData[] pvpData = new PvPData[5];


    public stUserReturnPvPmatchEnemyCmd()
    {
        subId = 2;
    }

    public override void Serialize(Archive ar)
    {
        // The five records come first, then the six counters in this order.
        ar.Transfer(pvpData);
        ar.Transfer(ref pvpRank);
        ar.Transfer(ref winCount);
        ar.Transfer(ref pvpBattleCount);
        ar.Transfer(ref pvpDayCount);
        ar.Transfer(ref pvpCoolTime);
        ar.Transfer(ref pvpEndTime);

    }
}

// 请求PVP Top 10 排名信息
public class stUserRequestPvpTop10InfoCmd : stPvPUserCmd
{
    public stUserRequestPvpTop10InfoCmd()
    {
        subId = 3;
    }

    public override void Serialize(Archive ar)
    {
    }
}

// 返回PVP Top 10 排名信息
public class stUserReturnPvpTop10InfoCmd : stPvPUserCmd
{
    /// <summary>
    /// Ten slots, read or written without a count.
    /// </summary>
    public PvPData[] pvpTop10Data = new PvPData[10];

    public stUserReturnPvpTop10InfoCmd()
    {
        subId = 4;
    }

    public override void Serialize(Archive ar)
    {
        ar.Transfer(pvpTop10Data);
    }
}

// PVP交互数据
public class PvPData : Serializable
{
    public uint rank;
    public uint head;
    public string name;
    public uint winCount;
    public uint battleCount;

    public PvPData()
    {
    }

    public void Serialize(Archive ar)
    {
        ar.Transfer(ref rank);
        ar.Transfer(ref head);
        // Name is a 32-byte fixed field. Read through IArchive, each record takes 4 + 4 + (4 + 32)
        // + 4 + 4 = 52 bytes.
        ar.Transfer(ref name, 32);
        ar.Transfer(ref winCount);
        ar.Transfer(ref battleCount);
    }
}

// PVP挑战时间直接清除到零
public class stUserClearPvpCdTimeCmd : stPvPUserCmd
{
    public stUserClearPvpCdTimeCmd()
    {
        subId = 5;
    }

    public override void Serialize(Archive ar)
    {
    }
}
#endregion
// add new pvp end


// add new task begin
public class stTaskUserCmd : ProtocolMessage
{
    public stTaskUserCmd()
    {
        // Task commands share messageId 7.
        messageId = 7;
        subId = 0;
    }
}

// 请求Task信息
public class stUserRequestTaskInfoCmd : stTaskUserCmd
{
    public stUserRequestTaskInfoCmd()
    {
        subId = 1;
    }

    public override void Serialize(Archive ar)
    {
    }
}

// 刷新Task列表
public class stUserRefreshTaskListCmd : stTaskUserCmd
{
    public uint dwSize;
       
    public TaskInfo[] data;

    public stUserRefreshTaskListCmd()
    {
        subId = 2;
    }

    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref dwSize);
        // When dwSize is 0 nothing more is read and data keeps its previous value (null on a new
        // instance). Otherwise dwSize TaskInfo records are read in turn, each through its own
        // Serialize.
        if(dwSize > 0)
        {
            List<TaskInfo> items = new List<TaskInfo>();
            for (uint i = 0; i < dwSize; i++)
            {
                TaskInfo item = new TaskInfo();
                ar.Transfer(item);
                items.Add(item);
            }
            data = items.ToArray();
        }
    }
}
// add new task end


// add new yqdq begin
public class stYQDQUserCmd : ProtocolMessage
{
    public stYQDQUserCmd()
    {
        // These commands share messageId 11.
        messageId = 11;
        subId = 0;
    }
}

public class stUserRequestYqdqInfoCmd : stYQDQUserCmd
{
    public stUserRequestYqdqInfoCmd()
    {
        subId = 1;
    }

    public override void Serialize(Archive ar)
    {
    }
}

public class stUserReturnYqdqInfoCmd : stYQDQUserCmd
{
    // 层级(最大不会超过95层)
    public uint layer;
    // 当前阵营(挑战解锁一次new,每通关5层refresh)
    public Byte fightCamp;
    // 魏国挑战次数
    public uint weiValue;
    // 蜀国挑战次数
    public uint shuValue;
    // 张吴挑战次数
    public uint wuValue;
    // 群雄挑战次数
    public uint qunValue;
    // 当天的刷新次数(fight_camp为0的界面minus)
    public uint refreshYqdq;
    // 当天的重置层数次数(总层数不chg)
    public uint resetYqdq;
    // 战斗失败次数
    public uint yqdqFailCount;
    // 购买次数
    public uint yqdqBuyCount;
    // 临时背包
    public uint[] ck = new uint[5];

    public stUserReturnYqdqInfoCmd()
    {
        subId = 2;
    }

    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref layer);
        ar.Transfer(ref fightCamp);
        ar.Transfer(ref weiValue);
        ar.Transfer(ref shuValue);
        ar.Transfer(ref wuValue);
        ar.Transfer(ref qunValue);
        ar.Transfer(ref refreshYqdq);
        ar.Transfer(ref resetYqdq);
        // On the wire, ck's five uints sit between resetYqdq and yqdqFailCount, not where the
        // field is declared. The whole body is 4 + 1 + 6×4 + 5×4 + 2×4 = 57 bytes.
        for (int i = 0; i < ck.Length; i++)
        {
            ar.Transfer(ref ck[i]);
        }
        ar.Transfer(ref yqdqFailCount);
        ar.Transfer(ref yqdqBuyCount);
    }
}

// 刷新阵营
public class stUserRefreshFightCampCmd : stYQDQUserCmd
{
    public stUserRefreshFightCampCmd()
    {
       subId = 3;
    }
    public override void Serialize(Archive ar)
    {
    }
}

// 重置
public class stUserResetFightCmd : stYQDQUserCmd
{
    public stUserResetFightCmd()
    {
        subId = 4;
    }
    public override void Serialize(Archive ar)
    {
    }
}

// 领取临时背包物品
public class stUserYqdqCkCmd : stYQDQUserCmd
{
    public uint dwSize;
    public uint[] data;

    public stUserYqdqCkCmd()
    {
        subId = 5;
    }

    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref dwSize);
        // Array.Resize makes data exactly dwSize long, creating it if null, and then that many
        // uints are transferred. When writing, existing data is truncated or zero-padded to
        // dwSize. A dwSize above int.MaxValue turns negative in the cast, and Resize throws.
        Array.Resize(ref data, (int)dwSize);
        for (int i = 0; i < data.Length; i++)
        {
            ar.Transfer(ref data[i]);
        }
    }
}

// 购买挑战次数
public class stUserBuyYqdqCmd : stYQDQUserCmd
{
    public stUserBuyYqdqCmd()
    {
        subId = 6;
    }

    public override void Serialize(Archive ar)
    {
    }
}

// 兑换碎片
public class stUserExchangeYqdqShopCmd : stYQDQUserCmd
{
    public uint id;
    public stUserExchangeYqdqShopCmd()
    {
        subId = 7;
    }

    public override void Serialize(Archive ar)
    {
        // Sends the single id as a 4-byte unsigned value.
        ar.Transfer(ref id);
    }
}

// add new yqdq end
