/// <summary>
/// Stores a world chat count computed from the server's count; for example, a count of 3 stores 7.
/// </summary>
public class stUserReturnWorldChatCountCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnWorldChatCountCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnWorldChatCountCmd message = (stUserReturnWorldChatCountCmd)param;
        main.Instance.WorldChatCount = 10u - message.count;
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
