using UnityEngine;

public class ChangePlayerHead : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    private void OnClick()
    {
        // Opens the handbook in head-icon mode so the chosen card becomes the player's avatar.
        InterfaceMain.Instance.ShowHandBookPanel(true, HandBookControler.HandBookStyle.setHeadIcon);
       
    }
}
