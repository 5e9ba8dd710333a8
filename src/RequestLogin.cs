/*
 * Login button handler: takes the trimmed account and password from the parent's
 * AccountLoginControler, stops with a message box if either is empty, and otherwise shows the
 * loading circle and sends the login through NetworkManager.
 */
using UnityEngine;

public class RequestLogin : MonoBehaviour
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
        string loginname = this.transform.parent.GetComponent<AccountLoginControler>().Account.Trim();
        string passwork = this.transform.parent.GetComponent<AccountLoginControler>().Password.Trim();
        if (loginname == null || loginname == string.Empty)
        {
            main.Instance.MessageBox("账号不能为空");
            return;
        }
        else if (passwork == null || passwork == string.Empty)
        {
            main.Instance.MessageBox("密码不能为空");
            return;
        }
        main.Instance.LoadingCircle(true);
        NetworkManager.Instance.AccoutLogin(loginname, passwork,false);
        // The account name is saved and the password is kept on NetworkManager only after the
        // request is sent, so neither is stored when validation fails.
        PlayerPrefs.SetString(PlayerPrefsKey.UserName.ToString(), loginname);
        NetworkManager.Instance.PassWork = passwork;
    }
}
