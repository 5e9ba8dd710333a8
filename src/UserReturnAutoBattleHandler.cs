/*
 * Passes the data field of an incoming stUserReturnAutoBattleCmd to
 * Battle3DMain.Instance.AnalysisCmd, with no check of the current level first.
 */
using UnityEngine;


public class UserReturnAutoBattleHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnAutoBattleCmd();

    public void Execute(ProtocolMessageBase param)
    {      
        stUserReturnAutoBattleCmd cmd = (stUserReturnAutoBattleCmd)param;
        
        Battle3DMain.Instance.AnalysisCmd(cmd.data);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
