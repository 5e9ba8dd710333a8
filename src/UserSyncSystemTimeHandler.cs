/// <summary>
/// Passes the server's time value to main.Instance.SetSeverTime, which stores the synced server
/// clock used elsewhere.
/// </summary>
public class UserSyncSystemTimeHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserSyncSystemTimeCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserSyncSystemTimeCmd message = (stUserSyncSystemTimeCmd)param;
        main.Instance.SetSeverTime(message.time);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
