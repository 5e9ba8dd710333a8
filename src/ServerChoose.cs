/*
 * A server entry named by its first child label; clicking it saves that name under the Server
 * preference key, logs in again and returns to the guest login screen.
 */
using UnityEngine;

public class ServerChoose : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    public string ServerName
    {
        get
        {
            return this.GetComponentInChildren<UILabel>().text;
        }
        set
        {
            this.GetComponentInChildren<UILabel>().text = value;
        }
    }
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        PlayerPrefs.SetString(PlayerPrefsKey.Server.ToString(), ServerName);
        NetworkManager.Instance.Login();
        LoginMain.Instance.ShowGuestLogin();
    }
}
