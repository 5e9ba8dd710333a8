/*
 * Gold purchase button. It checks that the player has 20000 gold per chosen unit, then sends the
 * purchase with isRmb 0. It also shows the loading circle and sets HunYuControler's state to buy.
 */
using UnityEngine;
public class BuyJhByGold : MonoBehaviour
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
        if (main.Instance.playInfo.gold < buyHunYuController.buyJhCountByGold * 20000)
        {
            main.Instance.MessageBox("游戏币不足。");
            return;
        }
        stUserBuyJiangHunCmd cmd = new stUserBuyJiangHunCmd();
        cmd.isRmb = 0;
        cmd.count = buyHunYuController.buyJhCountByGold;
        NetworkManager.Instance.Send(cmd);
        main.Instance.LoadingCircle(true);
        hunYuControler.currentOperateState = HunYuControler.OperateState.buy;
    }
}
