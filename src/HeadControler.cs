/*
 * Top bar of the main screen. It exposes the head sprite and the level and name labels under the
 * HeadPanel child, plus public exp, gold and diamond widgets, and opens the player information
 * view when clicked.
 */
using UnityEngine;

/// <summary>
/// 整合头像，菜单栏两部分
/// </summary>
public class HeadControler : MonoBehaviour {

    public UISlider ExpBar;//经验条
    public UILabel gold;//金币
    public UILabel diamond;//钻石
	// Use this for initialization
	void Start () {
	   
    }

    public void TweenMunu()
    {
    }

	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        InterfaceMain.Instance.ShowPlayerInformation(true);
    }

    //玩家头部显示控件
    public UnityEngine.Transform headRoot
    {
        get
        {
            return transform.FindChild("HeadPanel").transform;
        }
    }


    //头像
    public UISprite head
    {
        get
        {
            return headRoot.FindChild("Head").GetComponent<UISprite>();          
        }
    }


    //等级
    public string level
    {
        get
        {
            return headRoot.FindChild("Level").GetComponent<UILabel>().text;  
        }
        set 
        {
            headRoot.FindChild("Level").GetComponent<UILabel>().text = value;    
        }
    }

    //姓名
    public string name
    {
        get
        {
            return headRoot.FindChild("Name").GetComponent<UILabel>().text;  
        }
        set
        {
            headRoot.FindChild("Name").GetComponent<UILabel>().text = value;    
        }
    }
}
