using UnityEngine;

public class AccountLogin : MonoBehaviour {

    public AccountLogin()
    {

    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // Only appstore and ipay builds use the in-game account panel; every other build goes
        // through the SDK login.
        if(main.Instance.ThisVersion != SDKVersion.appstore &&
           main.Instance.ThisVersion != SDKVersion.ipay)
        {
            main.Instance.SDKLogin();
            return;
        }
        else
        {
            LoginMain.Instance.ShowAccountLogin();
        }
    }
}
