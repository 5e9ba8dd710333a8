using UnityEngine;
using System.Collections.Generic;

/**	Maintains the globally-unique mapping between network message (command)
 *	Ids, and their handlers.
 */
public class HandlerFactoryBase
{
	/// <summary>
	/// Registering a handler also registers its message template here, so the two maps stay 1:1 on
	/// (id, sub-id).
	/// </summary>
	ProtocolFactoryBase m_ProtocolFactory;
	
	// Mapping from command ID to handler
	Dictionary<byte, Dictionary<byte,NetworkHandlerBase>> m_Handlers = new Dictionary<byte,Dictionary<byte, NetworkHandlerBase>>();

	/**	Construct with a ProtocolFactoryBase that we'll be registering command
	 *	templates with 1:1.
	 */
	public HandlerFactoryBase(ProtocolFactoryBase factory)
	{
		m_ProtocolFactory = factory;
	}
	
	/**	return handler for the specified command type and id. */
	public NetworkHandlerBase GetHandler(ProtocolMessageBase cmd)
	{
		// Throws KeyNotFoundException when no handler is registered for the id or sub-id; it does
		// not return null.
		return m_Handlers[cmd.GetId()][cmd.GetSubId()];
	}

	/**	Register a handler for its corresponding command. */
	public void RegisterHandler(NetworkHandlerBase handler)
	{
		ProtocolMessageBase cmd = handler.GetProtocolMessage();
		// The template is registered first, so a message can be created for every id that has a
		// handler.
		m_ProtocolFactory.RegisterMessage( cmd );
		if (!m_Handlers.ContainsKey (cmd.GetId ()))
			m_Handlers.Add (cmd.GetId (),new Dictionary<byte,NetworkHandlerBase>());
		
		// A second registration for the same (id, sub-id) replaces the first, with a warning.
		if ( m_Handlers[cmd.GetId()].ContainsKey( cmd.GetSubId() ) )
		{
			Debug.LogWarning("registering a handler that already exists! id("+cmd.GetId()+"), sid("+cmd.GetSubId()+"). (removing)");
			m_Handlers[cmd.GetId()].Remove( cmd.GetSubId() );
		}
		m_Handlers[cmd.GetId()].Add( cmd.GetSubId(), handler );
	}

}
