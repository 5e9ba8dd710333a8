using UnityEngine;

/// <summary>
/// 图鉴菜单返回按钮
/// </summary>
public class HandBookMenuReturn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        InterfaceMain.Instance.ShowHandBookMenu(false);
    }
}
