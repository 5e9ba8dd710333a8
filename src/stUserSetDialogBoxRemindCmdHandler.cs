/*
 * Copies the dialog field of a stUserSetDialogBoxRemindCmd into
 * main.Instance.MyMessagePanelSkipInfo, overwriting any earlier value, with no level check or UI
 * refresh.
 */
using UnityEngine; 

public class stUserSetDialogBoxRemindCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserSetDialogBoxRemindCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserSetDialogBoxRemindCmd cmd = (stUserSetDialogBoxRemindCmd)param;
        main.Instance.MyMessagePanelSkipInfo = cmd.dialog;
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
