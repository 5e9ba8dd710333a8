/*
 * On click, starts a PvP fight by passing the rank and name from the linked manager's PvPdata to
 * PvPMain.GOFight.
 */
using UnityEngine;



public class Button_Fight : MonoBehaviour

{      
    #region 公开变量
    public PvPPlayerInfoManager Manager;
    #endregion
    #region 私有变量

    #endregion
    #region MonoBehaviour类内方法

  

    #endregion
    #region 自定义方法

    #region 按键消息处理
  
	void OnClick () 
	{
        PvPMain.Instance.GOFight(Manager.PvPdata.rank,Manager.PvPdata.name);
    }



    #endregion



    #endregion
}
