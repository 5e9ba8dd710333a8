/*
 * One grid cell of the handbook. InitHandBook puts it in a not-owned state with a placeholder
 * sprite and a hidden star bar. SetHandBook then marks it owned, loads the real icon and sizes the
 * star bar from config data. Clicks act only on owned cells: in head-icon mode the card becomes
 * the player's head and the panel closes; otherwise the card or magic detail view opens.
 */
using UnityEngine;

/// <summary>
/// 可显示预览头像，卡片，法术图鉴
/// </summary>
public class HandBookItem : MonoBehaviour {

    /// <summary>
    /// Full card or magic id, used directly as the key into CardAttributeDic or MagicDataDic.
    /// </summary>
    private uint handBookId;//加点卡牌ID
	private HandBookControler.HandBookStyle handBookType;//图鉴的样式（设置头像，卡片图鉴，法术图鉴）

    /// <summary>
    /// Set only by SetHandBook; OnClick ignores cells where it is false.
    /// </summary>
    private bool isOwn;//是否拥有过

	public UISprite star
	{
		get
		{
			return transform.FindChild("Img_CardStar").GetComponent<UISprite>();
		}
	}

    public UISprite icon
    {
        get
        {
            return transform.FindChild("headIcon").GetComponent<UISprite>();
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // Head-icon mode is checked first, so an owned cell there sets the head instead of opening
        // a view.
        if (isOwn && (handBookType == HandBookControler.HandBookStyle.setHeadIcon))
        {
            stUserSetHeadCmd cmd = new stUserSetHeadCmd();
            cmd.head = handBookId;
            NetworkManager.Instance.Send(cmd);
            InterfaceMain.Instance.ShowHandBookPanel(false, HandBookControler.HandBookStyle.setHeadIcon);
        }else if (isOwn)
        {
            if (handBookType == HandBookControler.HandBookStyle.cardHandBook)
            {
                // Indexes the dictionary directly; a cell only becomes owned after SetHandBook has
                // read the same key.
                main.Instance.CheckCardView(ConfigManager.Instance.CardAttributeDic[handBookId]);
            }else if(handBookType == HandBookControler.HandBookStyle.magicHandBook)
            {
                main.Instance.CheckMagicView(ConfigManager.Instance.MagicDataDic[handBookId]);
            }
        }
    }

    //初始化图鉴
    public void InitHandBook(uint id, HandBookControler.HandBookStyle type, byte magicStyle = 1)
    {
        handBookType = type;
        handBookId = id;
        // Reset on every init because rows are reused across tabs.
        isOwn = false;

        star.gameObject.SetActive(false);

        if (type == HandBookControler.HandBookStyle.cardHandBook || type==HandBookControler.HandBookStyle.setHeadIcon)
        {
            icon.spriteName = "pic";
        }
        else if (type == HandBookControler.HandBookStyle.magicHandBook)
        {
            // magicStyle is the magic tab number 1 to 4; any other value keeps the previous
            // sprite.
            switch (magicStyle)
            {
                case 1:
                    {
                        icon.spriteName = "magic_feng";
                        break;
                    }
                case 2:
                    {
                        icon.spriteName = "magic_huo";
                        break;
                    }
                case 3:
                    {
                        icon.spriteName = "magic_shui";
                        break;
                    }
                case 4:
                    {
                        icon.spriteName = "magic_tu";
                        break;
                    }
            }
        }
    }

    //设置已获得的卡牌
    //样式有：设置头像，卡片图鉴，法术图鉴
    public void SetHandBook(HandBookControler.HandBookStyle style)
    {
        // The star bar's x scale is the rating times 18, so quality 3 gives 54; y and z are kept.
        star.gameObject.SetActive(true);
        if (style == HandBookControler.HandBookStyle.cardHandBook)
        {
            star.transform.localScale = new Vector3((int)ConfigManager.Instance.CardAttributeDic[handBookId].quality * 18, star.transform.localScale.y, star.transform.localScale.z);
            main.Instance.ShowIconByID(icon, ConfigManager.Instance.CardAttributeDic[handBookId].icon);
        }
        else if (style == HandBookControler.HandBookStyle.magicHandBook)
        {
            star.transform.localScale = new Vector3(ConfigManager.Instance.MagicDataDic[handBookId].star * 18, star.transform.localScale.y, star.transform.localScale.z);
            main.Instance.ShowIconByID(icon, ConfigManager.Instance.MagicDataDic[handBookId].ico);
        }else if(style == HandBookControler.HandBookStyle.setHeadIcon)
        {
            // Head-icon cells shrink the bar to 0.1 instead of showing a rating.
            star.transform.localScale = new Vector3(0.1f, star.transform.localScale.y, star.transform.localScale.z);
            main.Instance.ShowIconByID(icon, ConfigManager.Instance.CardAttributeDic[handBookId].icon);
        }
        isOwn = true;
    }
}
