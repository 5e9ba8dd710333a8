/*
 * Handles the two account replies from the login screen. A guest-count reply saves the count and
 * then logs in with it as the account name, with an empty password and true as the third argument.
 * A registration reply is forwarded unchanged to LoginMain.
 */
using UnityEngine;

public class stUserReturnGuestCountHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnGuestCountCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnGuestCountCmd message = (stUserReturnGuestCountCmd)param;
        // The guest count is used only while the login scene object exists, so a late reply
        // elsewhere is ignored.
        if (LoginMain.Instance)
        {
            // Stored as a string so the same guest name can be read back later; for example, a
            // count of 42 is saved and used as the account name "42".
            PlayerPrefs.SetString(PlayerPrefsKey.Guest.ToString(), message.count.ToString());

            //账号登陆
            NetworkManager.Instance.AccoutLogin(message.count.ToString(), string.Empty, true);
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}

public class stUserReturnRegisterAccountHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnRegisterAccountCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnRegisterAccountCmd message = (stUserReturnRegisterAccountCmd)param;

        // No null check, so this assumes the login scene is still loaded when the reply arrives.
        LoginMain.Instance.RegisterReturn(message);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
