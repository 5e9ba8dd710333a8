/*
 * Hands the cards and magics fields of a stUserReturnTuJianCmd to
 * InterfaceMain.Instance.SetHandBookData together in one call, without a level check.
 */
using UnityEngine;

public class stUserReturnTuJianHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnTuJianCmd();

    public void Execute(ProtocolMessageBase param)
    {

        stUserReturnTuJianCmd cmd = (stUserReturnTuJianCmd)param;
        InterfaceMain.Instance.SetHandBookData(cmd.cards, cmd.magics);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
