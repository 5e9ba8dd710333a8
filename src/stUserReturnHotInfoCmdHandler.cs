/// <summary>
/// Opens the hot activity panel with the received message, but only on the interface level; on any
/// other level the message is ignored and not kept.
/// </summary>
public class stUserReturnHotInfoCmdHandler : NetworkHandlerBase
{
   
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnHotInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnHotInfoCmd message = (stUserReturnHotInfoCmd)param;
        if (LeveLManager.Instance.CurrentLevel == Level.Interface)
        {
            InterfaceMain.Instance.ShowHotActPanel(true, message);
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
