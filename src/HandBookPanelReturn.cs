using UnityEngine;

/// <summary>
/// 返回到战斗主界面
/// </summary>
public class HandBookPanelReturn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        InterfaceMain.Instance.ShowHandBookPanel(false, HandBookControler.HandBookStyle.cardHandBook);
    }
}
