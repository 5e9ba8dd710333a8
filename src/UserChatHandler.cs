/// <summary>
/// Routes each server chat or system message by its sysInfoType: normal chat is stored and the chat
/// view is refreshed, banners appear only on the interface level, pop-ups open an OK-only panel,
/// and the remaining type shows a message box and hides the loading circle. NONE and any value
/// without a case are ignored.
/// </summary>
public class UserChatHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserChatCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserChatCmd message = (stUserChatCmd)param;

        switch ((SysInfoType)message.sysInfoType)
        {
            case SysInfoType.SYS_INFO_TYPE_NONE:

                break;
            case SysInfoType.SYS_INFO_TYPE_NORMAL:
                // Copies the wire fields into a ChatData so the record kept by main does not
                // depend on the message object.
                ChatData chatData = new ChatData();
                chatData.chatTime = message.chatTime;
                chatData.chatType = message.chatType;
                chatData.content = message.content;
                chatData.name = message.name;
                chatData.head = message.head;
                chatData.toName = message.toName;
                main.Instance.AddChatData(chatData);
                // Unity object truth test; the data is stored even when no interface is loaded,
                // and only the refresh is skipped.
                if (InterfaceMain.Instance)
                {
                    InterfaceMain.Instance.RefreshChat();
                }
                break;
            case SysInfoType.SYS_INFO_TYPE_BANNER:
                // Banners are dropped outside the interface level instead of being queued.
                if(LeveLManager.Instance.CurrentLevel == Level.Interface)
                {
                    InterfaceMain.Instance.ShowSysMsg(message.content);
                }
                break;
            case SysInfoType.SYS_INFO_TYPE_POP:
                main.Instance.ShowMessagePanel(MessagePanelType.OnlyOk, message.content);
                break;
            case SysInfoType.SYS_INFO_TYPE_GHOST:
                main.Instance.MessageBox(message.content);
                main.Instance.LoadingCircle(false);
                break;
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
