/// <summary>
/// 战斗法术时的结构 BattleMagic: Serializable
/// </summary>
public class BattleMagic : Serializable
{
	public uint magicID;		//法术ID
	public byte touchTime;		//触发时机=1回合起始，2回合结束
	/// <summary>
	/// Both rates are parts per ten thousand held in a byte, so they cannot go above 255.
	/// </summary>
	public byte touchValue;		//触发几率=万分比
	public byte touchValue2;	//增加幅度=万分比
	public uint magicSkillID;	//法术技能ID
	public byte useCount;		//剩余使用次数
	public uint style;			//样式
	
	/// <summary>
	/// The field order is the wire layout and has to match the other side of the archive exactly.
	/// </summary>
	public void Serialize(Archive ar)
	{
		ar.Transfer(ref magicID);
		ar.Transfer(ref touchTime);
		ar.Transfer(ref touchValue);	
		ar.Transfer(ref touchValue2);
		ar.Transfer(ref magicSkillID);
		ar.Transfer(ref useCount);
		ar.Transfer(ref style);
	}
};
