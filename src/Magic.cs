/// <summary>
/// 我的法术: Serializable
/// </summary>
public class Magic : Serializable
{
	/// <summary>
	/// Holds one owned magic and serializes its fields through Archive.Transfer in a fixed order,
	/// which reading and writing must share.
	/// </summary>
	public uint uID;
	public uint magicID;
	public short level;
	public byte star;
	public uint exp;
	public uint createTime;

	public void Serialize(Archive ar)
	{
		ar.Transfer(ref uID);
		ar.Transfer(ref magicID);
		ar.Transfer(ref level);
		ar.Transfer(ref star);
		ar.Transfer(ref exp);
		ar.Transfer(ref createTime);
	}
};
