/*
 * Defines the base of the character group (messageId 4), the friend group (messageId 6) and the
 * item group (messageId 12), along with their messages and the friendInfo and Item records. Each
 * message sets its subId after its base constructor has set messageId and cleared subId to 0.
 * Serialize then moves fields in call order. The friend, invite and item list messages read a
 * count and always build a fresh array of that size before the array Transfer.
 */
using UnityEngine;

/// <summary>
/// Does not override Serialize, unlike stFriendUserCmd and stItemUserCmd; its subclasses supply
/// their own.
/// </summary>
public class stCharacUserCmd : ProtocolMessage
{
    public stCharacUserCmd()
    {
        messageId = 4;
        subId = 0;
    }
}

/// <summary>
/// 消息：玩家请求好友相关
/// </summary>
public class stFriendUserCmd : ProtocolMessage
{
    public stFriendUserCmd()
    {
        messageId = 6;
        subId = 0;
    }
    /// <summary>
    /// Empty, so any subclass that does not override Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {

    }
}

/// <summary>
/// 消息：玩家请求增加好友
/// </summary>
public class stUserAddFriendCmd : stFriendUserCmd
{
    public string name;

    /// <summary>
    /// 消息：玩家请求增加好友
    /// </summary>
    public stUserAddFriendCmd()
    {
        //设置子类
        subId = 1;

    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref name, 32);
    }

}
/// <summary>
/// 消息：玩家返回增加好友
/// </summary>
public class stUserReturnAddFriendCmd : stFriendUserCmd
{
    /// <summary>
    /// 消息：玩家返回增加好友
    /// 0 成功添加
    /// 1 本服无玩家
    /// 2 已经是好友
    /// 3 请求已发送
    /// </summary>
    public stUserReturnAddFriendCmd()
    {
        //设置子类
        subId = 2;

    }
    public friendInfo finfo;
    public byte result;
    /// <summary>
    /// A new friendInfo replaces finfo on every call before Transfer, and result follows it.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        finfo = new friendInfo();
        ar.Transfer(finfo);
        ar.Transfer(ref result);
    }

}
/// <summary>
/// 消息：删除好友/黑名单 
/// </summary>
public class stUserDelFriendCmd : stFriendUserCmd
{
    public uint userid;
    /// <summary>
    /// 消息：删除好友/黑名单 
    /// </summary>
    public stUserDelFriendCmd()
    {
        //设置子类
        subId = 3;
        userid = 0;
    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref userid);
    }

}
/// <summary>
/// 消息：请求好友列表 含黑名单
/// </summary>
public class stUserRequestFriendListCmd : stFriendUserCmd
{
    /// <summary>
    /// 消息：请求好友列表 含黑名单
    /// </summary>
    public stUserRequestFriendListCmd()
    {
        //设置子类
        subId = 4;

    }
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：返回好友列表 含黑名单
/// </summary>
public class stUserReturnFriendListCmd : stFriendUserCmd
{
    /// <summary>
    /// 消息：返回好友列表 含黑名单
    /// </summary>
    public stUserReturnFriendListCmd()
    {
        //设置子类
        subId = 5;
        dwSize = 0;
    }
    /// <summary>
    /// Has no access modifier, so it is private; outside code gets the list length from
    /// data.Length.
    /// </summary>
    uint dwSize; //好友总数，含黑名单
    public friendInfo[] data;
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref dwSize);

        // Built on every call, even at dwSize 0, where it becomes an empty array.
        // stUserReturnRewardBoxCmd, by contrast, skips allocation at 0.
        data = new friendInfo[dwSize];
        ar.Transfer(data);
    }
}

/// <summary>
/// Element record of the friend and invite lists and of stUserReturnAddFriendCmd.
/// </summary>
public class friendInfo:Serializable
{
    public uint userid;//好友id
    public string name;//好友名字
    public uint head;//好友的头像
    /// <summary>
    /// A short, unlike the uint fields around it, so its width is part of the layout.
    /// </summary>
    public short level;
    public friendInfo()
    {
      
    }
    /// <summary>
    /// Moves userid, name (length 32), head and level, in that order.
    /// </summary>
    public void Serialize(Archive ar)
    {
        ar.Transfer(ref userid);
        ar.Transfer(ref name, 32);
        ar.Transfer(ref head);
        ar.Transfer(ref level);
    }

}

/// <summary>
/// 组织申请，花费一个行动力请求
/// 如果该玩家在对方的申请列表中已经有了记录，则不需要花费
/// </summary>
public class stUserRequestAddInviteListCmd : stFriendUserCmd
{
    /// <summary>
    /// 组织申请，花费一个行动力请求
    /// 如果该玩家在对方的申请列表中已经有了记录，则不需要花费
    /// </summary>
    public stUserRequestAddInviteListCmd()
    {
        //设置子类
        subId = 6;

    }
    public override void Serialize(Archive ar)
    {
    }
}

