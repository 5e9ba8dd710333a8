/*
 * Defines the wire messages of the card, character and chat groups. Each class fixes its subId in
 * its constructor and overrides Serialize to move its fields through an Archive, one Transfer call
 * per value. The order of those calls, not the order of the field declarations, sets the layout,
 * so any reorder or any change to an array length must match the peer. Fixed uint and byte arrays
 * are moved element by element at their full length. A few messages send a count first and size an
 * array from it. The IsSending checks in the chat message show that one Serialize serves both
 * directions.
 */
using UnityEngine;


/// <summary>
/// 消息：请求用户所有卡牌数据
/// </summary>
public class stUserRequestCardInfoCmd : stCardUserCmd
{
    /// <summary>
    /// 消息：请求用户所有卡牌数据
    /// </summary>
    public stUserRequestCardInfoCmd()
    {
        //设置子类
        subId = 1;


    }
    /// <summary>
    /// Serialize is empty, so this message adds no fields of its own.
    /// </summary>
    public override void Serialize(Archive ar)
    {

    }
}

/// <summary>
/// 消息：返回用户所有卡牌数据
/// </summary>
public class stUserReturnCardInfoCmd : stCardUserCmd
{
    /// <summary>
    /// Declared first but transferred last in Serialize, after every card and magic slot.
    /// </summary>
    public byte							battleArr;											//出战序列号						
    /// <summary>
    /// Always 400 slots, which start null. The array goes whole to the array overload of Transfer
    /// rather than through a loop.
    /// </summary>
    public Card[]	cards=new Card[400];
    /// <summary>
    /// Four parallel sets of 10 uints each. Serialize moves cardA1 through cardA4 in number order,
    /// 40 values in all, right after cards.
    /// </summary>
    public uint[]		cardA1=new uint[10];					
    public uint[]		cardA2=new uint[10];						
    public uint[]		cardA3=new uint[10];					
    public uint[]		cardA4=new uint[10];	

    /// <summary>
    /// Handed whole to Transfer after the four card sets and ahead of the eMagic sets.
    /// </summary>
    public Magic[]	magic=new Magic[400];
    /// <summary>
    /// eMagic1 to eMagic4 hold 4 uints each, 16 values in all. They are transferred in number order
    /// after magic.
    /// </summary>
    public uint[]		eMagic1=new uint[4];						//1号位魔法巨灵						
    public uint[]		eMagic2=new uint[4];						//2号位魔法巨灵						
    public uint[]		eMagic3=new uint[4];						//3号位魔法巨灵						
    public uint[]		eMagic4=new uint[4];						//4号位魔法巨灵						

    /// <summary>
    /// 消息：返回用户所有卡牌数据
    /// </summary>
    public stUserReturnCardInfoCmd()
    {
        //设置子类
        subId = 2;

    }

    /// <summary>
    /// The layout runs in this order: cards, then cardA1 to cardA4 (4 × 10 uints), then magic, then
    /// eMagic1 to eMagic4 (4 × 4 uints), then battleArr. Each loop bound is the array's own Length,
    /// so changing an array size in its declaration changes the layout as well.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(cards);//卡牌列表

        for (int i = 0; i < cardA1.Length; i++)
        {
            ar.Transfer(ref cardA1[i]);
        }
        for (int i = 0; i < cardA2.Length; i++)
        {
            ar.Transfer(ref cardA2[i]);
        }
        for (int i = 0; i < cardA3.Length; i++)
        {
            ar.Transfer(ref cardA3[i]);
        }
        for (int i = 0; i < cardA4.Length; i++)
        {
            ar.Transfer(ref cardA4[i]);
        }

        ar.Transfer(magic);//魔法物品列表

        for (int i = 0; i < eMagic1.Length; i++)
        {
            ar.Transfer(ref eMagic1[i]);
        }
        for (int i = 0; i < eMagic2.Length; i++)
        {
            ar.Transfer(ref eMagic2[i]);
        }
        for (int i = 0; i < eMagic3.Length; i++)
        {
            ar.Transfer(ref eMagic3[i]);
        }
        for (int i = 0; i < eMagic4.Length; i++)
        {
            ar.Transfer(ref eMagic4[i]);
        }


         // Moved last even though it is declared first. Keeping this call at the end keeps
         // battleArr after the 16 eMagic values, where the peer expects it.
         ar.Transfer(ref battleArr);//出战序列号
    }

}

/// <summary>
/// 消息：用户卡牌变化
/// </summary>
public class stUserCardChangeCmd : stCardUserCmd
{
    /// <summary>
    /// Transferred before card.
    /// </summary>
    public byte         changeType;     //改变类型
    public Card			card=new Card();//改变内卡牌信息


    /// <summary>
    /// 消息：用户卡牌变化
    /// </summary>
    public stUserCardChangeCmd()
    {
        //设置子类
        subId = 3;
    }

    /// <summary>
    /// changeType goes first, then the single card. The field initializer creates card, so a new
    /// message already has an instance for Transfer to fill or send.
    /// </summary>
    public override void Serialize(Archive ar)
    {        
        ar.Transfer(ref changeType);
        ar.Transfer(card);

    }
}

/// <summary>
/// 消息：玩家设置卡牌排序
/// </summary>
public class stUserSettingCardArrCmd : stCardUserCmd
{
    /// <summary>
    /// Sent first, ahead of the 10 card slots and the 4 magic slots.
    /// </summary>
    public byte             arrNnm;						//卡牌序列位置
	public uint[]           cardA= new uint[10];
	public uint[]           magic= new uint[4];	

    /// <summary>
    /// 消息：玩家设置卡牌排序
    /// </summary>
    public stUserSettingCardArrCmd()
    {
        //设置子类
        subId = 4;



    }

    /// <summary>
    /// The layout is arrNnm, then 10 cardA uints, then 4 magic uints. These are the same slot
    /// counts as one cardA set plus one eMagic set in stUserReturnCardInfoCmd.
    /// </summary>
    public override void Serialize(Archive ar)
    {

        ar.Transfer(ref arrNnm);
        for (int i = 0; i < cardA.Length; i++)
        {
            ar.Transfer(ref cardA[i]);
        }
        for (int i = 0; i < magic.Length; i++)
        {
            ar.Transfer(ref magic[i]);
        }
       
    }

}

