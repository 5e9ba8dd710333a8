/*
 * Holds the friend window's state: three friendInfo arrays for friends, incoming requests and
 * search results, a selected index for each list, and the sub-panels. setFriendList replaces one
 * array and rebuilds the shared item grid, but only while that list's panel is active. FriendItem
 * clicks write the selected index. deleteFriend and AgreeOrRefuse read that index to choose which
 * user id they send to the server.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendController : InterfacePanelBasic
{
    #region 好友属性信息
    #region 好友数
    public friendInfo[] friendList;
    #endregion
    #region 申请好友数
    public friendInfo[] applyFriendList;
    #endregion
    #region 搜索好友数
    public friendInfo[] serchFriendList;
    #endregion
    #endregion

    #region 面板
    public GameObject applyListPanel;
    public GameObject draggablePanel;
    public GameObject friendListPanel;
    public GameObject inviteFriendPanel;
    public GameObject searchAddListPanel;
    public GameObject gridPanel;
    public GameObject deleteFriendPanel;
    public GameObject draggableOfGridPanel;
    public GameObject friendInfoItem;
    public UILabel noApplyPrompt;
    public UILabel noFriendPrompt;
    /// <summary>
    /// True while the main friend list is shown. FriendReturn uses it to choose between closing the
    /// window and returning to the main list.
    /// </summary>
    public bool isFriendMain = false;
    #endregion

    #region 按钮
    public UIButton deleteFriendUIBtn;
    public UIButton agreeFriendUIBtn;
    public UIButton refuseFriendUIBtn;
    public GridPanelState currState;
    #endregion

    #region 其他
    public GameObject listFrame;
    public CardManager inviteCard;
    public List<GameObject> FriendInfoPanels = new List<GameObject>();
    /// <summary>
    /// Every label in this array shows the friend count, which is set in setFriendList.
    /// </summary>
    public UILabel[] friendNumLabel = new UILabel[3];
    private uint inviteCardId = 23304010;

    /// <summary>
    /// Indices into the current list, chosen through FriendItem clicks; -1 means nothing is
    /// selected.
    /// </summary>
    public int friendAgreeNo = -1;
    public int friendDeleteNo = -1;
    public int friendSearchNo = -1;
    public int friendSearchResult = -1;
    #endregion

    public enum GridPanelState
    {
        friendListState = 0,
        applyFriendListState,
        addFriendState
    }

    public class GridPanelSettings
    {
        private GridPanelState gridState;
        private int DeleteNo;
    }


    // Use this for initialization
    void Start()
    {
        // Shows the invite panel's card, looked up in the card config by inviteCardId.
        showInvitePrefab(inviteCardId);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDisable() //隐藏此面板时调用
    {
    }

    void OnEnable() //显示此面板时调用
    {
        ShowPanel();
    }

    #region 方法
    /// <summary>
    /// Returns to the main list: clears the agree and delete selections, sets isFriendMain and
    /// hides every other sub-panel.
    /// </summary>
    public void showFriendMainList()
    {
        friendAgreeNo = -1;
        friendDeleteNo = -1;
        isFriendMain = true;
        friendListPanel.SetActive(true);
        applyListPanel.SetActive(false);
        inviteFriendPanel.SetActive(false);
        searchAddListPanel.SetActive(false);
        deleteFriendPanel.SetActive(false);
        draggablePanel.SetActive(true);
    }

    public void setFriendList(friendInfo[] data, GridPanelState state)
    {
        // Data for a list whose panel is hidden is dropped entirely. A reply that arrives after
        // the user has switched panels leaves both the view and the stored arrays unchanged.
        if (state == GridPanelState.applyFriendListState && (applyListPanel.active) ||
            state == GridPanelState.friendListState && (friendListPanel.active) ||
            state == GridPanelState.addFriendState && searchAddListPanel.active)
        {
            //设定按钮状态
            currState = state;
            draggablePanel.SetActive(true);
            // Every refresh clears all selections, because item indices change with the new data.
            friendAgreeNo = -1;
            friendDeleteNo = -1;
            friendSearchNo = -1;
            switch (state)
            {
                case GridPanelState.friendListState:
                    friendList = data;
                    for (int i = 0; i < friendNumLabel.Length; i++)
                    {
                        friendNumLabel[i].text = data.Length.ToString();
                    }
                    break;
                case GridPanelState.applyFriendListState:
                    applyFriendList = data;
                    break;
                case GridPanelState.addFriendState:
                    serchFriendList = data;
                    break;
            }

            //删除已有所有对象
            foreach (GameObject obj in FriendInfoPanels)
            {
                // All old items are destroyed, whichever list they belonged to, because all three
                // lists share gridPanel.
                DestroyObject(obj);
            }
            FriendInfoPanels.Clear();

            // The scroll position is reset. The clip area is taken from listFrame's position and
            // scale, made 20 units shorter than the frame.
            draggableOfGridPanel.transform.localPosition = new Vector3(0, 0, 0);
            draggableOfGridPanel.transform.GetComponent<UIPanel>().clipRange = new Vector4(listFrame.transform.localPosition.x, listFrame.transform.localPosition.y, listFrame.transform.localScale.x, listFrame.transform.localScale.y - 20f);
            
            for (int i = 0; i < data.Length; i++)
            {
                GameObject FriendInfoObj = Instantiate(friendInfoItem) as GameObject;
                FriendInfoObj.transform.parent = gridPanel.transform;
                // Items stack downward 150 units apart; for example, index 2 sits at y = -300.
                FriendInfoObj.transform.localPosition = new Vector3(0, i * -150, 0);
                FriendInfoObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                FriendInfoObj.GetComponent<UIDragPanelContents>().draggablePanel = draggablePanel.GetComponentInChildren<UIDraggablePanel>();

                FriendItem item = FriendInfoObj.GetComponent<FriendItem>();
                item.setFriendItemInfo(data[i]);
                // prefabN is the item's index in data, and FriendItem copies it into the selection
                // fields.
                item.prefabN = i;
                FriendInfoPanels.Add(FriendInfoObj);
            }
            // Only the friend and request states have buttons here; the search state leaves the
            // buttons untouched.
            setUIBtn(state);
        }
    }

    /// <summary>
    /// Result 1 shows the found player as the only search entry, which is kept only while the
    /// search panel is active.
    /// </summary>
    public void confirmAddFriend(int result, friendInfo finfo)//result 1为查询到，0为没有，2为重复添加
    {
        if (result == 0)
        {
            main.Instance.MessageBox("没有此玩家");
        }
        else if (result == 1)
        {
            friendInfo[] a = new friendInfo[1];
            a[0] = finfo;
            InterfaceMain.Instance.FriendController.setFriendList(a, GridPanelState.addFriendState);
            main.Instance.MessageBox("好友申请发送成功");
        }
        else if (result == 2)
        {
            main.Instance.MessageBox("您已经向此玩家发送过好友申请");
        }
    }

    /// <summary>
    /// Looks for an exact name match in the current friend list, and returns false before any list
    /// has been received.
    /// </summary>
    public bool haveFriend(string nameStr)
    {
        if (friendList == null)
        {
            return false;
        }
        for (int i = 0; i < friendList.Length; i++)
        {
            if (friendList[i].name == nameStr)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Callers pass friendDeleteNo as num. The request carries that friend's userid, and the local
    /// list is not changed, so the message asks the user to refresh later.
    /// </summary>
    public void deleteFriend(int num)
    {
        if (friendDeleteNo > -1 && friendList.Length > num)
        {
            stUserDelFriendCmd stCmd = new stUserDelFriendCmd();
            stCmd.userid = friendList[num].userid;
            NetworkManager.Instance.Send(stCmd);
            main.Instance.MessageBox("好友已删除，请稍后刷新");
        }
        else
        {
            main.Instance.MessageBox("请先选择一个好友");
        }
    }

    public int getfriendNum()
    {
        return friendList.Length;
    }

    public void AgreeOrRefuse(int agreeOrRefuseN)
    {
        // Needs a selected request. It sends the decision as isAgree (1 agree, 0 refuse) and then
        // requests the invite list again. Any other value is still sent but shows no message.
        if (friendAgreeNo > -1 && applyFriendList.Length > friendAgreeNo)
        {
            stUserAgreeInviteCmd stCmd = new stUserAgreeInviteCmd();
            stCmd.inviteID = applyFriendList[friendAgreeNo].userid;
            stCmd.isAgree = (byte)agreeOrRefuseN;
            NetworkManager.Instance.Send(stCmd);

            stUserRequestAddInviteListCmd stRequestCmd = new stUserRequestAddInviteListCmd();
            NetworkManager.Instance.Send(stRequestCmd);
            if (agreeOrRefuseN == 1)
            {
                main.Instance.MessageBox("已同意好友申请");
            }
            else if (agreeOrRefuseN == 0)
            {
                main.Instance.MessageBox("已拒绝好友申请");
            }
        }
        else
        {
            main.Instance.MessageBox("请先选择一个好友");
        }
    }

    /// <summary>
    /// When the list has entries, this enables the action buttons and clears the empty-list prompt;
    /// otherwise it disables the buttons and shows the prompt.
    /// </summary>
    public void setUIBtn(GridPanelState state)
    {
        switch (state)
        {
            case GridPanelState.friendListState:
                if (friendList == null || friendList.Length == 0)
                {
                    deleteFriendUIBtn.isEnabled = false;
                    noFriendPrompt.text = "当前没有好友";
                }
                else
                {
                    deleteFriendUIBtn.isEnabled = true;
                    noFriendPrompt.text = string.Empty;
                }
                break;
            case GridPanelState.applyFriendListState:
                if (applyFriendList == null || applyFriendList.Length == 0)
                {
                    agreeFriendUIBtn.isEnabled = false;
                    refuseFriendUIBtn.isEnabled = false;
                    noApplyPrompt.text = "当前没有好友申请";
                }
                else
                {
                    agreeFriendUIBtn.isEnabled = true;
                    refuseFriendUIBtn.isEnabled = true;
                    noApplyPrompt.text = string.Empty;
                }
                break;
        }
    }

    public void showInvitePrefab(uint cardId)
    {
        CardAttribute a = new CardAttribute();
        // For a missing id, TryGetValue resets a to its default, and the null check then skips
        // SetObjType.
        ConfigManager.Instance.CardAttributeDic.TryGetValue(cardId, out a);
        if (a != null)
        {
            inviteCard.SetObjType(CardObjType.CardCheck, a);
        }
    }

    #endregion
}
