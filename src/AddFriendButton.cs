/*
 * Checks the typed name and sends an add-friend request to the server.
 */
using UnityEngine;

public class AddFriendButton : MonoBehaviour {

    public UIInput addName;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The checks run in order (empty name, own name, existing friend), and each one shows a
    /// message and stops. A name of only spaces trims to empty and is rejected.
    /// </summary>
    void OnClick()
    {
        string name = addName.text.Trim();
        if (name == null || name == string.Empty)
        {
            main.Instance.MessageBox("名字不能为空");
            return;
        }
        if (name == main.Instance.playInfo.name)
        {
            main.Instance.MessageBox("名字不能与自己相同");
            return;
        }
        if (InterfaceMain.Instance.FriendController.haveFriend(name))
        {
            main.Instance.MessageBox("您已经添加过此好友");
            return; 
        }

        stUserAddFriendCmd stCmd = new stUserAddFriendCmd();
        stCmd.name = name;
        NetworkManager.Instance.Send(stCmd);
        // This method only shows a pending message and handles no result itself.
        main.Instance.MessageBox("添加好友验证中......");
    }
}
