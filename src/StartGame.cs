/*
 * Start button for guest play: if a Guest preference is saved, it logs in with that value, an
 * empty password and the guest flag; otherwise it sends a stUserRequestGuestCountCmd.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        if (PlayerPrefs.HasKey(PlayerPrefsKey.Guest.ToString()))
        {
            main.Instance.LoadingCircle(true);
            NetworkManager.Instance.AccoutLogin(PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString()), string.Empty,true);
        }
        else
        {
            stUserRequestGuestCountCmd cmd = new stUserRequestGuestCountCmd();
            NetworkManager.Instance.Send(cmd);
        }
    }
}
