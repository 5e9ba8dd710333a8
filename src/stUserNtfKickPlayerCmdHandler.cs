/// <summary>
/// Reacts to the server kicking the player: it hides the loading circle and calls ShowLoseConnect
/// with argument 1. None of the message's fields are read.
/// </summary>
public class stUserNtfKickPlayerCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserNtfKickPlayerCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserNtfKickPlayerCmd message = (stUserNtfKickPlayerCmd)param;
        main.Instance.LoadingCircle(false);
        main.Instance.ShowLoseConnect(1);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
