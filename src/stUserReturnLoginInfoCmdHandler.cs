/*
 * On the Interface level only, either shows the login reward when isLoginTake is 0 or, for any
 * other value, requests the reward box and rechecks tips; both paths then hide the loading circle.
 */
using UnityEngine; 

public class stUserReturnLoginInfoCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnLoginInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnLoginInfoCmd cmd = (stUserReturnLoginInfoCmd)param;
        if (LeveLManager.Instance.CurrentLevel == Level.Interface)
        {
            if (cmd.isLoginTake == 0)
            {
                InterfaceMain.Instance.LoginRewardRetrun(cmd);
            }
            else
            {
                stUserRequestRewardBoxCmd cmd1 = new stUserRequestRewardBoxCmd();
                NetworkManager.Instance.Send(cmd1);
				InterfaceMain.Instance.CheckTips();
            }
            // Outside the Interface level the loading circle is left as it was.
            main.Instance.LoadingCircle(false);
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
