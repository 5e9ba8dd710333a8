/*
 * Forwards the time field of a stUserReturnCleanMapEndTimeCmd to MapMain.Instance.MopUpCDretrun;
 * unlike the draw and altar handlers, it does not check the instance first.
 */
using UnityEngine;


public class stUserReturnCleanMapEndTimeCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnCleanMapEndTimeCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnCleanMapEndTimeCmd cmd = (stUserReturnCleanMapEndTimeCmd)param;

        MapMain.Instance.MopUpCDretrun(cmd.time);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
