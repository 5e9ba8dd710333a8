/// <summary>
/// 我的卡牌: Serializable. One card of the player's collection, or one card slot of a battle.
/// </summary>
public class Card : Serializable
{
	public uint uID;
	public uint cardID;
	public short level;
	public byte star;
	public uint exp;
	public uint hp;
	public uint att;
	public uint cost;		//统帅
	public byte camp;		//阵营
	public uint waitTurn;	//等待回合
	/// <summary>
	/// Always four skill ids; callers fill skill[0..3] of a new Card, so the array comes with it.
	/// </summary>
	public uint[] skill = new uint[4];
	public uint createTime;

	/// <summary>
	/// The field order is the wire layout, chosen by this project (the game server's stand-in uses
	/// this class too): uID u32, cardID u32, level i16, star u8, exp u32, hp u32, att u32, cost u32,
	/// camp u8, waitTurn u32, skill u32[4], createTime u32 = 52 bytes, no strings.
	/// </summary>
	public void Serialize(Archive ar)
	{
		ar.Transfer(ref uID);
		ar.Transfer(ref cardID);
		ar.Transfer(ref level);
		ar.Transfer(ref star);
		ar.Transfer(ref exp);
		ar.Transfer(ref hp);
		ar.Transfer(ref att);
		ar.Transfer(ref cost);
		ar.Transfer(ref camp);
		ar.Transfer(ref waitTurn);
		for (int i = 0; i < skill.Length; i++)
		{
			ar.Transfer(ref skill[i]);
		}
		ar.Transfer(ref createTime);
	}
};
