using UnityEngine;

public class DeleteFriendBtn : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Passes the selected index; deleteFriend validates it.
    /// </summary>
    void OnClick()
    {
        InterfaceMain.Instance.FriendController.deleteFriend(InterfaceMain.Instance.FriendController.friendDeleteNo);
    }
}
