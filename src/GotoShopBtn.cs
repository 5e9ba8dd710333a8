using UnityEngine;

public class GotoShopBtn : MonoBehaviour
{
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnClick()
    {
        // The item panel starts its close tween and the shop opens at once, then switches to tab
        // 2.
        InterfaceMain.Instance.ShowItemPanel(false);
        InterfaceMain.Instance.ShowShop(true);
        InterfaceMain.Instance.ShopControler.initShop(2);
    }
}
