/// <summary>
/// Passes the server's task list straight to the interface's achievement refresh;
/// InterfaceMain.Instance is not null-checked, so the interface must already exist.
/// </summary>
public class UserRefreshTaskListHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserRefreshTaskListCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserRefreshTaskListCmd message = (stUserRefreshTaskListCmd)param;

        InterfaceMain.Instance.RefreshInitAchievement(message.data);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
