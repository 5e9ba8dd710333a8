/*
 * Refreshes altar data with the received altarID, but only while a FaneMain instance exists;
 * otherwise the message is dropped and nothing is stored.
 */
using UnityEngine;

public class stUserReturnAltarInfoHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnAltarInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {

        stUserReturnAltarInfoCmd cmd = (stUserReturnAltarInfoCmd)param;

        if (FaneMain.Instance != null)
        {
            FaneMain.Instance.RefreshAltarData(cmd.altarID);
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
