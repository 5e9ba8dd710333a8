/*
 * Shows a connection-lost message and handles clicks on it. More than 3 seconds after enabling, a
 * click retries the connection and restarts the count. Earlier clicks only show the loading circle
 * for one second.
 */
using UnityEngine;

public class LoseConnect : MonoBehaviour 
{
	public UILabel Mes;
	private float timing;
	
	#region "event"断线重连失败后执行的函数
	static Callback eg;
	#endregion

	void Update()
	{
		timing+=Time.deltaTime;
	}

	void OnEnable()
	{
		timing=0;
	}

	public void ShowMessage(byte type)
	{
		 if(type==0)
		{
			Mes.text="无法连接服务器\n请在信号良好的地方重试...";
		}
		else
		{
			Mes.text="此账号已在别处登陆\n,将退出游戏";
		}
	}
	void OnClick()
	{
		if(timing>3)
		{
			NetworkManager.Instance.ConnectAgain();
			timing=0;
		}
		else
		{
			main.Instance.LoadingCircle(true);
			UnityTimer.Start(this,1,delegate {
				main.Instance.LoadingCircle(false);
			});
		}
	}
}