/// <summary>
/// 返回玩家申请我为好友的列表
/// </summary>
public class stUserReturnAddInviteListCmd : stFriendUserCmd
{
    /// <summary>
    /// 返回玩家申请我为好友的列表
    /// </summary>
    public stUserReturnAddInviteListCmd()
    {
        //设置子类
        subId = 7;
        dwSize = 0;
    }
    public uint dwSize; //总数
    public friendInfo[] data;
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref dwSize);
        // Same count-then-array pattern as the friend list, except that dwSize is public here.
        data = new friendInfo[dwSize];
        ar.Transfer(data);
    }
}
/// <summary>
/// 玩家组织处理
/// </summary>
public class stUserAgreeInviteCmd : stFriendUserCmd
{
    public byte isAgree;
    public uint inviteID;

    /// <summary>
    /// 玩家同意组织
    /// </summary>
    public stUserAgreeInviteCmd()
    {
        //设置子类
        subId = 8;
        isAgree = 0;
        inviteID = 0;
    }
    public override void Serialize(Archive ar)
    {
        // isAgree goes first, then inviteID.
        ar.Transfer(ref isAgree);
        ar.Transfer(ref inviteID);
    }
}
/// <summary>
/// 请求助力，增加体力
/// </summary>
public class stUserSendActionCmd : stFriendUserCmd
{
    public uint userID;

    /// <summary>
    /// 请求助力，增加体力
    /// </summary>
    public stUserSendActionCmd()
    {
        //设置子类
        subId = 9;
        userID = 0;
    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref userID);
    }
}
/// <summary>
/// Base of the item group. It sets messageId 12 and has an empty Serialize.
/// </summary>
public class stItemUserCmd : ProtocolMessage
{
    public stItemUserCmd()
    {
        messageId = 12;
        subId = 0;
    }
    public override void Serialize(Archive ar)
    {

    }
}

/// <summary>
/// 消息：玩家物品变化
/// </summary>
public class stUserItemChangeCmd : stItemUserCmd
{
    public uint itemID;
    public uint itemNum;

    /// <summary>
    /// 消息：玩家物品变化
    /// </summary>
    public stUserItemChangeCmd()
    {
        //设置子类
        subId = 1;
        itemID = 0;
        itemNum = 0;

    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref itemID);
        ar.Transfer(ref itemNum);


    }

}

/// <summary>
/// 消息：玩家使用物品
/// </summary>
public class stUserUseItemCmd : stItemUserCmd
{
    public uint itemID;
    public uint useNum;

    /// <summary>
    /// 消息：玩家使用物品
    /// </summary>
    public stUserUseItemCmd()
    {
        //设置子类
        subId = 2;
        itemID = 0;
        useNum = 0;

    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref itemID);
        ar.Transfer(ref useNum);

    }
}

/// <summary>
/// 消息：玩家请求物品信息
/// </summary>
public class stUserRequestItemInfoCmd : stItemUserCmd
{
    /// <summary>
    /// 消息：玩家请求物品信息
    /// </summary>
    public stUserRequestItemInfoCmd()
    {
        //设置子类
        subId = 3;


    }
    public override void Serialize(Archive ar)
    {
    }
}

/// <summary>
/// 消息：返回玩家物品信息
/// </summary>
public class stUserReturnItemInfoCmd : stItemUserCmd
{
    /// <summary>
    /// 消息：返回玩家物品信息
    /// </summary>
    public stUserReturnItemInfoCmd()
    {
        //设置子类
        subId = 4;
        dwSize = 0;
    }
    public uint dwSize; //背包内的物品数目
    public Item[] data;
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref dwSize);

        // A fresh array sized from dwSize on every call, empty at 0.
        data = new Item[dwSize];
        ar.Transfer(data);
    }
}

/// <summary>
/// 消息：请求开宝箱
/// </summary>
public class stUserOpenTreasureBoxInfoCmd : stCharacUserCmd
{
    /// <summary>
    /// The class derives from stCharacUserCmd, not stItemUserCmd, so it travels under messageId 4
    /// with subId 71, the next number after the character group's 70.
    /// </summary>
    public uint rewardID;//奖励表的id
    /// <summary>
    /// 消息：请求开宝箱
    /// </summary>
    public stUserOpenTreasureBoxInfoCmd()
    {
        //设置子类
        subId = 71;
        rewardID = 0;
    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref rewardID);
    }
}


/// <summary>
/// 物品信息类
/// </summary>
public class Item : Serializable
{
    public uint itemID;							//道具ID
    public uint itemNum;							//道具数量


    public Item()
    {

    }

    /// <summary>
    /// Moves itemID, then itemNum: the same pair and order as stUserItemChangeCmd.
    /// </summary>
    public void Serialize(Archive ar)
    {
        ar.Transfer(ref itemID);
        ar.Transfer(ref itemNum);

    }

}
