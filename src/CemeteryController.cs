/*
 * Animates a single card image from one of two start positions to a stack, battlefield or hand
 * slot, using positions from BattleMain.FindPosByIndex. Each move records the slot and card uid
 * and starts a tween whose finish callback comes from BattleMain.FindFunction. The finish handlers
 * hide the image, restore its alpha and report MoveEnd with the side chosen at the start. Because
 * the slot and uid live in fields, a new move started before the last one finishes overwrites
 * them.
 */
using UnityEngine;

public class CemeteryController : MonoBehaviour
{
    public TweenColor CardColor;
    public TweenPosition CardPos;
    public UISprite cardimg;
    int CemeteryPos;//0代表卡组。1代表墓地。
    /// <summary>
    /// Target slot of the current battle or hand move, read by the finish handlers.
    /// </summary>
    int MovePos;
    uint MoveCarduid;

    /// <summary>
    /// Tweens from the current local position to Topos over 0.3 times BattleSpeed; when isNeedHide
    /// is set, the color tween runs for the same time. Calling Reset before Play restarts each
    /// tween from its start values.
    /// </summary>
    public void Move(Vector3 Topos, ActionType CallWhenFinished, bool isNeedHide)
    {
        CardPos.from = transform.localPosition;
        CardPos.to = Topos;
        CardPos.duration = 0.3f * BattleMain.Instance.BattleSpeed;
        CardPos.callWhenFinished = BattleMain.Instance.FindFunction(CallWhenFinished);
        if (isNeedHide)
        {
            CardColor.duration = 0.3f * BattleMain.Instance.BattleSpeed;
            CardColor.Reset();
            CardColor.Play(true);
        }
        CardPos.Reset();
        CardPos.Play(true);
    }

    public void MoveToStack(int pos, uint carduid)
    {
        MoveCarduid = carduid;
        // Slots below 10 start at position 30 and head to 32 with side 0; other slots start at 31
        // and head to 33 with side 1.
        if (pos < 10)
        {
            CemeteryPos = 0;
            //需要图片
            transform.localPosition = BattleMain.Instance.FindPosByIndex(30, CardType.CenterCard);
            cardimg.enabled = true;
            Move(BattleMain.Instance.FindPosByIndex(32, CardType.CenterCard), ActionType.Cemetery, true);
        }
        else
        {
            CemeteryPos = 1;
            transform.localPosition = BattleMain.Instance.FindPosByIndex(31, CardType.CenterCard);
            cardimg.enabled = true;
            Move(BattleMain.Instance.FindPosByIndex(33, CardType.CenterCard), ActionType.Cemetery, true);
        }
    }

    void CallWhenFinishedToCemetery()
    {
        cardimg.enabled = false;
        SetAlpha();
        // BattleMain receives CemeteryPos as the position, not the slot.
        BattleMain.Instance.MoveEnd(CemeteryPos, CardType.CemeteryCard, MoveCarduid);
    }

    public void MoveToBattle(int pos, uint carduid)
    {
        MovePos = pos;
        MoveCarduid = carduid;
        if (pos < 10)
        {
            CemeteryPos = 0;
            //需要图片
            transform.localPosition = BattleMain.Instance.FindPosByIndex(30, CardType.CenterCard);
            cardimg.enabled = true;
            Move(BattleMain.Instance.FindPosByIndex(pos, CardType.CenterCard), ActionType.ToBattle, true);
        }
        else
        {
            CemeteryPos = 1;
            transform.localPosition = BattleMain.Instance.FindPosByIndex(31, CardType.CenterCard);
            cardimg.enabled = true;
            Move(BattleMain.Instance.FindPosByIndex(pos, CardType.CenterCard), ActionType.ToBattle, true);
        }
    }

    void CallWhenFinishedToBattle()
    {
        cardimg.enabled = false;
        SetAlpha();
        // The battlefield slot gets the moved card's data and base stats before it is shown, and
        // only then is BattleMain told that the move ended.
        BattleMain.Instance.GetCenterCoroller(MovePos).card = BattleMain.Instance.FindCardInfoByUID(MoveCarduid);
        BattleMain.Instance.GetCenterCoroller(MovePos).InitHpATT();
        BattleMain.Instance.ShowCard(MovePos, CardType.CenterCard);
        BattleMain.Instance.MoveEnd(CemeteryPos, CardType.CemeteryCard, MoveCarduid);
    }
    //抽到手里的时候要注意图片大小变化。
   public void MoveToHand(int pos, uint carduid)
    {
        MovePos = pos;
        MoveCarduid = carduid;
        // Hand slots use a threshold of 5 instead of 10 to pick the side, so slot 5 starts at
        // position 31.
        if (pos < 5)
        {
            CemeteryPos = 0;
            //需要图片
            transform.localPosition = BattleMain.Instance.FindPosByIndex(30, CardType.CenterCard);
            cardimg.enabled = true;
            Move(BattleMain.Instance.FindPosByIndex(pos, CardType.HandCard), ActionType.DarwCard, true);
        }
        else
        {
            CemeteryPos = 1;
            transform.localPosition = BattleMain.Instance.FindPosByIndex(31, CardType.CenterCard);
            cardimg.enabled = true;
            Move(BattleMain.Instance.FindPosByIndex(pos, CardType.HandCard), ActionType.DarwCard, true);
        }
    }

    public void CallWhenFinishedDarw()
    {
        cardimg.enabled = false;
        SetAlpha();
        // Rebirth receives the card looked up by uid together with the hand slot.
        BattleMain.Instance.Rebirth(BattleMain.Instance.FindCardInfoByUID(MoveCarduid), MovePos);
        BattleMain.Instance.MoveEnd(CemeteryPos, CardType.CemeteryCard, MoveCarduid);
    }

    public void SetAlpha()
    {
        // Undoes the fade from the color tween so the next move starts opaque.
        transform.GetComponent<UISprite>().alpha = 1f;
    }

    public void ShowCard(int pos, uint cardid)
    {
        // Only positions 30 and 31 move the image; any other pos keeps its current place.
        if (pos == 30)
            transform.localPosition = BattleMain.Instance.FindPosByIndex(30, CardType.CenterCard);
        else if (pos == 31)
            transform.localPosition = BattleMain.Instance.FindPosByIndex(31, CardType.CenterCard);
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardid))
        {
            main.Instance.ShowIconByID(cardimg, ConfigManager.Instance.CardAttributeDic[cardid].icon);
        }
        else
        {
            // A card id missing from CardAttributeDic triggers the battle result display and logs
            // the id; the image is still enabled below.
            BattleMain.Instance.ShowBattleResult();
            Debug.LogError("the cardid is not in xml=" + cardid);
        }
        cardimg.enabled = true;
    }

}
