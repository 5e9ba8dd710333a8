/*
 * Pairs a wipe-off button with its cost label. Init puts the button in Wipeoff mode priced with
 * the first cost entry, and SetCost prints any later price.
 */
using UnityEngine;



public class WipeoffButtonPanelController : MonoBehaviour

{      
    #region 公开变量
    public WipeoffButton button;
    public UILabel Cost;
    #endregion
    #region 私有变量


    #endregion
    #region 自定义方法
    public void SetCost(uint value)
    {
        Cost.text = value.ToString();
    }
    public void Init()
    {
        Cost.text = ConfigManager.Instance.yqdqdarwcardcostDic[1].Cost.ToString();
        button.SetButtonType(wipeoffbuttontype.Wipeoff);
    }
    #region 按键消息处理



    #endregion



    #endregion
}
