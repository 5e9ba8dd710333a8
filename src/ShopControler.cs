using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The shop panel. Tab 1 lists the card goods of the shop config, any other tab the item goods.
/// A purchase sends the goods' itemID; the reply comes back through InterfaceMain.ShopBuyReturn.
/// </summary>
public class ShopControler : InterfacePanelBasic
{
    public GameObject itemGrid;
    public GameObject shopItemPrefab;
    public UILabel diamond;
    public UILabel gold;

    // The last goods sent, which Rebuy in the card animation buys again.
    private Goods lastGoods;

    void OnEnable()
    {
        ShowPanel();
        initShop(1);
        RefreshInfo();
    }

    public void initShop(int type)
    {
        // Same split as the config reader: type 1 is cards, everything else items.
        List<Goods> goodsList = ConfigManager.Instance.ShopListItem;
        if (type == 1)
        {
            goodsList = ConfigManager.Instance.ShopListCard;
        }
        for (int i = itemGrid.transform.GetChildCount(); i > 0; i--)
        {
            DestroyImmediate(itemGrid.transform.GetChild(i - 1).gameObject);
        }
        for (int i = 0; i < goodsList.Count; i++)
        {
            GameObject itemTemp = GameObject.Instantiate(shopItemPrefab) as GameObject;
            itemTemp.transform.parent = itemGrid.transform;
            itemTemp.transform.localPosition = Vector3.zero;
            itemTemp.transform.localScale = new Vector3(1f, 1f, 1f);
            itemTemp.GetComponent<ShopItem>().InitPanel(goodsList[i]);
        }
        itemGrid.GetComponent<UIGrid>().Reposition();
    }

    public void RefreshInfo()
    {
        diamond.text = main.Instance.playInfo.diamond.ToString();
        gold.text = main.Instance.playInfo.gold.ToString();
    }

    /// <summary>
    /// rebuy repeats the last purchase and ignores goods. The server checks the price; the loading
    /// circle stays until its reply.
    /// </summary>
    public void BuyProcess(Goods goods, bool rebuy)
    {
        if (rebuy)
        {
            goods = lastGoods;
        }
        if (goods == null)
        {
            return;
        }
        lastGoods = goods;
        stUserExchangeItemCmd cmd = new stUserExchangeItemCmd();
        cmd.itemID = goods.itemID;
        NetworkManager.Instance.Send(cmd);
        main.Instance.LoadingCircle(true);
    }
}
