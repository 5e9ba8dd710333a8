/*
 * Handles a back click on a login panel. It clears the text fields of whichever account-login or
 * registration controller sits on the parent. It then logs out and logs in again through
 * NetworkManager, and switches the login screen to the guest view.
 */
using UnityEngine;

public class AccountLoginReturn : MonoBehaviour {
    public AccountLoginReturn()
    {
    }

    void OnClick()
    {
        if(transform.parent.GetComponent<AccountLoginControler>() != null)
        {
            transform.parent.GetComponent<AccountLoginControler>().Account = string.Empty;
            transform.parent.GetComponent<AccountLoginControler>().Password = string.Empty;
        }

        if(transform.parent.GetComponent<RegisteredControler>() != null)
        {
	        transform.parent.GetComponent<RegisteredControler>().CoutTip = string.Empty;
	        transform.parent.GetComponent<RegisteredControler>().PassWorkTip = string.Empty;
	        transform.parent.GetComponent<RegisteredControler>().PassWorkDoubleTip = string.Empty;
        }

        NetworkManager.Instance.Logout();
        NetworkManager.Instance.Login();

        LoginMain.Instance.ShowGuestLogin();
    }
}