/// <summary>
/// 消息：用户请求卡牌升级
/// </summary>
public class stUserUpdateCardLevelCmd : stCardUserCmd
{
	/// <summary>
	/// Sent ahead of all 400 material slots.
	/// </summary>
	public uint         uCardUID;                       //主卡牌														
	/// <summary>
	/// All 400 slots go on the wire however many cards are used. Slots that are never set keep
	/// their default of 0.
	/// </summary>
	public uint[]       mCardUID=new uint[400];		    //材料卡牌														
	/// <summary>
    /// 消息：用户请求卡牌升级
    /// </summary>
    public stUserUpdateCardLevelCmd()
    {
        //设置子类
        subId = 5;



    }

    /// <summary>
    /// uCardUID goes first, then the 400 mCardUID values in index order, 401 uints in all.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref uCardUID);
        for (int i = 0; i < mCardUID.Length; i++)
        {
            ar.Transfer(ref mCardUID[i]);
        }
       
    }
}


/// <summary>
/// 消息：用户请求卡牌升星
/// </summary>
public class stUserUpdateCardStarCmd : stCardUserCmd
{
	public uint         uCardUID;                       //主卡牌		

    /// <summary>
    /// 消息：用户请求卡牌升星
    /// </summary>
    public stUserUpdateCardStarCmd()
    {
        //设置子类
        subId = 6;



    }

    /// <summary>
    /// The single uCardUID is the whole payload, the same shape as stUserZhuanShengCardCmd, which
    /// differs only in subId (6 versus 7).
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref uCardUID);//卡牌升星
    }
}

/// <summary>
/// 消息：用户请求卡牌转生
/// </summary>
public class stUserZhuanShengCardCmd : stCardUserCmd
{
    public uint uCardUID;                       //主卡牌


    /// <summary>
    ///消息：用户请求卡牌转生
    /// </summary>
    public stUserZhuanShengCardCmd()
    {
        //设置子类
        subId = 7;



    }

    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref uCardUID);//卡牌转生
    }
}


/// <summary>
/// 消息：玩家设置选择出战卡牌序号
/// </summary>
public class stUserSelectBattleCardarrCmd : stCardUserCmd
{
    public byte arrNum;//选择出战的序号

    /// <summary>
    /// 消息：玩家设置选择出战卡牌序号
    /// </summary>
    public stUserSelectBattleCardarrCmd()
    {
        //设置子类
        subId = 8;



    }

    public override void Serialize(Archive ar)
    {

        // The single byte arrNum is the whole payload.
        ar.Transfer(ref arrNum);

    }

}

/// <summary>
/// 消息：用户魔法品数量变化
/// </summary>
public class stUserMagicChangeCmd : stCardUserCmd
{
    public byte changeType;     //改变类型
    public Magic magic = new Magic();//改变内魔法品信息


    /// <summary>
    /// 消息：用户魔法品数量变化
    /// </summary>
    public stUserMagicChangeCmd()
    {
        //设置子类
        subId = 9;


    }

    /// <summary>
    /// changeType goes first, then the magic object that the field initializer created.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref changeType);
        ar.Transfer(magic);

    }
}


/// <summary>
/// 消息：用户请求魔法品升级
/// </summary>
public class stUserUpdateMagicLevelCmd : stCardUserCmd
{
    public uint uMagicUID;                       //主魔法品														
    /// <summary>
    /// Follows the same 400-slot pattern as mCardUID. Every slot is transferred, and unused ones go
    /// as 0 by default.
    /// </summary>
    public uint[] mMagicUID = new uint[400];		    //材料魔法品														
    /// <summary>
    /// 消息：用户请求魔法品升级
    /// </summary>
    public stUserUpdateMagicLevelCmd()
    {
        //设置子类
        subId = 10;





    }

    /// <summary>
    /// uMagicUID goes first, then the 400 mMagicUID values, so the layout matches
    /// stUserUpdateCardLevelCmd.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref uMagicUID);
        for (int i = 0; i < mMagicUID.Length; i++)
        {
            ar.Transfer(ref mMagicUID[i]);
        }

    }
}



/// <summary>
/// 消息：用户出售卡牌
/// </summary>
public class stUserSellCardCmd : stCardUserCmd 
{
	/// <summary>
	/// Transferred first, before the count.
	/// </summary>
	public byte				type;				
	/// <summary>
	/// Sizes uID inside Serialize. This count, not uID.Length, decides how many ids are moved.
	/// </summary>
	public uint			dwSize;				//包含卡牌数量
	/// <summary>
	/// The constructor leaves this null. Serialize resizes it to dwSize before any element is
	/// touched.
	/// </summary>
	public uint[]		uID;				//备选卡牌列表


    /// <summary>
    /// 消息：用户出售卡牌
    /// </summary>
    public stUserSellCardCmd()
    {
        //设置子类
        subId = 11;



    }

    public override void Serialize(Archive ar)
    {        
        ar.Transfer(ref type);//类型
        ar.Transfer(ref dwSize);//包含卡牌数量
        // Array.Resize allocates a new array when uID is null. When growing it keeps the leading
        // elements and pads with 0; when shrinking it drops the trailing ones. Example: with uID =
        // {5, 6, 7} and dwSize 2, the message sends 2 and then 5, 6; with dwSize 4 it sends 5, 6,
        // 7, 0. A dwSize above int.MaxValue turns negative in the cast, and Array.Resize then
        // throws.
        System.Array.Resize(ref uID, (int)dwSize);
        // Loops over the resized length, so exactly dwSize ids follow the count.
        for (int i = 0; i < uID.Length; i++)
        {
            ar.Transfer(ref uID[i]);
        }

    }

}

/// <summary>
/// 消息：返回用户角色数据
/// </summary>
public class stUserReturnUserInfoCmd : stCharacUserCmd
{
    /// <summary>
    /// Created in the initializer, so Serialize always hands Transfer an object to fill or send.
    /// </summary>
    public Player			PlayerInfo = new Player();	//玩家角色信息


    /// <summary>
    /// 消息：返回用户角色数据
    /// </summary>
    public stUserReturnUserInfoCmd()
    {
        //设置子类
        subId = 1;

    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(PlayerInfo);

    }
}

