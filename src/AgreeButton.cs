using UnityEngine;

public class AgreeButton : MonoBehaviour {
    /// <summary>
    /// Sent to the server as the agree flag: 1 agrees, 0 refuses.
    /// </summary>
    public int agreeOrRefuse;
    // Use this for initialization

    void Start () {

    }
    
    // Update is called once per frame
    void Update () {
	
	}

    void OnClick()
    {
        InterfaceMain.Instance.FriendController.AgreeOrRefuse(agreeOrRefuse);
    }
}
