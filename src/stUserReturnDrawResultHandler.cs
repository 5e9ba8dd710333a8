/*
 * Delivers the drawn cardID to whichever screen is current: the DrawCard level's exchange return
 * or the Map level's tower manager.
 */
using UnityEngine;


public class stUserReturnDrawResultHandler : NetworkHandlerBase
{
	private static ProtocolMessageBase ProtocolMessage = new stUserReturnDrawResultCmd();
	
	public void Execute(ProtocolMessageBase param)
	{
		
		stUserReturnDrawResultCmd cmd = (stUserReturnDrawResultCmd)param;
        // Any other level ignores the result.
        switch (LeveLManager.Instance.CurrentLevel)
        {
            case Level.DrawCard:
                DrawCardMain.Instance.ExchangeReturn(cmd.cardID);
                break;
            case Level.Map:
                MapMain.Instance.TowerManager.DarwcardCmd(cmd.cardID);
                break;
        }
	}
	
	public ProtocolMessageBase GetProtocolMessage()
	{
		return ProtocolMessage;
	}
}
