/*
 * Passes the whole stUserReturnHuntDataCmd to HuntingFateMain.Instance.RetrunHuntingDataFormCmd,
 * with no check of the current level or the instance.
 */
using UnityEngine;

public class stUserReturnHuntDataHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnHuntDataCmd();

    public void Execute(ProtocolMessageBase param)
    {

        stUserReturnHuntDataCmd cmd = (stUserReturnHuntDataCmd)param;
        HuntingFateMain.Instance.RetrunHuntingDataFormCmd(cmd);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
