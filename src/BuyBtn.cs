/*
 * Purchase button placed under a shop or recharge item: after the click guard it reads the item
 * from its parent and passes it to the shop's buy process or to the SDK purchase.
 */
using UnityEngine;
using LitJson;

public class BuyBtn : ButtonBasic
{
    public enum BuyType
    {
        shop,
        recharge
    }
    public BuyType currentType;

    void Start()
    {

    }
    void Update()
    {

    }
    void OnClick()
    {
        if (isTimeClick()) return;

        if (currentType == BuyType.shop)
        {
            ShopItem _item = transform.parent.GetComponent<ShopItem>();
            if (_item == null) return;

            InterfaceMain.Instance.ShopControler.BuyProcess(_item.GetGoods(),false);
        }
        else if (currentType == BuyType.recharge)
        {
            RechargeItem _item = transform.parent.GetComponent<RechargeItem>();
            if (_item == null) return;
            // The SDK purchase is skipped for the ChannelSN version.
            if (main.Instance.ThisVersion != SDKVersion.ChannelSN)
            {
                main.Instance.SDKBuy(_item);
            }
        }
    }
}
