/*
 * Forwards the mapData field of a stUserReturnMapDataCmd to MapMain.Instance.AnalysisMapData, with
 * no check of the current level first.
 */
using UnityEngine;

public class UserReturnMapDataHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnMapDataCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnMapDataCmd cmd = (stUserReturnMapDataCmd)param;
      
        MapMain.Instance.AnalysisMapData(cmd.mapData);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
