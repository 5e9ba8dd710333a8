/*
 * Register button handler: reads the trimmed account, password and confirmation from the parent's
 * RegisteredControler and checks them in order, stopping at the first failure with a tip beside
 * that field. Valid input becomes a register command sent through NetworkManager, and the account
 * and password are then kept the same way the login handler keeps them.
 */
using UnityEngine;

public class RequestRegister : MonoBehaviour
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
        string logincount = this.transform.parent.GetComponent<RegisteredControler>().Count.Trim();
        string passwork1 = this.transform.parent.GetComponent<RegisteredControler>().PassWork.Trim();
        string passwork2 = this.transform.parent.GetComponent<RegisteredControler>().PassWorkDouble.Trim();
        // Tips are cleared first so that a tip left by an earlier click disappears once its field
        // passes.
        this.transform.parent.GetComponent<RegisteredControler>().CoutTip = string.Empty;
        this.transform.parent.GetComponent<RegisteredControler>().PassWorkTip = string.Empty;
        this.transform.parent.GetComponent<RegisteredControler>().PassWorkDoubleTip = string.Empty;
        if (logincount == null || logincount == string.Empty)
        {
            this.transform.parent.GetComponent<RegisteredControler>().CoutTip = "用户名不能为空";
            return;
        }
        // The length is counted after trimming, and 6 to 20 inclusive passes, so 5 characters fail
        // and 20 pass.
        if (passwork1.Length < 6 || passwork1.Length > 20)
        {
            this.transform.parent.GetComponent<RegisteredControler>().PassWorkTip = "密码最低6位最高20位";
            return;
        }
        if (passwork2 != passwork1)
        {
            this.transform.parent.GetComponent<RegisteredControler>().PassWorkDoubleTip = "两次输入的密码不一致";
            return;
        }

        stUserRequestRegisterAccountCmd cmd = new stUserRequestRegisterAccountCmd();
        cmd.account =logincount;
        cmd.passwd = passwork1;
        // The account string also serves as the display name.
        cmd.name = logincount;
        cmd.platformID = main.Instance.GetplatformID();
        NetworkManager.Instance.Send(cmd);
        main.Instance.LoadingCircle(true);
        PlayerPrefs.SetString(PlayerPrefsKey.UserName.ToString(), logincount);
        NetworkManager.Instance.PassWork = passwork1;
    }
}
