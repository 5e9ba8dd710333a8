/*
 * Hands the whole incoming stUserReturnCardDataCmd to Battle3DMain.Instance.InitBattle, which
 * receives the message object itself rather than a single field.
 */
using UnityEngine;

public class UserReturnCardDataHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnCardDataCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnCardDataCmd cmd = (stUserReturnCardDataCmd)param;
        Battle3DMain.Instance.InitBattle(cmd);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