/// <summary>
/// 消息：请求开始撒地图
/// </summary>
public class stUserRequestMapDataCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：请求开始撒地图
    /// </summary>
    public stUserRequestMapDataCmd()
    {
        //设置子类
        subId = 2;


    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {

    }
}

/// <summary>
/// 消息：返回地图数据
/// </summary>
public class stUserReturnMapDataCmd : stCharacUserCmd
{
    /// <summary>
    /// Fixed at 2000 slots, passed whole to Transfer. The slots start null.
    /// </summary>
    public MapData[] mapData= new MapData[2000];

    /// <summary>
    /// 消息：返回地图数据
    /// </summary>
    public stUserReturnMapDataCmd()
    {
        //设置子类
        subId = 3;


    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(mapData);

    }
}

/// <summary>
/// Element type of stUserReturnMapDataCmd.mapData. It implements Serializable directly rather than
/// deriving from a message base, so it sets no messageId or subId.
/// </summary>
public class MapData : Serializable
{
	public uint			mapID;										//副本ID
    public byte time;//完成副本的时间
    /// <summary>
    /// Serialize never touches isNew, so this flag is local state only. It keeps whatever value it
    /// holds across a transfer, which is false on a new instance.
    /// </summary>
    public bool isNew = false;//是不是刚刚攻打过的
    public MapData()
    {
      
    }
    /// <summary>
    /// Moves mapID, then time: two values per element.
    /// </summary>
    public void Serialize(Archive ar)
    {
        ar.Transfer(ref mapID);

        ar.Transfer(ref time);
    }
}

/// <summary>
/// 消息：玩家请求赌博次数
/// </summary>
public class stUserRequestBetDayCountCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求赌博次数
    /// </summary>
    public stUserRequestBetDayCountCmd()
    {
        //设置子类
        subId = 8;


    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {

    }

}

/// <summary>
/// 消息：玩家请求赌博返回次数
/// </summary>
public class stUserReturnBetDayCountCmd : stCharacUserCmd
{
    /// <summary>
    /// Moved before the 5 result bytes.
    /// </summary>
    public uint      betDayCount;    			//今日赌博次数
    /// <summary>
    /// Always 5 bytes, one Transfer each, in index order.
    /// </summary>
    public byte[]        result =new byte[5]; 		            //本次赌博结果 

    /// <summary>
    /// 消息：玩家请求赌博返回次数
    /// </summary>
    public stUserReturnBetDayCountCmd()
    {
        //设置子类
        subId = 9;


    }
    /// <summary>
    /// The layout is betDayCount, then 5 result bytes.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref betDayCount);
        for (int i = 0; i < result.Length; i++)
        {
            ar.Transfer(ref result[i]);
        }
    }
 }

/// <summary>
/// 消息：玩家请求牌玩开始赌博
/// </summary>
public class stUserRequestStartBetCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求牌玩开始赌博
    /// </summary>
    public stUserRequestStartBetCmd()
    {
        //设置子类
        subId = 4;


    }
    public override void Serialize(Archive ar)
    {

    }

}

/// <summary>
/// 消息：玩家请求牌玩返回赌博结果
/// </summary>
public class stUserReturnBetResultCmd : stCharacUserCmd
{
    /// <summary>
    /// Has the same 5-byte shape as result in stUserReturnBetDayCountCmd, but with no count in
    /// front.
    /// </summary>
    public byte[]       result=new byte[5];              //本次赌博结果 

    /// <summary>
    /// 消息：玩家请求牌玩返回赌博结果
    /// </summary>
    public stUserReturnBetResultCmd()
    {
        //设置子类
        subId = 5;


    }
     
    /// <summary>
    /// Only the 5 result bytes are moved, in index order.
    /// </summary>
    public override  void Serialize(Archive ar)
    {
        for (int i = 0; i < result.Length; i++)
        {
            ar.Transfer(ref result[i]);
        }
    }

}

/// <summary>
/// 消息：玩家发送变换赌博特点位
/// </summary>
public class stUserChangeBetResultCmd : stCharacUserCmd
{
    /// <summary>
    /// All 5 bytes are sent in index order, the same shape as stUserReturnBetResultCmd.result.
    /// </summary>
    public byte[] result = new byte[5];              //变化的特点位

    /// <summary>
    /// 消息：玩家发送变换赌博特点位
    /// </summary>
    public stUserChangeBetResultCmd()
    {
        //设置子类
        subId = 6;


    }
    /// <summary>
    /// Five Transfer calls and nothing else, so the message is exactly the 5 bytes.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        for (int i = 0; i < result.Length; i++)
        {
            ar.Transfer(ref result[i]);
        }
    }

 }
/// <summary>
/// 消息：玩家领取赌博结果
/// </summary>
public class stUserTakeBetRewardCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家领取赌博结果
    /// </summary>
    public stUserTakeBetRewardCmd()
    {
        //设置子类
        subId = 7;


    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        
    }
}

/// <summary>
/// 消息：玩家请求寻命
/// </summary>
public class stUserStartHuntCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求寻命
    /// </summary>
    public stUserStartHuntCmd()
    {
        //设置子类
        subId = 10;


    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {

    }

}

/// <summary>
/// 消息：玩家请求寻命数据
/// </summary>
public class stUserRequestHuntDataCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求寻命数据
    /// </summary>
    public stUserRequestHuntDataCmd()
    {
        //设置子类
        subId = 11;


    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        

    }

}

/// <summary>
/// 消息：玩家请求寻命数据返回
/// </summary>
public class stUserReturnHuntDataCmd : stCharacUserCmd
{

    /// <summary>
    /// Moved first, before the two arrays.
    /// </summary>
    public uint             currentHuntID;//当前剩余寻魔
    /// <summary>
    /// Three uints, transferred in index order after currentHuntID.
    /// </summary>
    public uint[] HuntingData =new uint[3];			//结束寻命的时间，今天的寻魔次数
    /// <summary>
    /// Ten uints, transferred last.
    /// </summary>
    public uint[] huntTmpPack=new uint[10];		//临时背包中的宝箱ID



