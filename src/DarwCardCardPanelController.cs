using UnityEngine;

/// <summary>
/// One reward card of the tower's card-draw panel. Its slot index matches WipeoffButtonPanels.
/// A tap goes to TowerManager.ClickCard. On shuffle the card face fades out, the card moves to
/// the shuffle point and back (CardPos from the slot to the point), then TowerManager.CardMoveEnd.
/// </summary>
public class DarwCardCardPanelController : MonoBehaviour
{
    #region 公开变量
    public CardManager Card;            //奖励的卡牌
    public TweenColor[] CardColor;      //洗牌时卡面隐去
    public TweenPosition CardPos;       //洗牌时的移动
    public GameObject WipeoffImg;       //已消除的标记
    public byte Index;                  //卡位序号
    [HideInInspector]
    public uint Rewardid;
    [HideInInspector]
    public bool isWipeoff;
    #endregion
    #region 私有变量
    private bool moveForward;
    #endregion

    /// <summary>
    /// The reward's ItemID is a card id.
    /// </summary>
    public void Init(uint rewardId)
    {
        Rewardid = rewardId;
        isWipeoff = false;
        SetWipeoffCard(false);
        uint cardid = ConfigManager.Instance.RewardDataDic[rewardId].ItemID;
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardid))
        {
            Card.SetObjType(CardObjType.CardCheck, ConfigManager.Instance.CardAttributeDic[cardid]);
        }
        else
        {
            Debug.LogError("card.xml not exists cardid :" + cardid);
        }
        Card.SetAlpha();
    }

    public void SetWipeoffCard(bool wipeoff)
    {
        WipeoffImg.SetActive(wipeoff);
    }

    public void ColorAnim()
    {
        foreach (TweenColor color in CardColor)
        {
            color.from = new Color(1, 1, 1, 1);
            color.to = new Color(1, 1, 1, 0);
            color.Reset();
            color.Play(true);
        }
    }

    public void MoveAnim(bool forward)
    {
        moveForward = forward;
        CardPos.eventReceiver = gameObject;
        CardPos.callWhenFinished = "MoveEnd";
        CardPos.Play(forward);
    }

    void MoveEnd()
    {
        if (moveForward)
        {
            MoveAnim(false);
        }
        else
        {
            MapMain.Instance.TowerManager.CardMoveEnd(Index);
        }
    }

    void OnClick()
    {
        MapMain.Instance.TowerManager.ClickCard(Rewardid, Index);
    }
}
