/*
 * Passes the rewardID to InterfaceMain.Instance.GetLoginRewardRetrun only while the current level
 * is Level.Interface; a reward reply arriving on any other level is ignored.
 */
using UnityEngine; 

public class stUserReturnLoginRewardCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnLoginRewardCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnLoginRewardCmd cmd = (stUserReturnLoginRewardCmd)param;
        if (LeveLManager.Instance.CurrentLevel == Level.Interface)
        {
            InterfaceMain.Instance.GetLoginRewardRetrun(cmd.rewardID);
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
