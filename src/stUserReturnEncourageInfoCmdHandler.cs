/*
 * Hands the whole encourage-info message to the game reward manager of InterfaceMain, but only
 * while the current level is Level.Interface; on other levels it is dropped.
 */
using UnityEngine; 

public class stUserReturnEncourageInfoCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnEncourageInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnEncourageInfoCmd cmd = (stUserReturnEncourageInfoCmd)param;
        if (LeveLManager.Instance.CurrentLevel == Level.Interface)
        {
            InterfaceMain.Instance.GameRewardManager.SetRewardInfo(cmd);
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
