/*
 * Reward button component whose OnClick message hook contains no statements.
 */
using UnityEngine;



public class Button_Reward : MonoBehaviour
{
    #region 公开变量

    #endregion
    #region 私有变量

    #endregion

    #region 自定义方法

    #region 按键消息处理
    private void OnClick()
    {

    }
       #endregion

    #endregion
}