    /// <summary>
    /// 消息：玩家请求寻命数据返回
    /// </summary>
    public stUserReturnHuntDataCmd()
    {
        //设置子类
        subId = 12;


    }
    /// <summary>
    /// The layout is currentHuntID, then 3 HuntingData values, then 10 huntTmpPack values: 14 uints
    /// in all.
    /// </summary>
    public override void Serialize(Archive ar)
    {

        ar.Transfer(ref currentHuntID);//当前剩余寻魔
        for (int i = 0; i < HuntingData.Length; i++)
        {
            ar.Transfer(ref HuntingData[i]);
        }
        for (int i = 0; i < huntTmpPack.Length; i++)
        {
            ar.Transfer(ref huntTmpPack[i]);
        }
        

    }
}

/// <summary>
/// 消息：玩家请求领取寻命奖励
/// </summary>
public class stUserRequestGetHuntRewardCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求领取寻命奖励
    /// </summary>
    public stUserRequestGetHuntRewardCmd()
    {
        //设置子类
        subId = 13;


    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {


    }

}

/// <summary>
/// 消息：玩家请求抽卡
/// </summary>
public class stUserDrawOutCmd : stCharacUserCmd
{
    public uint drawID;
    /// <summary>
    /// 消息：玩家请求抽卡
    /// </summary>
    public stUserDrawOutCmd()
    {
        //设置子类
        subId = 14;


    }
    /// <summary>
    /// drawID is the only payload.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref drawID);

    }

}


/// <summary>
/// 消息：返回抽卡结果
/// </summary>
public class stUserReturnDrawResultCmd : stCharacUserCmd
{
    public uint cardID;
    /// <summary>
    /// 消息：返回抽卡结果
    /// </summary>
    public stUserReturnDrawResultCmd()
    {
        //设置子类
        subId = 15;


    }
    public override void Serialize(Archive ar)
    {
        // cardID is the only payload.
        ar.Transfer(ref cardID);


    }
}

/// <summary>
/// 消息：玩家请求抽卡数据
/// </summary>
public class stUserRequestDrawDataCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求抽卡数据
    /// </summary>
    public stUserRequestDrawDataCmd()
    {
        //设置子类
        subId = 16;


    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {

    }

}
/// <summary>
/// 消息：返回抽卡数据
/// </summary>
public class stUserReturnDrawDataCmd : stCharacUserCmd
{
    public uint freeDrawC;
    public uint endTiemCD;
    public uint endTimeCD1;
    public uint endTimeCD2;
    /// <summary>
    /// 消息：返回抽卡数据
    /// </summary>
    public stUserReturnDrawDataCmd()
    {
        //设置子类
        subId = 17;


    }
    /// <summary>
    /// Four uints are moved in declaration order: freeDrawC, endTiemCD, endTimeCD1, endTimeCD2.
    /// </summary>
    public override void Serialize(Archive ar)
    {

        ar.Transfer(ref freeDrawC);
        ar.Transfer(ref endTiemCD);
        ar.Transfer(ref endTimeCD1);
        ar.Transfer(ref endTimeCD2);

        
    }
}
/// <summary>
/// 购买将魂消息
/// </summary>
public class stUserBuyJiangHunCmd : stCharacUserCmd
{
    /// <summary>
    /// Transferred before count.
    /// </summary>
    public byte isRmb;
    public uint count;
    /// <summary>
    /// 购买将魂消息
    /// </summary>
    public stUserBuyJiangHunCmd()
    {
        //设置子类
        subId = 19;



    }

    /// <summary>
    /// The layout is isRmb as one byte, then count as a uint.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref isRmb);
        ar.Transfer(ref count);
    }

}

/// <summary>
/// 将魂奖励消息
/// </summary>
public class stUserRequstJiangHunInfoCmd : stCharacUserCmd
{
    /// <summary>
    /// 将魂奖励消息
    /// </summary>
    public stUserRequstJiangHunInfoCmd()
    {
        //设置子类
        subId = 20;


    }


    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        
    }

}
/// <summary>
/// 将魂奖励阐述消息
/// </summary>
public class stUserReturnJiangHunInfoCmd : stCharacUserCmd
{
    
    public uint jiangHunValue;
    public uint hunYuID;
    
    /// <summary>
    /// 将魂奖励阐述消息
    /// </summary>
    public stUserReturnJiangHunInfoCmd()
    {
        //设置子类
        subId = 21;

    }


   
    /// <summary>
    /// The layout is jiangHunValue, then hunYuID.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref jiangHunValue);
        ar.Transfer(ref hunYuID);
    }
}
/// <summary>
/// 获得魂玉消息
/// </summary>
public class stUserGetHunYuCmd : stCharacUserCmd
{
    public uint hunYuID;

    /// <summary>
    /// 获得魂玉消息
    /// </summary>
    public stUserGetHunYuCmd()
    {
        //设置子类
        subId = 22;


    }
    public override void Serialize(Archive ar)
    {
        // hunYuID is the only payload.
        ar.Transfer(ref hunYuID);//魂玉的ID
    }
}
/// <summary>
/// 升级魂玉增益消息
/// </summary>
public class stUserUpgradeHunYuCmd : stCharacUserCmd
{
    /// <summary>
    /// 升级魂玉增益消息
    /// </summary>
    public stUserUpgradeHunYuCmd()
    {
        //设置子类
        subId = 23;

    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {

    }
}
/// <summary>
/// 重置魂玉增益消息
/// </summary>
public class stUserResetHunYuCmd : stCharacUserCmd
{
    /// <summary>
    /// 重置魂玉增益消息
    /// </summary>
    public stUserResetHunYuCmd()
    {
        //设置子类
        subId = 24;

    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {

    }
}

/// <summary>
/// 魔剑酒馆奖励列表
/// </summary>
public class stUserRequestRewardBoxCmd : stCharacUserCmd
{
    /// <summary>
    /// 魔剑酒馆奖励列表
    /// </summary>
    public stUserRequestRewardBoxCmd()
    {
        //设置子类
        subId = 30;


    }

    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        
    }
}
/// <summary>
/// 返回魔剑酒馆奖励列表
/// </summary>
public class stUserReturnRewardBoxCmd : stCharacUserCmd
{
  
    /// <summary>
    /// Read first; Serialize sizes data from it.
    /// </summary>
    public uint			  dwSize;								//数量
    /// <summary>
    /// Stays null until Serialize allocates it for a nonzero dwSize.
    /// </summary>
    public BoxData[]       data;

