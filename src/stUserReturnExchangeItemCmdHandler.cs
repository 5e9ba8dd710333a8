/*
 * Passes rewardID and type to InterfaceMain.Instance.ShopBuyReturn when an InterfaceMain instance
 * exists, checking the instance rather than the current level.
 */
using UnityEngine; 

public class stUserReturnExchangeItemCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnExchangeItemCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnExchangeItemCmd cmd = (stUserReturnExchangeItemCmd)param;
        if (InterfaceMain.Instance != null)
        {
            InterfaceMain.Instance.ShopBuyReturn(cmd.rewardID, cmd.type);
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
