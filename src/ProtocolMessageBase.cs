/// <summary>
/// 数据包基类
/// </summary>
public interface ProtocolMessageBase
{
    /// <summary>
    /// Together the main and sub ID identify the message type.
    /// </summary>
    byte GetId();
    byte GetSubId();
}
