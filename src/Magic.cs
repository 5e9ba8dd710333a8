/// <summary>
/// 我的法术: Serializable
/// </summary>
public class Magic : Serializable
{
	public uint uID;
	public uint magicID;
	public short level;
	public byte star;
	public uint exp;
	public uint createTime;

	/// <summary>
	/// The field order is the wire layout; adding, removing or reordering fields breaks reading.
	/// </summary>
	public void Serialize(Archive ar)
	{
		ar.DoSomething(ref uID);
		ar.DoSomething(ref magicID);
		ar.DoSomething(ref level);
		ar.DoSomething(ref star);
		ar.DoSomething(ref exp);
		ar.DoSomething(ref createTime);
	}
};
