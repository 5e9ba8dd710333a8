/*
 * Click handlers for the mop-up UI. Mapbuttonmopup opens a map's mop-up, or, when its UIButton is
 * disabled, shows a tip whose text differs for Maptype 3. MopUpButton passes a click on to the
 * MopUpMain method that matches its Type.
 */
using UnityEngine;

/// <summary>
/// 扫荡按钮
/// </summary>
public class Mapbuttonmopup : MonoBehaviour {

	public MapDargController manager;

	void OnClick()
	{
		if(!GetComponent<UIButton>().enabled) 
		{
			if(manager.Maptype==3)
				main.Instance.ShowTips("活动地图不能进行扫荡");
			else
				main.Instance.ShowTips("完成本关三星胜利条件后开启");
			return;
		}
		manager.MopUpOnClick ();
	}

}
public class MopUpButton : MonoBehaviour {

	public MopUpMain Manager;

	public MopUpButtonType Type;
	
	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnClick()
	{
		switch(Type)
		{
		case MopUpButtonType.Colse:
			Manager.CloseButton();
			break;
		case MopUpButtonType.Left:
			Manager.LeftButton();
			break;
		case MopUpButtonType.Right:
			Manager.RightButton();
			break;
		case MopUpButtonType.Start:
			Manager.StartMopUpButton();
			break;
		}
	}

	public enum MopUpButtonType
	{
		Colse,
		Left,
		Right,
		Start,
	}
}
