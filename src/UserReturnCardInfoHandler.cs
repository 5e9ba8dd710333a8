/*
 * Routes one card-info message to a single screen chosen by main.Instance.cardRemarkLabel: 1 goes
 * to GroupMain, 2 to CardStrengthenMain, 3 to MagicMain and 4 to CardSellMain.
 */
using UnityEngine;

public class UserReturnCardInfoHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnCardInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {

        stUserReturnCardInfoCmd cmd = (stUserReturnCardInfoCmd)param;
        // Any other label value drops the message without effect.
        if (main.Instance.cardRemarkLabel == 1)
        {
            GroupMain.Instance.CardInfoInit(cmd);
        }
        else if (main.Instance.cardRemarkLabel == 2)
        {
            CardStrengthenMain.Instance.CardInfoInit(cmd);
        }
        else if (main.Instance.cardRemarkLabel == 3)
        {
            MagicMain.Instance.MagicInfoInit(cmd);
        }
		else if (main.Instance.cardRemarkLabel == 4)
		{
			CardSellMain.Instance.CardInfoInit(cmd);
		}
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
