/*
 * Passes the whole reward-box message to InterfaceMain.Instance.PresentCmdRetrun without checking
 * the level or the instance, so an InterfaceMain instance must exist when it arrives.
 */
using UnityEngine; 

/** 
 * -----------------------------------server to client------------------------------------------
 * 客户端收到的所有关于赏金宝箱的数据
 */
public class stUserReturnRewardBoxHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnRewardBoxCmd();

    public void Execute(ProtocolMessageBase param)
    {

        stUserReturnRewardBoxCmd cmd = (stUserReturnRewardBoxCmd)param;

        InterfaceMain.Instance.PresentCmdRetrun(cmd);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
