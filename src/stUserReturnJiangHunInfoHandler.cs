/*
 * Passes hunYuID and jiangHunValue to FaneMain.Instance.ReturnHunYuData; unlike the altar handler,
 * it calls FaneMain without first checking that an instance exists.
 */
using UnityEngine;

public class stUserReturnJiangHunInfoHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnJiangHunInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {

        stUserReturnJiangHunInfoCmd cmd = (stUserReturnJiangHunInfoCmd)param;
        FaneMain.Instance.ReturnHunYuData(cmd.hunYuID, cmd.jiangHunValue);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
