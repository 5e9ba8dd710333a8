using UnityEngine;

public class AccountLoginControler : LoginControlerBase
{
    public string Account
    {
        get
        {
            // Read and written through the child named "Input_Account"; renaming that child breaks
            // this property.
            return transform.FindChild("Input_Account").GetComponent<UIInput>().text;
        }
        set
        {
            transform.FindChild("Input_Account").GetComponent<UIInput>().text = value;
        }
    }
    public string Password
    {
        get
        {
            return transform.FindChild("Input_Password").GetComponent<UIInput>().text;
        }
        set
        {
            transform.FindChild("Input_Password").GetComponent<UIInput>().text = value;
        }
    }

    public AccountLoginControler()
    {

    }
	// Use this for initialization
	void Start () {
        SetSelectedServer();

        // Fields are filled only when the user name is saved and this run holds the password; one
        // alone is ignored.
        if (PlayerPrefs.HasKey(PlayerPrefsKey.UserName.ToString()) &&
            NetworkManager.Instance.PassWork != null)
        {
            Account = PlayerPrefs.GetString(PlayerPrefsKey.UserName.ToString());
            Password = NetworkManager.Instance.PassWork;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void SetSelectedServer()
    {

    }
}
