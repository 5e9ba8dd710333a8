/*
 * Passes the tyroID from a stUserNtfTyroIdCmd to main.Instance.StartNewHelper; each such message
 * triggers exactly one call.
 */
using UnityEngine;


public class stUserNtfTyroIdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserNtfTyroIdCmd();

    public void Execute(ProtocolMessageBase param)
    {

        stUserNtfTyroIdCmd cmd = (stUserNtfTyroIdCmd)param;
        main.Instance.StartNewHelper(cmd.tyroID);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