    /// <summary>
    /// 返回魔剑酒馆奖励列表
    /// </summary>
    public stUserReturnRewardBoxCmd()
    {
        //设置子类
        subId = 31;

    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref dwSize);
        // With dwSize 0, no array is built and nothing more is moved, so data keeps its previous
        // value, which is null on a new message. Example: dwSize 3 gives a 3-slot BoxData array,
        // filled by the next Transfer.
        if (dwSize > 0)
        {
            // A new array is made for every nonzero count and replaces any earlier one. Its slots
            // start null.
            data = new BoxData[dwSize];
            ar.Transfer(data);
        }

   
    }
}



/// <summary>
/// 魔剑酒馆奖励列表信息
/// </summary>
public class BoxData : Serializable
{
    public uint				id;									//奖励盒子序号
    public uint rewardID;								//奖励物品
    public string			describe;											//描述
    public uint				time;											//时间                                               


    public BoxData()
    {

    }
    /// <summary>
    /// Moves id, rewardID, describe and time in that order.
    /// </summary>
    public void Serialize(Archive ar)
    {
        ar.Transfer(ref id);
        ar.Transfer(ref rewardID);
        // The 100 passed with describe is part of the agreed layout. Because describe sits between
        // the uints, changing that length moves where time falls.
        ar.Transfer(ref describe, 100);
        ar.Transfer(ref time);
    }
}

/// <summary>
/// 消息：领取魔剑酒馆奖励
/// </summary>
public class stUserTakeBoxRewardCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：领取魔剑酒馆奖励
    /// </summary>
    public stUserTakeBoxRewardCmd()
    {
        //设置子类
        subId = 32;


    }

    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}


/// <summary>
/// 消息：玩家请求购买物品
/// </summary>
public class stUserBuyItemCmd : stCharacUserCmd
{
    /// <summary>
    /// A string moved with a length of 32, not a uint like the itemID of stUserExchangeItemCmd.
    /// </summary>
    public string itemId;
    /// <summary>
    /// 消息：玩家请求购买物品
    /// </summary>
    public stUserBuyItemCmd()
    {
        //设置子类
        subId = 18;


    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref itemId, 32);
    }

}
/// <summary>
/// 消息：玩家请求兑换物品
/// </summary>
public class stUserExchangeItemCmd : stCharacUserCmd
{
    public uint itemID;
    /// <summary>
    /// 消息：玩家请求兑换物品
    /// </summary>
    public stUserExchangeItemCmd()
    {
        //设置子类
        subId = 33;
    }
    public override void Serialize(Archive ar)
    {
        // itemID is the only payload.
        ar.Transfer(ref itemID);
    }
}

/// <summary>
/// 消息：玩家请求兑换返回物品
/// </summary>
public class stUserReturnExchangeItemCmd : stCharacUserCmd
{
    /// <summary>
    /// Declared first but transferred after the 20 rewardID values.
    /// </summary>
    public byte type;
    /// <summary>
    /// Always 20 uints, sent before type.
    /// </summary>
    public uint[] rewardID =new uint[20];
    /// <summary>
    /// 消息：玩家请求兑换返回物品
    /// </summary>
    public stUserReturnExchangeItemCmd()
    {
        //设置子类
        subId = 43;
    }
    /// <summary>
    /// The layout is 20 rewardID values, then the type byte.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        for (int i = 0; i < rewardID.Length; i++)
        {
            ar.Transfer(ref rewardID[i]);
        }
        ar.Transfer(ref type);
    }
}
/// <summary>
/// 消息：玩家请求祭坛信息
/// </summary>
public class stUserRequestAltarInfoCmd : stCharacUserCmd
{

