/*
 * Button that either resets the hun yu or reopens the drum choice, depending on the type from
 * SetChoosetype, which also moves the button and swaps its caption sprite.
 */
using UnityEngine;

public class ReChooseHunyu : MonoBehaviour {

    public enum ReChoosetype
    {
        hunyu,
        wardrum
    }

    public UISprite imgWord;

    /// <summary>
    /// Starts as hunyu, the enum's first member, until SetChoosetype is called.
    /// </summary>
    private ReChoosetype choosetype;

    public void SetChoosetype(ReChoosetype type)
    {
        switch (type)
        {
            case ReChoosetype.hunyu:
                transform.localPosition = new Vector3(235, -248, -1);
                imgWord.spriteName = "rechoose";
                break;
            case ReChoosetype.wardrum:
                transform.localPosition = new Vector3(140, -248, -1);
                imgWord.spriteName = "rechoose2";
                break;
        }
        choosetype = type;
    }

	void OnClick()
    {
        if (choosetype == ReChoosetype.hunyu)
        {
            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "是否重新选择魂玉？");
            main.Instance.MessagePanelManager.handle = delegate()
            {
                stUserResetHunYuCmd resetHunYu = new stUserResetHunYuCmd();
                NetworkManager.Instance.Send(resetHunYu);
                // The hun yu reset is sent to the server and waits behind the loading circle,
                // while the drum branch stays local and only reopens the choice panel through
                // FaneMain.
                main.Instance.LoadingCircle(true);
            };
        }
        else if (choosetype == ReChoosetype.wardrum)
        {
            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "如重新选择战鼓，之前的消耗将不会反还，是否重新选择战鼓？");
            main.Instance.MessagePanelManager.handle = delegate()
            {
                FaneMain.Instance.RechooseWardrum(false);
            };
        }
    }
}
