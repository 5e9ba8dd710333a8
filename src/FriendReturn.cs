/*
 * Back button: on the main list it closes the friend window; on a sub-panel it restores the main
 * list and asks the server for a fresh friend list.
 */
using UnityEngine;

public class FriendReturn : MonoBehaviour
{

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
        if (InterfaceMain.Instance.FriendController.isFriendMain)
        {
            InterfaceMain.Instance.ShowFriend(false);
            InterfaceMain.Instance.FriendController.isFriendMain = false;
        }
        else
        {
            InterfaceMain.Instance.FriendController.showFriendMainList();
            stUserRequestFriendListCmd stCmd = new stUserRequestFriendListCmd();
            NetworkManager.Instance.Send(stCmd);
        }
    }
}
