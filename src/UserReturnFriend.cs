/// <summary>
/// Forwards friend replies to the interface's FriendController. An add-friend reply passes the
/// result code and friend info. The friend list and the incoming invite list both go to
/// setFriendList, each with its own grid state. The invite list is also stored on the controller.
/// None of these check that the interface exists.
/// </summary>
public class stUserReturnAddFriendHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnAddFriendCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnAddFriendCmd message = (stUserReturnAddFriendCmd)param;
        
        InterfaceMain.Instance.FriendController.confirmAddFriend(message.result,message.finfo);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}

public class stUserReturnFriendListHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnFriendListCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnFriendListCmd message = (stUserReturnFriendListCmd)param;

        InterfaceMain.Instance.FriendController.setFriendList(message.data, FriendController.GridPanelState.friendListState);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}

public class stUserReturnAddInviteListHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnAddInviteListCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnAddInviteListCmd message = (stUserReturnAddInviteListCmd)param;
        
        // Keeps the invite list on the controller as well as showing it, so it stays available
        // after the grid switches state.
        InterfaceMain.Instance.FriendController.applyFriendList = message.data;
        InterfaceMain.Instance.FriendController.setFriendList(message.data, FriendController.GridPanelState.applyFriendListState);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
