using UnityEngine;



/// <summary>
/// Placeholder button that only shows a coming-soon message.
/// </summary>
public class TowerUpdatePrompt : MonoBehaviour

{      
    #region 公开变量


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
        main.Instance.MessageBox("新模块正在制作中，敬请期待");

	}



    #endregion



    #endregion
}
