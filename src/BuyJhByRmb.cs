/*
 * Diamond purchase button. It checks that the player has 100 diamonds per chosen unit, then sends
 * the purchase with isRmb 1. It also shows the loading circle and sets HunYuControler's state to
 * buy.
 */
using UnityEngine;
public class BuyJhByRmb : MonoBehaviour
{
    public HunYuControler hunYuControler;
    public BuyHunYuController buyHunYuController;
    void Start()
    {
    }
    void Update()
    {
    }
    void OnClick()
    {
        if (main.Instance.playInfo.diamond < buyHunYuController.buyJhCountbyDiamond * 100)
        {
            main.Instance.MessageBox("元宝不足,请充值后操作。");
            return;
        }
        stUserBuyJiangHunCmd cmd=new stUserBuyJiangHunCmd();
        cmd.isRmb = 1;
        cmd.count = buyHunYuController.buyJhCountbyDiamond;
        NetworkManager.Instance.Send(cmd);
        main.Instance.LoadingCircle(true);
        hunYuControler.currentOperateState = HunYuControler.OperateState.buy;
    }
}
