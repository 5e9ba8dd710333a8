/// <summary>
/// Sends item updates to the interface's ItemsController. A full item list and a single item change
/// use two different changeItemList overloads. A treasure box result passes its reward id to
/// setTreasureInfo. Only the single-item change checks that the interface and controller exist, so
/// it can arrive while no interface is loaded.
/// </summary>
public class stUserReturnItemInfoHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnItemInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnItemInfoCmd message = (stUserReturnItemInfoCmd)param;
        // Uses the list overload of changeItemList, unlike the id-and-count overload used for
        // single changes below.
        InterfaceMain.Instance.ItemsController.changeItemList(message.data);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}

public class stUserItemChangeHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserItemChangeCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserItemChangeCmd message = (stUserItemChangeCmd)param;
        if(InterfaceMain.Instance != null && InterfaceMain.Instance.ItemsController != null)
        {
            InterfaceMain.Instance.ItemsController.changeItemList(message.itemID,message.itemNum);
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}

public class stUserOpenTreasureBoxInfoHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserOpenTreasureBoxInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserOpenTreasureBoxInfoCmd message = (stUserOpenTreasureBoxInfoCmd)param;
        InterfaceMain.Instance.ItemsController.setTreasureInfo(message.rewardID);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
