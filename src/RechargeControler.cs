using UnityEngine;

/// <summary>
/// The diamond shop opened by main.ShowDiamondShop: one row per entry of the pay config, bought
/// through main.SDKBuy by the row's BuyBtn, and the player's diamonds.
/// </summary>
public class RechargeControler : MonoBehaviour
{
    private static RechargeControler s_Instance;

    public GameObject itemGrid;
    public GameObject rechargeItemPrefab;
    public UILabel diamond;

    public RechargeControler()
    {
        s_Instance = this;
    }

    void Start()
    {
        for (int i = 0; i < ConfigManager.Instance.RechargeList.Count; i++)
        {
            GameObject itemTemp = GameObject.Instantiate(rechargeItemPrefab) as GameObject;
            itemTemp.transform.parent = itemGrid.transform;
            itemTemp.transform.localPosition = Vector3.zero;
            itemTemp.transform.localScale = new Vector3(1f, 1f, 1f);
            itemTemp.GetComponent<RechargeItem>().InitPanel(ConfigManager.Instance.RechargeList[i]);
        }
        itemGrid.GetComponent<UIGrid>().Reposition();
        RefreshMoney();
    }

    public void RefreshMoney()
    {
        diamond.text = main.Instance.playInfo.diamond.ToString();
    }

    public static RechargeControler Instance
    {
        get { return s_Instance; }
    }
}
