/*
 * Keeps two purchase counts, one paid in gold and one in diamonds, and writes each count's reward
 * and cost into labels. The buy buttons read these public counts when they send the request.
 */
using UnityEngine;
public class BuyHunYuController : MonoBehaviour
{
    public uint buyJhCountByGold;
    public uint buyJhCountbyDiamond;
    public UILabel jianghunCount1;
    public UILabel jianghuaCount2;
    public UILabel consumeGold;
    public UILabel consumeDiamond;
    void Start()
    {
        buyJhCountByGold = 1;
        buyJhCountbyDiamond = 1;
    }
    void Update()
    {
    }
    public void ChangeShowGold(uint count)
    {
        buyJhCountByGold = count;
        // Each unit gives 100 and costs 20000 gold, so count 3 shows +300 and a cost of 60000.
        jianghunCount1.text = "+" + 100 * buyJhCountByGold + "将魂";
        consumeGold.text = (20000 * buyJhCountByGold).ToString();
    }
    public void ChangeShowDiamond(uint count)
    {
        buyJhCountbyDiamond = count;
        jianghuaCount2.text = "+" + 100 * buyJhCountbyDiamond + "将魂";
        // The diamond price is 100 per unit, so count 3 costs 300.
        consumeDiamond.text = (100 * buyJhCountbyDiamond).ToString();
    }
    /// <summary>
    /// The count buttons (UIButtonMessage): one unit more or one fewer, never fewer than one.
    /// </summary>
    void AddGold()
    {
        ChangeShowGold(buyJhCountByGold + 1);
    }
    void MinusGold()
    {
        // Max keeps the unsigned count from wrapping below zero: count 1 gives Max(1,2) - 1 = 1,
        // and count 4 gives 3.
        ChangeShowGold(System.Math.Max(buyJhCountByGold, 2) - 1);
    }
    void AddDiamond()
    {
        ChangeShowDiamond(buyJhCountbyDiamond + 1);
    }
    void MinusDiamond()
    {
        ChangeShowDiamond(System.Math.Max(buyJhCountbyDiamond, 2) - 1);
    }
    /// <summary>
    /// Resets both counts to one and redraws all four labels, which matches calling
    /// ChangeShowGold(1) and ChangeShowDiamond(1).
    /// </summary>
    public void RefreshBuyHunYuPanel()
    {
        buyJhCountByGold = 1;
        buyJhCountbyDiamond = 1;
        jianghunCount1.text = "+" + 100 * buyJhCountByGold + "将魂";
        consumeGold.text = (20000 * buyJhCountByGold).ToString();

        jianghuaCount2.text = "+" + 100 * buyJhCountbyDiamond + "将魂";
        consumeDiamond.text = (100 * buyJhCountbyDiamond).ToString();
    }
}
