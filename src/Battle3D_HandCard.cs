/*
 * Drives one hand card in the 3D battle. It holds its own copy of the card, a countdown WaitTrun,
 * and a mode NowType that decides what a click does. ChangeCardType sets the mode and tint;
 * OnClick and ManualEnd then ask Battle3DMain to send the card to the field, take it back to the
 * hand, or end the manual turn. DarwCard copies the data, fills the labels and runs a
 * fade-and-slide coroutine that finishes with Battle3DMain.NextStep. All moves and fades scale
 * with BattleSpeed.
 */
using UnityEngine;
using System.Collections;

public class Battle3D_HandCard : MonoBehaviour
{
    //卡牌属性
    [HideInInspector]
    public uint WaitTrun;

    //卡牌UI
    public TweenColor[] CardColor;  // 用于显示和隐藏卡数据的数组
    public TweenPosition CardPos;   //卡牌位置改变时移动动画
    public UISprite[] CardBg;       //卡牌背景
    public UILabel Label_CardAt;    //卡牌攻击力
    public UILabel Label_CardHp;    //卡牌血量
    public UILabel Label_Trun;      //卡冷却时间
    public UISprite CardImg;        //卡牌图片
    public GameObject CubeAnim;     //方框动画

    //卡牌位置
    public uint index;
    /// <summary>
    /// The mode is set only by ChangeCardType. It starts as None, where a click just opens the card
    /// view.
    /// </summary>
    HandCardType NowType;
    [HideInInspector]

    public Card card = new Card(); // 卡牌数据

    //********************点击时的计算**************************
    void OnClick()
    {
        switch (NowType)
        {
            case HandCardType.None:
                {
                    // Only a card with a nonzero cardID is shown, and the battle is paused while
                    // it is viewed.
                    if (card.cardID != 0)
                    {
                        main.Instance.CheckCardView(card);
                        Battle3DMain.Instance.Pause();
                    }
                }
                break;
            case HandCardType.EnabelToBattle:
                    {
                        // A card still counting down cannot go to battle; clicking it opens its
                        // view instead.
                        if (WaitTrun == 0)
                        {
                            Battle3DMain.Instance.ManualCardToBattle(index);
                        }
						else
						{
							main.Instance.CheckCardView(card);
							Battle3DMain.Instance.Pause();
						}
                    }
                break;
            case HandCardType.EnabelToBack:
                    {
                        // Taking the card back also needs WaitTrun to be 0; otherwise the click
                        // does nothing.
                        if (WaitTrun == 0)
                            Battle3DMain.Instance.ManualCardToHand(index);
                    }
                    break;
        }
    }

    //直接变回自己的位置,由松开时去执行改变到原来颜色
    public void ManualEnd()
    {

        // Ends a manual action according to the mode: None does nothing, EnabelToBattle drops back
        // to None, and EnabelToBack hands the end of the turn to Battle3DMain with this index.
        switch (NowType)
        {
            case HandCardType.None:
                {
                    return;
                }
            case HandCardType.EnabelToBattle:
                {

                    ChangeCardType(HandCardType.None);

                }
                break;
            case HandCardType.EnabelToBack:
                {

                    Battle3DMain.Instance.EndTrunOfManual(index);
                }
                break;
        }
    }


