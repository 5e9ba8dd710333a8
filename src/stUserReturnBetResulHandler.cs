/*
 * Passes the result field of a stUserReturnBetResultCmd to
 * HuntingFateMain.Instance.SetGambleResult, without checking the current level or the instance
 * first.
 */
using UnityEngine;

public class stUserReturnBetResulHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnBetResultCmd();

    public void Execute(ProtocolMessageBase param)
    {

        stUserReturnBetResultCmd cmd = (stUserReturnBetResultCmd)param;
        HuntingFateMain.Instance.SetGambleResult(cmd.result);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
