/*
 * Records isDoubled on main.Instance for every message, so the flag is stored whatever the level,
 * and also pushes it to InterfaceMain only when the Interface level is current.
 */
using UnityEngine; 

public class stUserReturnPayDoubleInfoCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnPayDoubleInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnPayDoubleInfoCmd cmd = (stUserReturnPayDoubleInfoCmd)param;
        main.Instance.isDoubled = cmd.isDoubled;
        if (LeveLManager.Instance.CurrentLevel == Level.Interface)
        {
            InterfaceMain.Instance.Setdouble(cmd.isDoubled);
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
