/*
 * Guest login screen; InitSDKLogin hides the no-account start button and moves the account start
 * button down to y=-185.
 */
using UnityEngine;

public class GuestLoginControler : LoginControlerBase
{
    public GameObject startNoAccount;

    public GameObject startWithAcount;

    public void InitSDKLogin()
    {
        startNoAccount.SetActive(false);
        startWithAcount.transform.localPosition = new Vector3(0, -185, -1);
    }
}
