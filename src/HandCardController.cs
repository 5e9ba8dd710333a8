/*
 * Drives one hand-card slot in battle. It holds a copied Card, shows it through sprites and
 * labels, and animates it with a position tween and color tweens whose durations scale with
 * BattleMain.BattleSpeed. DarwCard and Rebirth copy data in, zero the alpha, then slide 40 units
 * and fade in, finishing through the DarwCard action callback. Move and MoveToCemetery tween to a
 * position supplied by BattleMain and finish through a callback name chosen by action type. The
 * finish handlers snap the object back to the tween's start and hide or clear the slot. nowType
 * together with WaitTrun decides what a click does and whether the card is greyed.
 */
using UnityEngine;

public class HandCardController : MonoBehaviour {
    //存放卡片资料
    [HideInInspector]
    public Card card = new Card();
    //卡牌所有的动画集合
    public TweenColor[] CardColor;
    //卡牌的位子的动画
    public TweenPosition CardPos;
    //卡牌的图片
    public UISprite CardImg;
    //卡牌周边装饰
    public UISprite[] CardBg;
    //卡牌的攻击力
    public UILabel Label_CardAt;
    //卡牌的生命力
    public UILabel Label_CardHp;
    //卡牌的等级
    public UILabel Label_Level;
    //卡牌的发呆回合数
    public UILabel Label_Trun;

    public GameObject CubeAnim;
    //该组件在父容器的序号
    public int Index = 0;
    //本次移动的最后地点
    private int MoveToPos = 0;
    //本组件的状态
    private HandCardType nowType = HandCardType.None;


    /// <summary>
    /// Turns left before the card can be played. It is set from card.waitTurn by CopyCardInfo and
    /// counted down by WaitTrunCount, stopping at 0.
    /// </summary>
    [HideInInspector]
    //发呆还剩的回合数
    public uint WaitTrun = 0;
    //获取ID
    public uint cardid
    {
        get
        {
            return card.cardID;
        }
    }

    //获取UID
    public uint carduid
    {
        get
        {
            return card.uID;
        }
    }

    //释放所有对象
    public void Release()
    {
        // After this, any method that touches these fields or card must not be called on this
        // component.
        CardColor = null;
        CardPos = null;
        CardImg = null;
        CardBg = null;
        Label_CardAt = null;
        Label_CardHp = null;
        Label_Level = null;
        Label_Trun = null;
        CubeAnim = null;
        card = null;
    }

    //移动
    public void Move(int index, ActionType CallWhenFinished, bool isNeedHide)
    {
        // MoveToPos is kept for CallWhenFinishedToClear, which shows the hand card at this target
        // slot.
        MoveToPos = index;
        CardPos.from = transform.localPosition;
        // Cemetery moves use the center-card layout and every other action uses the hand layout,
        // both looked up by index.
        if(CallWhenFinished == ActionType.Cemetery)
            CardPos.to =BattleMain.Instance.FindPosByIndex(index, CardType.CenterCard);
        else
            CardPos.to = BattleMain.Instance.FindPosByIndex(index, CardType.HandCard);
        // Durations are multiplied by BattleSpeed; for example, speed 0.5 gives a 0.15 s move and
        // a 0.125 s fade.
        CardPos.duration = 0.3f * BattleMain.Instance.BattleSpeed;
        // The finish callback is a method name that BattleMain supplies for the given action type.
        CardPos.callWhenFinished = BattleMain.Instance.FindFunction(CallWhenFinished);
        if (isNeedHide)
        {
            foreach (TweenColor color in CardColor)
            {
                color.from = new Color(1, 1, 1, 1);
                color.to = new Color(1, 1, 1, 0);
                color.duration = 0.25f * BattleMain.Instance.BattleSpeed;
                color.Reset();
                color.Play(true);
            }
        }
        CardPos.Reset();
        CardPos.Play(true);
    }

    //移动后需要卡片在抽牌区显示
    public void CallWhenFinishedToCenter()
    {
        // Snaps back to the tween's start so the hidden slot sits where it began when it is
        // reused.
        transform.localPosition = CardPos.from;
        SetAlpha(true);
        HideCard();
    }

    //移动后需要清空卡片自身资料
    public void CallWhenFinishedToClear()
    {
        transform.localPosition = CardPos.from;
        // BattleMain shows the hand card at the slot this card moved to before this one is cleared
        // and deactivated.
        BattleMain.Instance.ShowCard(MoveToPos, CardType.HandCard);
        ChangeCardType(HandCardType.None);
        this.gameObject.SetActive(false);
    }

