/// <summary>
/// 任务信息: Serializable. One task of the task list and its state.
/// </summary>
public class TaskInfo : Serializable
{
	public uint taskID;
	public byte tasktype;		//任务类型 TaskType
	public byte taskstate;		//1进行中 2完成
	public uint rewardid;
	public byte rewardtype;

	/// <summary>
	/// The field order is the wire layout, chosen by this project (the game server's stand-in uses
	/// this class too): taskID u32, tasktype u8, taskstate u8, rewardid u32, rewardtype u8 = 11 bytes.
	/// </summary>
	public void Serialize(Archive ar)
	{
		ar.Transfer(ref taskID);
		ar.Transfer(ref tasktype);
		ar.Transfer(ref taskstate);
		ar.Transfer(ref rewardid);
		ar.Transfer(ref rewardtype);
	}
};
