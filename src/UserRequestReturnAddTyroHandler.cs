/*
 * Ignores the received message's content and answers by sending a stUserFinishTyroIdCmd whose
 * tyroID is 8 through NetworkManager.
 */
using UnityEngine;

public class UserRequestReturnAddTyroHandler : NetworkHandlerBase
{
	private static ProtocolMessageBase ProtocolMessage = new stUserRequestReturnAddTyroCmd();
	
	public void Execute(ProtocolMessageBase param)
	{
		stUserFinishTyroIdCmd cmd = new stUserFinishTyroIdCmd ();
		cmd.tyroID = 8u;
		NetworkManager.Instance.Send(cmd);
	}
	
	public ProtocolMessageBase GetProtocolMessage()
	{
		return ProtocolMessage;
	}
}
