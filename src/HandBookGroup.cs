/*
 * One tab button of the handbook panel. A click passes its handBookGroupType to InterfaceMain, and
 * HandBookControler then calls SetStyle and SetSelect on every tab. SetStyle switches the
 * Background sprite between faction art for the card and head-icon modes and element art for magic
 * mode. SetSelect shows or hides the Selecting child.
 */
using UnityEngine;

/// <summary>
/// 掌控图鉴群组信息
/// </summary>
public class HandBookGroup : MonoBehaviour {    

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        InterfaceMain.Instance.ChangeHandBookGroup(handBookGroupType);			
    }


    /// <summary>
    /// This value plus 1 is the tab number HandBookControler stores, and it should match the tab's
    /// index in handBookGroup.
    /// </summary>
    public HandBookGroupType handBookGroupType;

    public UISprite backGround
    {
        get
        {
            // The child is looked up by name on every access, with no caching.
            return transform.FindChild("Background").GetComponent<UISprite>();
        }
    }

    public UISprite selected
    {
        get
        {
            return transform.FindChild("Selecting").GetComponent<UISprite>();
        }
    }

    public void SetStyle(HandBookControler.HandBookStyle style)
    {
        // Head-icon mode shares the card art because it lists cards.
        if ((style == HandBookControler.HandBookStyle.cardHandBook) || (style == HandBookControler.HandBookStyle.setHeadIcon))
        {
            switch (handBookGroupType)
            {
                case HandBookGroupType.wei:
                    {
                        backGround.spriteName = "wei";
                        break;
                    }
                case HandBookGroupType.shu:
                    {
                        backGround.spriteName = "shu";
                        break;
                    }
                case HandBookGroupType.wu:
                    {
                        backGround.spriteName = "wu";
                        break;
                    }
                case HandBookGroupType.qun:
                    {
                        backGround.spriteName = "qun";
                        break;
                    }
            } 
        }
        else if (style == HandBookControler.HandBookStyle.magicHandBook)
        {
            // In magic mode the same four tabs map to four element sprites.
            switch (handBookGroupType)
            {
                case HandBookGroupType.wei:
                    {
                        backGround.spriteName = "feng";
                        break;
                    }
                case HandBookGroupType.shu:
                    {
                        backGround.spriteName = "huo";
                        break;
                    }
                case HandBookGroupType.wu:
                    {
                        backGround.spriteName = "shui";
                        break;
                    }
                case HandBookGroupType.qun:
                    {
                        backGround.spriteName = "tu";
                        break;
                    }
            }
        }
    }

    public void SetSelect(bool select)
    {
        if (select)
        {
            // Only the Selecting child is toggled; Background is left as it is.
            selected.gameObject.SetActive(true);
        }
        else
        {
            selected.gameObject.SetActive(false);
        }
    }

    //图鉴群组的类型
    public enum HandBookGroupType
    {
        wei = 0,
        shu = 1,
        wu = 2,
        qun = 3,
    }
}
