/*
 * Switches the friend window between its sub-panels according to openPanel, and for the request
 * list also asks the server for pending invites. Each branch that opens a panel clears
 * isFriendMain, so the return button goes back to the main list instead of closing the window.
 */
using UnityEngine;

public class ChangeFriendPanel : MonoBehaviour
{

    /// <summary>
    /// 0邀请好友界面
    /// 1添加好友界面
    /// 2请求好友界面
    /// 3删除好友界面
    /// </summary>
    public int openPanel;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        FriendController fControl = InterfaceMain.Instance.FriendController;

        switch (openPanel)
        {
            case 0:
                fControl.isFriendMain = false;
                fControl.friendListPanel.SetActive(false);
                fControl.draggablePanel.SetActive(false);
                fControl.inviteFriendPanel.SetActive(true);
                break;
            case 1:
                fControl.isFriendMain = false;
                fControl.friendListPanel.SetActive(false);
                fControl.draggablePanel.SetActive(false);
                fControl.searchAddListPanel.SetActive(true);
                break;
            case 2:
                fControl.isFriendMain = false;
                fControl.friendListPanel.SetActive(false);
                // applyListPanel is activated before the request is sent, because setFriendList
                // only fills the apply list while that panel is active.
                fControl.applyListPanel.SetActive(true);
                fControl.draggablePanel.SetActive(true);
                stUserRequestAddInviteListCmd stCmd = new stUserRequestAddInviteListCmd();
                NetworkManager.Instance.Send(stCmd);
                break;
            case 3:
                // Deletion needs a selected friend whose index is still inside friendList. A value
                // of -1 means nothing is selected, and then a prompt asks the user to choose a
                // friend first.
                if (fControl.friendDeleteNo != -1 && fControl.friendList.Length > fControl.friendDeleteNo)
                {
                    fControl.isFriendMain = false;
                    fControl.draggablePanel.SetActive(false);
                    // The friend list stays visible under the delete confirmation panel.
                    fControl.friendListPanel.SetActive(true);
                    fControl.deleteFriendPanel.SetActive(true);
                }
                else
                {
                    main.Instance.MessageBox("请先选择一个好友");
                }
                break;
        }
    }
}
