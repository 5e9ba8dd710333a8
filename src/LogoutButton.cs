using UnityEngine;

public class LogoutButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnClick()
	{
		// Makes the next inventory open request item info again.
		InterfaceMain.Instance.isSamePlayer=false;

        // Platform SDK builds log out through the SDK; the two listed versions disconnect here and
        // load the login scene.
        if (main.Instance.ThisVersion != SDKVersion.iOSLocal && main.Instance.ThisVersion != SDKVersion.ipay)
			{
			//调用平台注销
			main.Instance.SDKLoginOut();
		}else
		{
			NetworkManager.Instance.Logout();
			main.Instance.LoadLeveL(Level.Login);
		}
	}
}
