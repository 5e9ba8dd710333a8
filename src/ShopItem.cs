using UnityEngine;

/// <summary>
/// One row of the shop: the widgets of ThingManager filled from a goods record of the shop config.
/// BuyBtn reads the goods back with GetGoods.
/// </summary>
public class ShopItem : ThingManager
{
    private Goods Data;

    public void InitPanel(Goods data)
    {
        Data = data;
        Label_ThingName.text = data.description;
        Label_NeedCount.text = data.value.ToString();
    }

    public Goods GetGoods()
    {
        return Data;
    }
}