    /// <summary>
    /// 消息：玩家请求祭坛信息
    /// </summary>
    public stUserRequestAltarInfoCmd()
    {
        //设置子类
        subId = 34;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：玩家返回祭坛信息
/// </summary>
public class stUserReturnAltarInfoCmd : stCharacUserCmd
{
    /// <summary>
    /// Eight uints in index order make up the whole payload.
    /// </summary>
    public uint[] altarID = new uint[8];
    /// <summary>
    /// 消息：玩家返回祭坛信息
    /// </summary>
    public stUserReturnAltarInfoCmd()
    {
        //设置子类
        subId = 35;
    }
    public override void Serialize(Archive ar)
    {
        for (int i = 0; i < altarID.Length; i++)
        {
            ar.Transfer(ref altarID[i]);
        }
    }
}
/// <summary>
/// 消息：玩家更新祭坛信息
/// </summary>
public class stUserUpdataAltarCmd : stCharacUserCmd
{
    public uint altarID;

    /// <summary>
    /// 消息：玩家更新祭坛信息
    /// </summary>
    public stUserUpdataAltarCmd()
    {
        //设置子类
        subId = 36;
    }
    public override void Serialize(Archive ar)
    {
        // altarID is the only payload.
        ar.Transfer(ref altarID);
    }
}
/// <summary>
/// 消息：玩家通知新手引导
/// </summary>
public class stUserNtfTyroIdCmd : stCharacUserCmd
{
    /// <summary>
    /// Same single-uint shape as stUserFinishTyroIdCmd. Only subId 37 versus 38 tells the two
    /// apart.
    /// </summary>
    public uint tyroID;
    /// <summary>
    /// 消息：玩家通知新手引导
    /// </summary>
    public stUserNtfTyroIdCmd()
    {
        //设置子类
        subId = 37;
    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref tyroID);
    }



}
/// <summary>
/// 消息：玩家通知完成新手任务
/// </summary>
public class stUserFinishTyroIdCmd : stCharacUserCmd
{
    public uint tyroID;
    /// <summary>
    /// 消息：玩家通知完成新手任务
    /// </summary>
    public stUserFinishTyroIdCmd()
    {
        //设置子类
        subId = 38;
    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref tyroID);
    }

}
/// <summary>
/// 消息：玩家请求图鉴列表
/// </summary>
public class stUserRequestTuJianCmd :stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求图鉴列表
    /// </summary>
    public stUserRequestTuJianCmd()
    {
        //设置子类
        subId = 39;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        
    }

}
/// <summary>
/// 消息：玩家通知返回图鉴列表
/// </summary>
public class stUserReturnTuJianCmd : stCharacUserCmd
{
    /// <summary>
    /// cards and magics are plain uint arrays here, 400 each, unlike the Card and Magic objects in
    /// stUserReturnCardInfoCmd.
    /// </summary>
    public uint[] cards=new uint[400];
    public uint[] magics=new uint[400];
    /// <summary>
    /// 消息：玩家通知返回图鉴列表
    /// </summary>
    public stUserReturnTuJianCmd()
    {
        //设置子类
        subId = 40;
    }
    /// <summary>
    /// All 400 cards values go first, then all 400 magics values: 800 uints.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        for (int i = 0; i < cards.Length; i++)
        {
            ar.Transfer(ref cards[i]);
        }
        for (int i = 0; i < magics.Length; i++)
        {
            ar.Transfer(ref magics[i]);
        }
    }
}
/// <summary>
/// 消息：玩家请求切换巨灵
/// </summary>
public class stUserRequestHuntChangeCmd : stCharacUserCmd
{
    public uint magicID;
    /// <summary>
    /// 消息：玩家请求切换巨灵
    /// </summary>
    public stUserRequestHuntChangeCmd()
    {
        //设置子类
        subId = 41;
    }
    public override void Serialize(Archive ar)
    {
        // magicID is the only payload.
        ar.Transfer(ref magicID);
    }
}
/// <summary>
/// 消息：玩家请求返回新手提示语
/// </summary>
public class stUserRequestReturnAddTyroCmd  : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求返回新手提示语
    /// </summary>
    public stUserRequestReturnAddTyroCmd()
    {
        //设置子类
        subId = 42;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：玩家请求击鼓
/// </summary>
public class stUserGetDrumCmd : stCharacUserCmd
{
    /// <summary>
    /// This message uses subId 25, while its neighbours use 42 and 26. subIds follow no declaration
    /// order, so check every class in the group before choosing a new one.
    /// </summary>
    public uint drumID;
    /// <summary>
    /// 消息：玩家请求击鼓
    /// </summary>
    public stUserGetDrumCmd()
    {
        //设置子类
        subId = 25;
    }
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref drumID);
    }

}
/// <summary>
/// 消息：玩家请求击鼓状态
/// </summary>
public class stUserRequestDrumInfoCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求击鼓状态
    /// </summary>
    public stUserRequestDrumInfoCmd()
    {
        //设置子类
        subId = 26;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {

    }
}
/// <summary>
/// 消息：玩家返回击鼓状态
/// </summary>
public class stUserReturnDrumInfoCmd : stCharacUserCmd
{
    public uint drumID;
    public uint drumEndTime;
    /// <summary>
    /// 消息：玩家返回击鼓状态
    /// </summary>
    public stUserReturnDrumInfoCmd()
    {
        //设置子类
        subId = 27;
    }
    /// <summary>
    /// The layout is drumID, then drumEndTime.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref drumID);
        ar.Transfer(ref drumEndTime);
    }
}
/// <summary>
/// 消息：玩家设置头像
/// </summary>
public class stUserSetHeadCmd : stCharacUserCmd
{
    public uint head;

