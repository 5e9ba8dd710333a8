/// <summary>
/// 玩家角色信息: Serializable. The player's character as the server reports it.
/// </summary>
public class Player : Serializable
{
	public string name;
	public uint head;				//头像
	public short level;
	public uint exp;
	public uint gold;
	public uint diamond;
	public uint action;				//行动力
	public uint actionRestoreTime;	//行动力恢复时间
	public uint honor;
	public uint credit;
	public uint cost;				//统帅
	public uint cardCurPack;		//卡牌背包已用
	public uint magicCurPack;		//法术背包已用
	public uint cardmagicAddPack;	//背包扩充

	/// <summary>
	/// The field order is the wire layout, chosen by this project (the game server's stand-in uses
	/// this class too): name string max 32, head u32, level i16, exp u32, gold u32, diamond u32,
	/// action u32, actionRestoreTime u32, honor u32, credit u32, cost u32, cardCurPack u32,
	/// magicCurPack u32, cardmagicAddPack u32. Received, the name is i32 length + 32 bytes, so 86
	/// bytes in all.
	/// </summary>
	public void Serialize(Archive ar)
	{
		ar.Transfer(ref name, 32);
		ar.Transfer(ref head);
		ar.Transfer(ref level);
		ar.Transfer(ref exp);
		ar.Transfer(ref gold);
		ar.Transfer(ref diamond);
		ar.Transfer(ref action);
		ar.Transfer(ref actionRestoreTime);
		ar.Transfer(ref honor);
		ar.Transfer(ref credit);
		ar.Transfer(ref cost);
		ar.Transfer(ref cardCurPack);
		ar.Transfer(ref magicCurPack);
		ar.Transfer(ref cardmagicAddPack);
	}
};
