/*
 * On click, calls GoTop10 on the shared PvPMain instance to move to that view.
 */
using UnityEngine;



public class Button_Top10 : MonoBehaviour
{
    #region 公开变量

    #endregion
    #region 私有变量

    #endregion

    #region 自定义方法

    #region 按键消息处理
    private void OnClick()
    {
        PvPMain.Instance.GoTop10();
    }      
    #endregion
    #endregion
}
