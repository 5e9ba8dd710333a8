/*
 * Forwards the data field of a stUserReturnCleanMapRewardCmd to MapMain.Instance.MopUpCmdRetrun,
 * with no check of the current level or of MapMain.Instance.
 */
using UnityEngine;


public class stUserReturnCleanMapRewardCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnCleanMapRewardCmd();

    public void Execute(ProtocolMessageBase param)
    {
                stUserReturnCleanMapRewardCmd cmd = (stUserReturnCleanMapRewardCmd)param;
                MapMain.Instance.MopUpCmdRetrun(cmd.data);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
