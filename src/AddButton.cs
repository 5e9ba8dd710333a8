/*
 * One click handler for three top-bar buttons chosen by Addtype: 1 requests the event info and
 * marks panel 4 to open, 2 opens the diamond shop, 3 offers to buy action points.
 */
using UnityEngine;

public class AddButton : MonoBehaviour
{
    //1.连续充值，2.钻石按钮，3.行动力
    public byte Addtype;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnClick()
    {
        switch (Addtype)
        {
            case 1:
                stUserRequestHotInfoCmd HotactRequest = new stUserRequestHotInfoCmd();
                NetworkManager.Instance.Send(HotactRequest);
                InterfaceMain.Instance.HotactManager.NowopenPanel = 4;
                break;
            case 2:
                main.Instance.ShowDiamondShop(true);
                break;
            case 3:
                // At 1000 or more action points only the full message shows; otherwise the offer
                // appears when CheckDiamond passes for 50.
                if (main.Instance.playInfo.action >= 1000)
                {
                    main.Instance.MessageBox("行动力已满.");
                    return;
                }
                if (main.Instance.CheckDiamond(50, MessagePanelStr.AddAction)) main.Instance.AddActionMessagePanel("增加100点行动力需要50元宝");
                break;
        }
    }
}