    public void ChangeCardType(HandCardType type)
    {
        // The mode is always stored, but for the two enable modes the tint and frame change only
        // when WaitTrun is 0. A waiting card therefore keeps its previous look.
        NowType = type;
        switch (type)
        {
            case HandCardType.None:
                // None always whitens the card and hides the frame animation.
                SetColor(true);
                CubeAnim.SetActive(false);
                break;
            case HandCardType.EnabelToBattle:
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
        }
    }
    //设置卡牌颜色
    public void SetColor(bool isWhite)
    {
        // Tints the picture, every background sprite and all three labels together: white when
        // active, grey when inactive.
        if (isWhite)
        {
            CardImg.color = Color.white;
            foreach (UISprite Sprite in CardBg)
            {
                Sprite.color = Color.white;
            }

            Label_CardAt.color = Color.white;
            Label_CardHp.color = Color.white;
            Label_Trun.color = Color.white;
        }
        else
        {
            CardImg.color = Color.grey;
            foreach (UISprite Sprite in CardBg)
            {
                Sprite.color = Color.grey;
            }

            Label_CardAt.color = Color.grey;
            Label_CardHp.color = Color.grey;
            Label_Trun.color = Color.grey;
        }
    }
    //*********************************************************END*************************************
    //卡牌移动
    public void Move(uint index, ActionType CallWhenFinished)
    {

        CardPos.from = this.transform.localPosition;
        // For Cemetery the target position stays at whatever the tween last held. Any other action
        // moves the card to the hand slot for index.
        if (CallWhenFinished == ActionType.Cemetery)
        {
        }
        else
        {
            CardPos.to = Battle3DMain.Instance.FindHandPosByIndex(index);
        }
        // Duration is 0.3 s times BattleSpeed. The finish callback is sent to this object only
        // when an action is given.
        CardPos.duration = 0.3f * Battle3DMain.Instance.BattleSpeed;
        if (CallWhenFinished != ActionType.NULL)
        {
            CardPos.eventReceiver = this.gameObject;
            CardPos.callWhenFinished = Battle3DMain.Instance.FindFunction(CallWhenFinished);
        }
        CardPos.Reset();
        CardPos.Play(true);
    }
    //三维卡牌隐藏出现动画
    public void ColorAnim(bool isHide)
    {
        foreach (TweenColor colorer in CardColor)
        {
            // Hiding fades alpha from 1 to 0 and showing fades it from 0 to 1, over 0.2 s times
            // BattleSpeed, on every tween in CardColor.
            colorer.from = isHide ? new Color(1, 1, 1, 1) : new Color(1, 1, 1, 0);
            colorer.to = isHide ? new Color(1, 1, 1, 0) : new Color(1, 1, 1, 1);
            colorer.duration = 0.2f * Battle3DMain.Instance.BattleSpeed;
            colorer.Play(true);
        }
    }
    //卡牌显示
    public void ShowCard()
    {
        // An unknown cardID ends in ShowBattleResult and an error log. The labels are still filled
        // from the copied data.
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(card.cardID))
        {
            main.Instance.ShowIconByID(CardImg, ConfigManager.Instance.CardAttributeDic[card.cardID].icon);
        }
        else
        {
            Battle3DMain.Instance.ShowBattleResult();
            Debug.LogError("the cardid not in XML id=" + card.cardID);
        }
        Label_CardAt.text = card.att.ToString();
        Label_CardHp.text = card.hp.ToString();
        Label_Trun.text = WaitTrun.ToString();
    }

    //****************************************将卡牌装备到上方准备完毕(洗牌用此方法)**********************
    public void DarwCard(Card Darwcard)
    {
        // The copy must come first, because ShowCard and the coroutine read the copied card and
        // WaitTrun.
        CopyCardInfo(Darwcard);
        ShowCard();
        StartCoroutine(DarwCardAnim());
    }

    IEnumerator DarwCardAnim()
    {
        ColorAnim(false);
        yield return new WaitForSeconds(0.2f * Battle3DMain.Instance.BattleSpeed);
        // Indexes 4 and 9 stay in place and move on at once. Other indexes slide to their hand
        // slot, so NextStep comes after 0.2 s or 0.4 s times BattleSpeed.
        if (index == 4 || index == 9)
        {
            Battle3DMain.Instance.NextStep();
        }
        else
        {
            CardPos.from = this.gameObject.transform.localPosition;
            CardPos.to = Battle3DMain.Instance.FindHandPosByIndex(index);
            CardPos.duration = 0.2f * Battle3DMain.Instance.BattleSpeed;
            CardPos.Reset();
            CardPos.Play(true);
            yield return new WaitForSeconds(0.2f * Battle3DMain.Instance.BattleSpeed);
            Battle3DMain.Instance.NextStep();
        }
    }
    //*********************************END*******************************
    public void DarwCardBySkill(Card card)
    {
        // Unlike DarwCard, no fade or move runs and NextStep is not called; the card is made fully
        // opaque at once.
        CopyCardInfo(card);
        ShowCard();
        SetAlpha(true);
    }
    public void SetAlpha(bool SetOne)
    {
        if (SetOne)
        {
            CardImg.alpha = 1;
            foreach (UISprite Sprite in CardBg)
            {
                Sprite.alpha = 1;
            }

            Label_CardAt.alpha = 1;
            Label_CardHp.alpha = 1;
            Label_Trun.alpha = 1;
        }
        else
        {
            CardImg.alpha = 0;
            foreach (UISprite Sprite in CardBg)
            {
                Sprite.alpha = 0;
            }

            Label_CardAt.alpha = 0;
            Label_CardHp.alpha = 0;
            Label_Trun.alpha = 0;
        }
    }

    //************************************对CardData复制**********************************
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
        card.skill[0] = fromcard.skill[0];
        card.skill[1] = fromcard.skill[1];
        card.skill[2] = fromcard.skill[2];
        card.skill[3] = fromcard.skill[3];



        // WaitTrun is reset from the copied waitTurn, so every copy restarts the countdown.
        WaitTrun = card.waitTurn;
    }

    //回合数减一
    public void WaitTrunCount()
    {
        // Stops at 0: 1 becomes 0 and 0 stays 0. The label is refreshed either way.
        if (WaitTrun > 0)
            --WaitTrun;
        
        Label_Trun.text = WaitTrun.ToString();
    }
    //************************************end*******************************************
}
