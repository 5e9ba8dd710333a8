using System;
using System.Collections.Generic;
using UnityEngine;

/**	Maintains a 1:1 mapping of message ids -> message factories.
 */
public class ProtocolFactoryBase
{
	// Stores the mapping from command ids to command templates.
	Dictionary<byte, Dictionary<byte, ProtocolMessageBase>> m_Messages = new Dictionary<byte, Dictionary<byte, ProtocolMessageBase>> ();

	/**	Return a new empty message of the type registered for the message's id and sub-id. */
	public ProtocolMessageBase CreateMessage(ProtocolMessageBase message)
	{
		
		// An unknown id or sub-id lands in the catch below, which returns null instead of
		// throwing.
		try {
			ProtocolMessageBase tgt = m_Messages[message.GetId ()][message.GetSubId()];
			// A fresh instance of the template's runtime type is created, so the template's public
			// parameterless constructor is required. The stored template itself is never handed
			// out.
			return (ProtocolMessageBase)Activator.CreateInstance(tgt.GetType());
			
		} catch (KeyNotFoundException) {
			// All messages have to have a factory / handler registered.
			NetworkClient.g_DebugNetwork = true;
			// Hitting an unregistered id also turns on the global network debug flag.
			Debug.Log ("Message factory/handler for id "+ message.GetId ()+", sub-id "+message.GetSubId ()+" not registered. See HandlerFactory.");
		}
		return null;
	}
	
	/**	Associate a message template with its id and sub-id. */
	public void RegisterMessage(ProtocolMessageBase message)
	{
		// Each id gets an inner map of sub-ids, created on first use.
		if (!m_Messages.ContainsKey (message.GetId ()))
			m_Messages.Add (message.GetId (), new Dictionary<byte,ProtocolMessageBase>());
		
		// Re-registering an (id, sub-id) replaces the earlier template and logs a warning.
		if ( m_Messages[message.GetId()].ContainsKey( message.GetSubId() ) )
		{
			Debug.LogWarning("registering a message that already exists! id("+message.GetId()+"), sid("+message.GetSubId()+"). (removing.)");
			m_Messages[message.GetId ()].Remove( message.GetSubId() );
		}
		m_Messages[message.GetId()].Add( message.GetSubId(), message );
	}

}
