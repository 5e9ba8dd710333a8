/*
 * Passes the giftID carried by a stUserGetGiftIDCmd to main.Instance.ShowGetReward, whatever level
 * is current when the message arrives.
 */
using UnityEngine; 

public class stUserGetGiftIDCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserGetGiftIDCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserGetGiftIDCmd cmd = (stUserGetGiftIDCmd)param;
        main.Instance.ShowGetReward(cmd.giftID);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
