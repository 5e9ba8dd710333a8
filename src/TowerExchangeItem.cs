/*
 * Shows one entry of the tower exchange shop and buys it. InitPanel must run first, because
 * BuyItem and the click tip both read the stored data. The price is checked against the camp
 * points shown by TowerManager, not against a stored balance.
 */
using UnityEngine;



public class TowerExchangeItem : MonoBehaviour

{
    public UISprite Icon;
    public UILabel pricelabel;
    public UILabel name;
    private ARideShopItemData Data;


    #region MonoBehaviour类内方法
    #endregion
    #region 自定义方法

    #region 按键消息处理
    public void InitPanel(ARideShopItemData data) {
        Data = data;
        Icon.spriteName = data.icon;
        pricelabel.text = "*" + data.value;
        name.text = data.name;
    }
    public void BuyItem()
    {
        // The balance is parsed from the tower's counter label for this item's group, which is
        // 1-based. After sending, the label is lowered locally, e.g. 25 with price 10 shows 15.
        uint count = uint.Parse(MapMain.Instance.TowerManager.HaveGoupCount[Data.group - 1].text);
        if (count < Data.value)
        {
            main.Instance.MessageBox("阵营点不足,无法兑换!");
            return;
        }
        stUserExchangeYqdqShopCmd cmd = new stUserExchangeYqdqShopCmd();
        cmd.id = Data.id;
        NetworkManager.Instance.Send(cmd);
        main.Instance.MessageBox("兑换成功,请到背包中查看");
        MapMain.Instance.TowerManager.HaveGoupCount[Data.group - 1].text =  (count - Data.value).ToString();
    }
	void OnClick () 
	{
        main.Instance.ShowTips(Data.des);
    }
    #endregion



    #endregion
}
