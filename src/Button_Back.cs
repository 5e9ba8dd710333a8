/*
 * Click handler that sends the player back to the PvP screen through the shared PvPMain instance.
 */
using UnityEngine;



public class Button_Back : MonoBehaviour
{
    #region 公开变量

    #endregion
    #region 私有变量

    #endregion

    #region 自定义方法

    #region 按键消息处理
    private void OnClick()
    {
        PvPMain.Instance.RetrunToPvP();
    }     
    #endregion
    #endregion
}
