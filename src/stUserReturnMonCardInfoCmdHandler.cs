/// <summary>
/// Always stores the card end time and today's claim flag on main, so the values survive level
/// changes. The interface is refreshed only on the interface level and reads the stored values when
/// it opens later.
/// </summary>
public class stUserReturnMonCardInfoCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnMonCardInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnMonCardInfoCmd message = (stUserReturnMonCardInfoCmd)param;
        main.Instance.MonCardEndTime = message.endTime;
        main.Instance.MonCardisTakeToday = message.isTakeToday;
        if (LeveLManager.Instance.CurrentLevel == Level.Interface)
        {
            InterfaceMain.Instance.RefreshMonCard();
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
