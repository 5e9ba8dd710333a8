using UnityEngine;

/// <summary>
/// One row of the diamond shop, filled from a pay config entry. Its BuyBtn hands the row to
/// main.SDKBuy.
/// </summary>
public class RechargeItem : MonoBehaviour
{
    public UISprite Icon;
    public UILabel nameLabel;
    public UILabel pricelabel;

    public void InitPanel(Rmb data)
    {
        Icon.spriteName = data.iconid;
        nameLabel.text = data.name;
        pricelabel.text = data.price.ToString();
    }
}
