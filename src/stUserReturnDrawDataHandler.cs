/*
 * Passes the whole stUserReturnDrawDataCmd to DrawCardMain.Instance.DrawDataReturn when a
 * DrawCardMain instance exists; with none, the message is discarded.
 */
using UnityEngine;


public class stUserReturnDrawDataHandler : NetworkHandlerBase
{
	private static ProtocolMessageBase ProtocolMessage = new stUserReturnDrawDataCmd();
	
	public void Execute(ProtocolMessageBase param)
	{
		
		stUserReturnDrawDataCmd cmd = (stUserReturnDrawDataCmd)param;
		if(DrawCardMain.Instance!=null)
		{
			DrawCardMain.Instance.DrawDataReturn(cmd);
		}
	}
	
	public ProtocolMessageBase GetProtocolMessage()
	{
		return ProtocolMessage;
	}
}