    //设置透明
    public void SetAlpha(bool SetOne)
    {
        if (SetOne)
        {
            CardImg.alpha = 1;
            foreach (UISprite item in CardBg)
            {
                item.alpha = 1;
            }
            Label_CardAt.alpha = 1;
            Label_CardHp.alpha = 1;
            Label_Level.alpha = 1;
            Label_Trun.alpha = 1;
        }
        else
        {
            CardImg.alpha = 0;
            foreach (UISprite item in CardBg)
            {
                item.alpha = 0;
            }
            Label_CardAt.alpha = 0;
            Label_CardHp.alpha = 0;
            Label_Level.alpha = 0;
            Label_Trun.alpha = 0;
        }
    }

    //隐藏自身
    public void HideCard()
    {
        ChangeCardType(HandCardType.None);
        // Replacing card gives CopyCardInfo a fresh object to write into on the next draw.
        card = new Card();
        this.gameObject.SetActive(false);
    }

    //显示自身
    public void ShowCard()
    {
        // An unknown card ID calls ShowBattleResult and logs an error, but the labels are still
        // filled and the object still activated.
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(card.cardID))
        {
            main.Instance.ShowIconByID(CardImg, ConfigManager.Instance.CardAttributeDic[card.cardID].icon);
        }
        else
        {
            BattleMain.Instance.ShowBattleResult();
            Debug.LogError("the cardid not in XML id=" + card.cardID);
        }
        //用资料来刷新自身
        Label_CardAt.text = card.att.ToString();
        Label_CardHp.text = card.hp.ToString();
        Label_Level.text = card.level.ToString();
        Label_Trun.text = WaitTrun.ToString();
        this.gameObject.SetActive(true);
    }

    //抽牌用
    public void DarwCard(Card Darwcard)
    {
        // Data is copied first so ShowCard displays the new card. Alpha is zeroed before
        // activation so the fade-in starts from invisible.
        CopyCardInfo(Darwcard);
        SetAlpha(false);
        ShowCard();
        // Starts 40 units left of the slot and slides right into it. Rebirth subtracts -40, so
        // that card enters from the right instead.
        CardPos.from =gameObject.transform.localPosition - new Vector3(40, 0, 0);
        CardPos.to = gameObject.transform.localPosition;
        CardPos.duration = 0.3f * BattleMain.Instance.BattleSpeed;
        CardPos.callWhenFinished = BattleMain.Instance.FindFunction(ActionType.DarwCard);
        foreach (TweenColor color in CardColor)
        {
            color.from = new Color(1, 1, 1, 0);
            color.to = new Color(1, 1, 1, 1);
            color.duration = 0.25f * BattleMain.Instance.BattleSpeed;
            color.Reset();
            color.Play(true);
        }
        CardPos.Reset();
        CardPos.Play(true);
    }

    //复活用
    public void Rebirth(Card Darwcard)
    {
        CopyCardInfo(Darwcard);
        SetAlpha(false);
        ShowCard();
        CardPos.from = gameObject.transform.localPosition - new Vector3(-40, 0, 0);
        CardPos.to = gameObject.transform.localPosition;
        CardPos.duration = 0.3f * BattleMain.Instance.BattleSpeed;
        CardPos.callWhenFinished = BattleMain.Instance.FindFunction(ActionType.DarwCard);
        foreach (TweenColor color in CardColor)
        {
            color.from = new Color(1, 1, 1, 0);
            color.to = new Color(1, 1, 1, 1);
            color.duration = 0.25f * BattleMain.Instance.BattleSpeed;
            color.Reset();
            color.Play(true);
        }
        CardPos.Reset();
        CardPos.Play(true);
    }

    //抽牌结束后的动作
    public void CallWhenFinishedDarw()
    {
        BattleMain.Instance.NextStep();
    }

    //移动到墓地
    public void MoveToCemetery()
    {
        // Index below 5 moves to center position 30, otherwise to 31, fading out on the way.
        if (Index < 5)
            Move(30, ActionType.Cemetery,true);
        else
            Move(31, ActionType.Cemetery,true);
    }

    //移动到墓地后的动作
    private void CallWhenFinishedToCemetery()
    {
        transform.localPosition = CardPos.from;
        SetAlpha(true);
        // The UID is saved before HideCard replaces card, so MoveEnd still receives the departing
        // card's UID.
        uint uid = card.uID;
        HideCard();
        BattleMain.Instance.MoveEnd(this.Index,CardType.HandCard, uid);
    }

    //发呆回合数计时
    public void WaitTrunCount()
    {
        // WaitTrun is unsigned, so the guard keeps a decrement of 0 from wrapping to a huge value.
        if(WaitTrun >0)
            WaitTrun--;
        Label_Trun.text = WaitTrun.ToString();
    }

    //改变卡牌的状态
    public void ChangeCardType(HandCardType type)
    {
        nowType = type;
        switch (type)
        {
            case HandCardType.None:
                SetColor(true);
                CubeAnim.SetActive(false);
                break;
            case HandCardType.EnabelToBattle:
                // While WaitTrun is above 0, only nowType changes here; the card's color and
                // highlight stay as they were.
                if (WaitTrun == 0)
                {
                    SetColor(true);
                    CubeAnim.SetActive(true);
                }
                break;
            case HandCardType.EnabelToBack:
                if (WaitTrun == 0)
                {
                    SetColor(false);
                    CubeAnim.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    //设置卡牌的颜色
    public void SetColor(bool isWhite)
    {
        if (isWhite)
        {
            CardImg.color = Color.white;
            foreach (UISprite item in CardBg)
            {
                item.color = Color.white;
            }
            Label_CardAt.color = Color.white;
            Label_CardHp.color = Color.white;
            Label_Level.color = Color.white;
            Label_Trun.color = Color.white;
        }
        else
        {
            CardImg.color = Color.grey;
            foreach (UISprite item in CardBg)
            {
                item.color = Color.grey;
            }
            Label_CardAt.color = Color.grey;
            Label_CardHp.color = Color.grey;
            Label_Level.color = Color.grey;
            Label_Trun.color = Color.grey;
        }
    }

    private void OnClick()
    {
        // In None, a card with an ID opens its details and pauses. EnabelToBattle plays the card
        // if WaitTrun is 0, otherwise it shows details. EnabelToBack returns the card only when
        // WaitTrun is 0.
        switch (nowType)
        {
            case HandCardType.None:
                if (cardid != 0)
                {
                    main.Instance.CheckCardView(card);
                    BattleMain.Instance.Pause(); 
                }
                break;
            case HandCardType.EnabelToBattle:
                if (WaitTrun == 0)
                {
                    BattleMain.Instance.ManualCardToBattle(Index); 
                }
                else
                {
                    main.Instance.CheckCardView(card);
                    BattleMain.Instance.Pause();
                }
                break;
            case HandCardType.EnabelToBack:
                if (WaitTrun == 0)
                {
                    BattleMain.Instance.ManualCardToHand(Index); 
                }
                break;
            default:
                break;
        }
    }

    //手动出牌结束后的回调
    public void ManualEnd()
    {
        // A card played from EnabelToBattle drops back to None, while EnabelToBack ends the manual
        // turn for this slot.
        switch (nowType)
        {
            case HandCardType.None:
                break;
            case HandCardType.EnabelToBattle:
                ChangeCardType(HandCardType.None);
                break;
            case HandCardType.EnabelToBack:
                BattleMain.Instance.EndTrunOfManual(Index); 
                break;
            default:
                break;
        }
    }

    //复制卡片资料至自身
    public void CopyCardInfo(Card fromcard)
    {
        card.uID = fromcard.uID;
        card.cardID = fromcard.cardID;
        card.level = fromcard.level;
        card.att = fromcard.att;
        card.hp = fromcard.hp;
        card.exp = fromcard.exp;
        card.camp = fromcard.camp;
        card.star = fromcard.star;
        card.cost = fromcard.cost;
        card.waitTurn = fromcard.waitTurn;
        // Skills are copied element by element, so both card and fromcard need skill arrays with
        // at least four entries.
        card.skill[0] = fromcard.skill[0];
        card.skill[1] = fromcard.skill[1];
        card.skill[2] = fromcard.skill[2];
        card.skill[3] = fromcard.skill[3];
        // This overwrites any client-side value set earlier by SetWaitTrun.
        WaitTrun = card.waitTurn;
    }

    //设置发呆回合数，仅客户端用
    public void SetWaitTrun(uint waittrun)
    {
        WaitTrun = waittrun;
    }
}
