/// <summary>
/// Each handler provides the message type it handles and then processes received messages of that
/// type.
/// </summary>
public interface NetworkHandlerBase
{
    /// <summary>
    /// 处理收到的网络包
    /// </summary>
    /// <param name="cmd"></param>
    void Execute(ProtocolMessageBase cmd);

    /// <summary>
    /// 子类协议数据结构
    /// </summary>
    /// <returns></returns>
    ProtocolMessageBase GetProtocolMessage();
}
