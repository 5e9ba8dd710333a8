/*
 * Defines a small event base that handlers can derive from, and a factory whose constructor
 * registers one instance of each network message handler with its base class. The protocol factory
 * is passed to the base constructor before any handler is registered. Each handler pairs a static
 * prototype message, returned by GetProtocolMessage, with an Execute method that casts an incoming
 * message to that concrete type and acts on it. LoginHandler is one of the registered handlers
 * that also derives from HandlerEvent.
 */
using System;
using UnityEngine;

/// <summary>
/// Event holder for handlers; deriving from it gives a handler a CmdEventHandle event that outside
/// code can subscribe to.
/// </summary>
public class HandlerEvent
{
	public event CmdEventHandle Event;

	public void TriggerEvent(ProtocolMessageBase cmd, EventArgs e)
	{
		// The null check skips raising the event when nobody has subscribed, since invoking a null
		// delegate would throw.
		if (Event != null)
		{
			Event(cmd, e);
		}
	}
	
	/// <summary>
	/// Convenience overload for callers with no extra arguments; subscribers then receive null as
	/// the EventArgs.
	/// </summary>
	public void TriggerEvent(ProtocolMessageBase cmd)
	{
		TriggerEvent(cmd, null);
	}
}

/// <summary>
/// Builds the full handler set in its constructor, so a single instance of each handler exists per
/// factory.
/// </summary>
public class HandlerFactory : HandlerFactoryBase
{
    public HandlerFactory(ProtocolFactoryBase factory)
        : base(factory)
    {
        // Each call hands one handler object to the base class; the order follows the source and
        // groups related responses together.
        RegisterHandler(new LoginHandler());
		RegisterHandler(new IsCharacterHandler());
		RegisterHandler(new CreateCharacterHandler());
        RegisterHandler(new UserReturnCardDataHandler());
        RegisterHandler(new UserReturnAutoBattleHandler());
        RegisterHandler(new UserReturnCardInfoHandler());
        RegisterHandler(new UserCardChangeCmdHandler());
        RegisterHandler(new UserMagicChangeCmdHandler());
        RegisterHandler(new stUserReturnGuestCountHandler());
        RegisterHandler(new stUserReturnRegisterAccountHandler());
        RegisterHandler(new stUserReturnUserInfoHandler());

        RegisterHandler(new UserReturnMapDataHandler());
        RegisterHandler(new UserReturnPvPmatchEnemyHandler());
        RegisterHandler(new UserSyncSystemTimeHandler());
        RegisterHandler(new stUserReturnBetDayCountHandler());
        RegisterHandler(new stUserReturnBetResulHandler());
        RegisterHandler(new stUserReturnHuntDataHandler());
        RegisterHandler(new stUserReturnDrawResultHandler());
        RegisterHandler(new stUserReturnDrawDataHandler());
        RegisterHandler(new stUserReturnJiangHunInfoHandler());
        RegisterHandler(new UserReturnPvpTop10InfoHandler());
        RegisterHandler(new stUserReturnRewardBoxHandler());
        
        // UserChatHandler receives every system and chat message type; see its switch for how each
        // one is routed.
        RegisterHandler(new UserChatHandler());
        
        RegisterHandler(new stUserReturnAltarInfoHandler());
        RegisterHandler(new stUserNtfTyroIdHandler());
        RegisterHandler(new stUserReturnTuJianHandler());
        
        RegisterHandler(new UserReturnYqdqInfoHandler());
        
        RegisterHandler(new UserRequestReturnAddTyroHandler());
        RegisterHandler(new stUserReturnExchangeItemCmdHandler());
        RegisterHandler(new stUserReturnDrumInfoCmdHandler());
        RegisterHandler(new stUserReturnLoginInfoCmdHandler());
        RegisterHandler(new stUserReturnLoginRewardCmdHandler());
        RegisterHandler(new stUserReturnCleanMapRewardCmdHandler());
        RegisterHandler(new stUserReturnCleanMapEndTimeCmdHandler());
        RegisterHandler(new UserRefreshTaskListHandler());
        RegisterHandler(new stUserReturnPayDoubleInfoCmdHandler());
        RegisterHandler(new stUserSetDialogBoxRemindCmdHandler());
        RegisterHandler(new stUserNtfKickPlayerCmdHandler());
        RegisterHandler(new stUserReturnAddFriendHandler());
        RegisterHandler(new stUserReturnFriendListHandler());
        RegisterHandler(new stUserReturnAddInviteListHandler());
        RegisterHandler(new stUserReturnEncourageInfoCmdHandler());
        RegisterHandler(new stUserGetGiftIDCmdHandler());
        RegisterHandler(new stUserReturnMonCardInfoCmdHandler());
        RegisterHandler(new stUserReturnHotInfoCmdHandler());
        RegisterHandler(new stUserReturnWorldChatCountCmdHandler());
        RegisterHandler(new stUserReturnItemInfoHandler());
        RegisterHandler(new stUserItemChangeHandler());
        RegisterHandler(new stUserOpenTreasureBoxInfoHandler());
    }
}
