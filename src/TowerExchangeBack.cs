/*
 * On click, leaves the exchange view through the linked TowerManager's BackToTower, which shows
 * the tower panels and drag menu again.
 */
using UnityEngine;



public class TowerExchangeBack : MonoBehaviour

{      
    #region 公开变量
    public TowerManager Manager;
    #endregion
    #region 私有变量


    #endregion
    #region MonoBehaviour类内方法
    #endregion
    #region 自定义方法

    #region 按键消息处理


	void OnClick () 
	{
        Manager.BackToTower();
	}
    #endregion



    #endregion
}
