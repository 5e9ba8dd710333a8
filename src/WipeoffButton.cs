/*
 * Holds one card's button on the draw panel together with its mode: Wipeoff, Cancel, Darw or
 * Unenable. SetButtonType enables the UIButton on ButtonImg's parent and swaps the sprite for the
 * first three modes. Unenable only disables the button and keeps the last sprite. On click the
 * button passes its current mode and Buttonindex to TowerManager.WipeButtonOnClick, which decides
 * the action and sets the next mode.
 */
using UnityEngine;



public class WipeoffButton : MonoBehaviour

{      
    #region 公开变量
    public UISprite ButtonImg;
    public  byte Buttonindex;
    private wipeoffbuttontype Buttontype;
    #endregion
    #region 私有变量



    #endregion
    #region MonoBehaviour类内方法

    #endregion
    #region 自定义方法
     public void SetButtonType(wipeoffbuttontype type)
    {
        Buttontype = type;
        switch (type)
        {
            case wipeoffbuttontype.Wipeoff:
                ButtonImg.transform.parent.GetComponent<UIButton>().isEnabled = true;
                ButtonImg.spriteName = "darwcard_wipeoffButton";
                break;
            case wipeoffbuttontype.Cancel:
                ButtonImg.transform.parent.GetComponent<UIButton>().isEnabled = true;
                ButtonImg.spriteName = "darwcard_cancelButton";
                break;
            case wipeoffbuttontype.Darw:
                ButtonImg.transform.parent.GetComponent<UIButton>().isEnabled = true;
                ButtonImg.spriteName = "darwcard_getcardButton";
                break;
            case wipeoffbuttontype.Unenable:
                ButtonImg.transform.parent.GetComponent<UIButton>().isEnabled = false;
                break;
        }
    }
    public wipeoffbuttontype GetbuttonType()
    {
        return Buttontype;
    }
    #region 按键消息处理
	void OnClick () 
	{
        MapMain.Instance.TowerManager.WipeButtonOnClick(Buttontype, Buttonindex);
   }



    #endregion



    #endregion
}