    /// <summary>
    /// 消息：玩家设置头像
    /// </summary>
    public stUserSetHeadCmd()
    {
        //设置子类
        subId = 44;
    }
    public override void Serialize(Archive ar)
    {
        // head is the only payload.
        ar.Transfer(ref head);
    }
}
/// <summary>
/// 消息：玩家添加行动力
/// </summary>
public class stUserAddActionCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家添加行动力
    /// </summary>
    public stUserAddActionCmd()
    {
        //设置子类
        subId = 45;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：玩家兑换卡牌礼包
/// </summary>
public class stUserAddCardPackCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求追加创建创角卡牌包
    /// </summary>
    public stUserAddCardPackCmd()
    {
        //设置子类
        subId = 46;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}

/// <summary>
/// 消息：玩家请求充值双倍信息
/// </summary>
public class stUserRequestPayDoubleInfoCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求充值双倍信息
    /// </summary>
    public stUserRequestPayDoubleInfoCmd()
    {
        //设置子类
        subId = 47;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：玩家返回充值双倍信息
/// </summary>
public class stUserReturnPayDoubleInfoCmd : stCharacUserCmd
{
    public byte isDoubled;

    /// <summary>
    /// 消息：玩家返回充值双倍信息
    /// </summary>
    public stUserReturnPayDoubleInfoCmd()
    {
        //设置子类
        subId = 48;
    }
    /// <summary>
    /// The single byte isDoubled is the whole payload.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref isDoubled);
    }
}
/// <summary>
/// 消息：玩家请求登陆界面数据
/// </summary>
public class stUserRequestLoginInfoCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求登陆界面数据
    /// </summary>
    public stUserRequestLoginInfoCmd()
    {
        //设置子类
        subId = 49;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：玩家返回登陆界面数据
/// </summary>
public class stUserReturnLoginInfoCmd : stCharacUserCmd
{
    /// <summary>
    /// Always 31 bytes, one Transfer each.
    /// </summary>
    public byte[] login=new byte[31];
    public byte isLoginTake;
    /// <summary>
    /// Nine uints, moved after isLoginTake.
    /// </summary>
    public uint[] todayLoginReward=new uint[9];
    public uint monNeedDays;
    public uint monLoginRewardID;

    /// <summary>
    /// 消息：玩家返回登陆界面数据
    /// </summary>
    public stUserReturnLoginInfoCmd()
    {
        //设置子类
        subId = 50;
    }
    /// <summary>
    /// The layout is 31 login bytes, then isLoginTake, then 9 todayLoginReward values, then
    /// monNeedDays, then monLoginRewardID.
    /// </summary>
    public override void Serialize(Archive ar)
    {

        for (int i = 0; i < login.Length; i++)
        {
            ar.Transfer(ref login[i]);
        }
        ar.Transfer(ref isLoginTake);
        for (int i = 0; i < todayLoginReward.Length; i++)
        {
            ar.Transfer(ref todayLoginReward[i]);
        }
        ar.Transfer(ref monNeedDays);
        ar.Transfer(ref monLoginRewardID);
    }
}
/// <summary>
/// 消息：玩家领取今日奖励
/// </summary>
public class stUserTakeLoginRewardCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家领取今日奖励
    /// </summary>
    public stUserTakeLoginRewardCmd()
    {
        //设置子类
        subId = 51;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：玩家返回领取结果
/// </summary>
public class stUserReturnLoginRewardCmd : stCharacUserCmd
{
    public uint rewardID;
    /// <summary>
    /// 消息：玩家返回领取结果
    /// </summary>
    public stUserReturnLoginRewardCmd()
    {
        //设置子类
        subId = 52;
    }
    public override void Serialize(Archive ar)
    {
        // rewardID is the only payload.
        ar.Transfer(ref rewardID);
    }
}
/// <summary>
/// 消息：玩家请求设置界面提示开关
/// </summary>
public class stUserRequestSetDialogBoxShowCmd : stCharacUserCmd
{
    public byte value;
    public byte getenumDialopType;
    /// <summary>
    /// 消息：玩家请求设置界面提示开关
    /// </summary>
    public stUserRequestSetDialogBoxShowCmd()
    {
        //设置子类
        subId = 53;
    }
    /// <summary>
    /// value goes before getenumDialopType, one byte each.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref value);
        ar.Transfer(ref getenumDialopType);
    }
}
/// <summary>
/// 消息：玩家返回提示开关列表
/// </summary>
public class stUserSetDialogBoxRemindCmd : stCharacUserCmd
{
    /// <summary>
    /// Always 10 bytes, moved in index order.
    /// </summary>
    public byte[] dialog=new byte[10];


    /// <summary>
    /// 消息：玩家返回提示开关列表
    /// </summary>
    public stUserSetDialogBoxRemindCmd()
    {
        //设置子类
        subId = 54;
    }
    public override void Serialize(Archive ar)
    {
        for (int i = 0; i < dialog.Length; i++)
        {
            ar.Transfer(ref dialog[i]);
        }
    }
}
/// <summary>
/// 消息：玩家请求鼓励界面
/// </summary>
public class stUserRequestEncourageInfoCmd  :stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求鼓励界面
    /// </summary>
    public stUserRequestEncourageInfoCmd()
    {
        //设置子类
        subId = 55;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {

    }
}
/// <summary>
/// 消息：玩家返回鼓励界面数据
/// </summary>
public class stUserReturnEncourageInfoCmd :stCharacUserCmd
{
    public uint onlineTotalTime;
    public uint[] onlineRewardTime=new uint[5];
    public uint[] levelReward=new uint[10];
    /// <summary>
    /// Same 31-byte shape as login in stUserReturnLoginInfoCmd.
    /// </summary>
    public byte[] login=new byte[31];
    public uint[] monLoginReward=new uint[31];
    public uint[] livenessInfo=new uint[6];
    public uint[] livenessTake=new uint[10];
    public uint monLivenessTotal;
    public byte monLivenessTake;
    public uint isTakeMonLoginReward;
    /// <summary>
    /// 消息：玩家返回鼓励界面数据
    /// </summary>
    public stUserReturnEncourageInfoCmd()
    {
        //设置子类
        subId = 56;
    }
    /// <summary>
    /// The layout is onlineTotalTime, then onlineRewardTime (5), levelReward (10), login (31
    /// bytes), monLoginReward (31), livenessInfo (6) and livenessTake (10). After these 93 array
    /// values come monLivenessTotal, monLivenessTake as a byte, and isTakeMonLoginReward.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref onlineTotalTime);
        for (int i = 0; i < onlineRewardTime.Length; i++)
        {
            ar.Transfer(ref onlineRewardTime[i]);
        }

        for (int i = 0; i < levelReward.Length; i++)
        {
            ar.Transfer(ref levelReward[i]);
        }
        for (int i = 0; i < login.Length; i++)
        {
            ar.Transfer(ref login[i]);
        }
        for (int i = 0; i < monLoginReward.Length; i++)
        {
            ar.Transfer(ref monLoginReward[i]);
        }
        for (int i = 0; i < livenessInfo.Length; i++)
        {
            ar.Transfer(ref livenessInfo[i]);
        }
        for (int i = 0; i < livenessTake.Length; i++)
        {
            ar.Transfer(ref livenessTake[i]);
        }
        ar.Transfer(ref monLivenessTotal);
        ar.Transfer(ref monLivenessTake);
        ar.Transfer(ref isTakeMonLoginReward);
    }
}
/// <summary>
/// 消息：玩家领取鼓励奖励领取
/// </summary>
public class stUserTakeEncourageRewardCmd : stCharacUserCmd
{
    public uint enID;
    /// <summary>
    /// 消息：玩家领取鼓励奖励领取
    /// </summary>
    public stUserTakeEncourageRewardCmd()
    {
        //设置子类
        subId = 57;
    }
    public override void Serialize(Archive ar)
    {
        // enID is the only payload.
        ar.Transfer(ref enID);
    }
}
/// <summary>
/// 消息：玩家请求服务器返回充值
/// </summary>
public class stUserGetGiftIDCmd : stCharacUserCmd
{
    public uint giftID;
    /// <summary>
    /// 消息：玩家请求服务器返回充值
    /// </summary>
    public stUserGetGiftIDCmd()
    {
        //设置子类
        subId = 58;
    }
    public override void Serialize(Archive ar)
    {
        // giftID is the only payload.
        ar.Transfer(ref giftID);
    }
}
/// <summary>
/// 消息：玩家购买月卡
/// </summary>
public class stUserBuyMonCardCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家购买月卡
    /// </summary>
    public stUserBuyMonCardCmd()
    {
        //设置子类
        subId = 59;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：玩家请求月卡信息
/// </summary>
public class stUserRequestMonCardInfoCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求月卡信息
    /// </summary>
    public stUserRequestMonCardInfoCmd()
    {
        //设置子类
        subId = 60;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：玩家返回月卡信息
/// </summary>
public class stUserReturnMonCardInfoCmd : stCharacUserCmd
{
    public uint endTime;
    public byte isTakeToday;

    /// <summary>
    /// 消息：玩家返回月卡信息
    /// </summary>
    public stUserReturnMonCardInfoCmd()
    {
        //设置子类
        subId = 61;
    }
    /// <summary>
    /// The layout is endTime as a uint, then isTakeToday as a byte.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref endTime);
        ar.Transfer(ref isTakeToday);
    }
}
/// <summary>
/// 消息：玩家领取月卡奖励
/// </summary>
public class stUserTakeMonCardRewardCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家领取月卡奖励
    /// </summary>
    public stUserTakeMonCardRewardCmd()
    {
        //设置子类
        subId = 62;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：玩家兑换礼包
/// </summary>
public class stUserExChangeGiftCodeCmd : stCharacUserCmd
{
    public string code;
    /// <summary>
    /// 消息：玩家兑换礼包
    /// </summary>
    public stUserExChangeGiftCodeCmd()
    {
        //设置子类
        subId = 63;
    }
    public override void Serialize(Archive ar)
    {
        // code moves with a length of 32, as itemId does in stUserBuyItemCmd.
        ar.Transfer(ref code, 32);
    }
}
/// <summary>
/// 消息：玩家兑换魂币
/// </summary>
public class stUserExchangeGoldCmd : stCharacUserCmd
{
    public uint diamond;

    /// <summary>
    /// 消息：玩家兑换魂币
    /// </summary>
    public stUserExchangeGoldCmd()
    {
        //设置子类
        subId = 64;
    }
    public override void Serialize(Archive ar)
    {
        // diamond is the only payload.
        ar.Transfer(ref diamond);
    }
}
/// <summary>
/// 消息：玩家请求热卖周数据
/// </summary>
public class stUserRequestHotInfoCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求热卖周数据
    /// </summary>
    public stUserRequestHotInfoCmd()
    {
        //设置子类
        subId = 65;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：玩家返回热卖周数据
/// </summary>
public class stUserReturnHotInfoCmd : stCharacUserCmd
{
    /// <summary>
    /// Declared first but transferred after exGoldCount.
    /// </summary>
    public byte[] takeAction=new byte[2];
    public uint exGoldCount;
    public uint totalConsume;
    public uint[] takeTotalConsume=new uint[20];
    /// <summary>
    /// 消息：玩家返回热卖周数据
    /// </summary>
    public stUserReturnHotInfoCmd()
    {
        //设置子类
        subId = 66;
    }
    /// <summary>
    /// The layout is exGoldCount, then 2 takeAction bytes, then totalConsume, then 20
    /// takeTotalConsume values. The declaration order differs, so go by this method.
    /// </summary>
    public override void Serialize(Archive ar)
    {
        ar.Transfer(ref exGoldCount);
        for (int i = 0; i < takeAction.Length; i++)
        {
            ar.Transfer(ref takeAction[i]);
        }
        ar.Transfer(ref totalConsume);
        for (int i = 0; i < takeTotalConsume.Length; i++)
        {
            ar.Transfer(ref takeTotalConsume[i]);
        }
    }
}
/// <summary>
/// 消息：玩家领取热卖周行动力
/// </summary>
public class stUserTakeActionCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家领取热卖周行动力
    /// </summary>
    public stUserTakeActionCmd()
    {
        //设置子类
        subId = 67;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：玩家领取热卖周消费奖励
/// </summary>
public class stUserTakeTotalChongzhiCmd : stCharacUserCmd
{
    public uint id;

    /// <summary>
    /// 消息：玩家领取热卖周消费奖励
    /// </summary>
    public stUserTakeTotalChongzhiCmd()
    {
        //设置子类
        subId = 68;
    }
    public override void Serialize(Archive ar)
    {
        // id is the only payload.
        ar.Transfer(ref id);
    }
}
/// <summary>
/// 消息：玩家请求世界聊天频率
/// </summary>
public class stUserRequestWorldChatCountCmd : stCharacUserCmd
{
    /// <summary>
    /// 消息：玩家请求世界聊天频率
    /// </summary>
    public stUserRequestWorldChatCountCmd()
    {
        //设置子类
        subId = 69;
    }
    /// <summary>
    /// Serialize moves no fields.
    /// </summary>
    public override void Serialize(Archive ar)
    {
    }
}
/// <summary>
/// 消息：玩家返回世界聊天频率
/// </summary>
public class stUserReturnWorldChatCountCmd : stCharacUserCmd
{
    public uint count;
    /// <summary>
    /// 消息：玩家返回世界聊天频率
    /// </summary>
    public stUserReturnWorldChatCountCmd()
    {
        //设置子类
        subId = 70;
    }
    public override void Serialize(Archive ar)
    {
        // count is the only payload.
        ar.Transfer(ref count);
    }
}
/// <summary>
/// 聊天消息
/// </summary>
public class stChatUserCmd : ProtocolMessage
{
    /// <summary>
    /// Base of the chat group. It sets messageId 5 and clears subId to 0; each subclass constructor
    /// runs after it and overwrites subId.
    /// </summary>
    public stChatUserCmd()
    {
        messageId = 5;
        subId = 0;
    }
}

/// <summary>
/// 消息：聊天信息
/// </summary>
public class stUserChatCmd : stChatUserCmd
{
    public byte chatType;
    public byte sysInfoType;
    public uint chatTime;
    public string name;
    public uint head;
    public string toName;
    public string content;
    /// <summary>
    /// 消息：聊天信息
    /// </summary>
    public stUserChatCmd()
    {
        //设置子类
        subId = 1;
    }

    /// <summary>
    /// Three fixed values come first, then the strings name (33) and toName (33), with head between
    /// them, and finally content (256).
    /// </summary>
    public override void Serialize(Archive ar)
    {
        //基础信息
        ar.Transfer(ref chatType);
        ar.Transfer(ref sysInfoType);
        ar.Transfer(ref chatTime);

        // Only when sending, an int of 1 is written ahead of name. No such int is read in the
        // other direction, so the two layouts differ by one int before each of the three strings.
        if (ar.IsSending())
        {
            int len = 1;
            ar.Transfer(ref len);
        }
        //发送人昵称
        ar.Transfer(ref name, 33);

        ar.Transfer(ref head);



        // The same sending-only int of 1, this time ahead of toName.
        if (ar.IsSending())
        {
            int len = 1;
            ar.Transfer(ref len);
        }
        //发送目的地
        ar.Transfer(ref toName, 33);



        // The third and last sending-only int, ahead of content. Removing any of these three
        // changes only the outgoing layout.
        if (ar.IsSending())
        {
            int len = 1;
            ar.Transfer(ref len);
        }
        //发送的内容
        ar.Transfer(ref content, 256);
    }
}
