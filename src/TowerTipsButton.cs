using UnityEngine;



/// <summary>
/// Opens the tower help panel when clicked.
/// </summary>
public class TowerTipsButton : MonoBehaviour

{      
    #region 公开变量
    public GameObject towerTipsPanel;
    #endregion
    #region 私有变量


    #endregion
    #region MonoBehaviour类内方法
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
    #endregion
    #region 自定义方法

    #region 按键消息处理


	void OnClick () 
	{
        towerTipsPanel.SetActive(true);

	}
    #endregion



    #endregion
}
