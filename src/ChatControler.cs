/*
 * Drives the chat window. It keeps a channel selection, rebuilds the message grid from the global
 * chat list filtered by that channel, and sends typed text to the server. Switching channel by
 * button only changes currentChatType; the grid is redrawn by RefreshChatText, which OnEnable and
 * the parameterless OnChangeChannel call. A send first uses up the free world-chat count. Once
 * that is gone, sending goes through a yes/no dialog whose OK leads to SendMessageCmd.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatControler : LoginControlerBase {

    public UnityEngine.GameObject grid; 
    public UIDraggablePanel chatPanel;
    public UIInput chatInput;
    public UILabel WorldCount;

    /// <summary>
    /// Set in Start. On first activation OnEnable runs before Start, so that first refresh skips
    /// ResetPosition.
    /// </summary>
    private bool isStart = false;
    private ChatType currentChatType = ChatType.CHAT_TYPE_WORLD;

    void Start()
    {
        isStart = true;
        chatPanel.ResetPosition();
    }

    void Update()
    {
    }

    void OnEnable()
    {
        RefreshChatText();
    }

    /// <summary>
    /// Closing the window clears the unread count and updates the chat button's badge.
    /// </summary>
    void OnDisable()
    {
        main.Instance.newChatNum = 0;
        InterfaceMain.Instance.chatButton.SetNewChatNum();
    }


    public void OnChangeChannel()
    {
        RefreshChatText();
    }

    /// <summary>
    /// Maps the button to a channel (Team to union, Horn to broadcast) and returns early if that
    /// channel is already selected. It does not redraw, so callers must refresh afterwards.
    /// </summary>
    public void OnChangeChannel(ButtonType chatbuttonType)
    {
        switch (chatbuttonType)
        {
            case ButtonType.World:
                if (currentChatType == ChatType.CHAT_TYPE_WORLD)
                {
                    return;
                }
                currentChatType = ChatType.CHAT_TYPE_WORLD;               
                break;
            case ButtonType.Team:
                if (currentChatType == ChatType.CHAT_TYPE_UNION)
                {
                    return;
                }
                currentChatType = ChatType.CHAT_TYPE_UNION;
                break;
            case ButtonType.Horn:
                if (currentChatType == ChatType.CHAT_TYPE_BROADCASE)
                {
                    return;
                }
                currentChatType = ChatType.CHAT_TYPE_BROADCASE;
                break;
            default:
                break;
        }
    }

    public void OnSendMessage()
    {
        SendMessage();
    }

    public void OnCloseChat()
    {
        InterfaceMain.Instance.ShowChat(false);
    }

    public void OnInsertFace()
    {
        
    }

    /// <summary>
    /// Each of these properties looks up its child by name on every access, so renaming a child in
    /// the hierarchy breaks the matching property.
    /// </summary>
    public UIButton TeamChannel
    {
        get
        {
            return transform.FindChild("Team").GetComponent<UIButton>();
        }
    }

    public UIButton WorldChannel
    {
        get
        {
            return transform.FindChild("World").GetComponent<UIButton>();
        }
    }

    public UIButton HornChannel
    {
        get
        {
            return transform.FindChild("Horn").GetComponent<UIButton>();
        }
    }

    public UIButton SendButton
    {
        get
        {
            return transform.FindChild("Send").GetComponent<UIButton>();
        }
    }

    public UIButton CloseButton
    {
        get
        {
            return transform.FindChild("Close").GetComponent<UIButton>();
        }
    }

    public UIButton FaceButton
    {
        get
        {
            return transform.FindChild("Face").GetComponent<UIButton>();
        }
    }

    public void RefreshChatText()
    {
        // Shows the remaining free world-chat count, for example "免费3次" when three free sends are
        // left.
        WorldCount.text = "免费" + main.Instance.WorldChatCount + "次";
        List<ChatData> tempList = new List<ChatData>();
        for (int i = 0; i < main.Instance.chatDataList.Count; i++)
        {
            if (main.Instance.chatDataList[i].chatType == (byte)currentChatType)
            {
                tempList.Add(main.Instance.chatDataList[i]);
            }
        }

        // Grid children are reused: their count is matched to the filtered messages, and then each
        // child gets its message by index.
        int gridChildCount = grid.transform.GetChildCount();

        if (gridChildCount > tempList.Count)
        {
            gridChildCount = gridChildCount - tempList.Count;
            for (int i = 0; i < gridChildCount; i++)
            {
                // Surplus children are removed from index 0 with DestroyImmediate, so the child
                // count and GetChild indices are already updated when the fill loop runs. For
                // example, 5 children and 3 messages destroys 2.
                GameObject.DestroyImmediate(grid.transform.GetChild(0).gameObject);
            }
        }
        else if (gridChildCount < tempList.Count)
        {
            gridChildCount = tempList.Count - gridChildCount;
            UnityEngine.Object obj = Resources.Load("ScenePrefab/Scene4_Interface/ChatItem");
            for (int i = 0; i < gridChildCount; i++)
            {
                GameObject tempObj = Instantiate(obj) as GameObject;
                tempObj.transform.parent = grid.transform;
                tempObj.transform.localPosition = Vector3.zero;
                tempObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                // Each new item gets a drag component tied to chatPanel, so dragging an item
                // scrolls the list.
                UIDragPanelContents ChatDrag = tempObj.AddComponent<UIDragPanelContents>();
                ChatDrag.draggablePanel = chatPanel;
            }
        }

        for (int i = 0; i < tempList.Count; i++)
        {
            ChatItem tempItem = grid.transform.GetChild(i).GetComponent<ChatItem>();
            // A child without a ChatItem is skipped, and its message is not shown.
            if (tempItem != null)
            {
                tempItem.SetChatData(tempList[i]);
            }
        }
        grid.GetComponent<ChatItemGrid>().Reposition();
        
        if (isStart)
        {
            chatPanel.ResetPosition();
        }
    }

    public void SendMessage() //send message to center
    {
        // With no free sends left, the send is put off. The yes/no dialog's OK handler is set to
        // SendMessageCmd, and the dialog warns that the send costs 5 diamonds.
        if (main.Instance.WorldChatCount <= 0)
        {
            main.Instance.MessagePanelManager.handle = new MessagePanelManager.buttonOkHandle(SendMessageCmd);
            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "再次发送消息需要消耗5钻石");
            return;
        }


        stUserChatCmd chatMsg = new stUserChatCmd();
        chatMsg.chatType = (byte)currentChatType;
        chatMsg.sysInfoType = 1;
        chatMsg.name = main.Instance.playInfo.name;
        chatMsg.head = main.Instance.playInfo.head;
        chatMsg.toName = string.Empty;
        chatMsg.content = chatInput.text;
        NetworkManager.Instance.Send(chatMsg);
        chatInput.text = string.Empty;
        // The free count drops on every free send, whatever channel is selected.
        main.Instance.WorldChatCount--;
    }

    public void SendMessageCmd() //send message to center
    {
        // Sends only when CheckDiamond(5) passes. The free count is not changed, and the input is
        // cleared only when a message is sent.
        if (main.Instance.CheckDiamond(5))
        {
            stUserChatCmd chatMsg = new stUserChatCmd();
            chatMsg.chatType = (byte)currentChatType;
            chatMsg.sysInfoType = 1;
            chatMsg.name = main.Instance.playInfo.name;
            chatMsg.head = main.Instance.playInfo.head;
            chatMsg.toName = string.Empty;
            chatMsg.content = chatInput.text;
            NetworkManager.Instance.Send(chatMsg);
            chatInput.text = string.Empty;
        }
    }
}
