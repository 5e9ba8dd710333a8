/*
 * Passes both the betDayCount and result fields of a stUserReturnBetDayCountCmd to
 * HuntingFateMain.Instance.SetBetDayCount, without checking the current level first.
 */
using UnityEngine;

public class stUserReturnBetDayCountHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnBetDayCountCmd();

    public void Execute(ProtocolMessageBase param)
    {

        stUserReturnBetDayCountCmd cmd = (stUserReturnBetDayCountCmd)param;
        HuntingFateMain.Instance.SetBetDayCount(cmd.betDayCount,cmd.result);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
