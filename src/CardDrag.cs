/*
 * Drives one card of a horizontally scrolling card strip that reuses eight card objects, named
 * Card1 to Card8, page after page as a shared parent transform scrolls. Start caches the card
 * spacing, the page width, the shared parent and the strip tween from the CardSelect singleton.
 * While a drag is live, Update reruns CardScaleChange and reports the scroll direction to
 * CardSelect. CardScaleChange uses the parent's x to decide whether this card lies inside its
 * centring window, where Change scales and lifts it, or outside it, where RemainOriginal lays it
 * flat and may move it to another page and renumber cardPointer. Press, release and click tween
 * the strip so a card sits centred, and a click also runs a selection handler chosen by the
 * current screen's flags.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The GameObject's name must be Card1 to Card8, which gives slot index 0 to 7 in CardScaleChange;
/// with any other name the card is never laid out.
/// </summary>
public class CardDrag : MonoBehaviour {

    /// <summary>
    /// Logical number of the card this object shows, equal to slot index plus eight per page; it
    /// starts at 0. RemainOriginal updates it when the object moves to another page, and ChooseCard
    /// and OnClick read it.
    /// </summary>
    public int cardPointer = new int();

    /// <summary>
    /// Parent x recorded at press, at click or at the last Update step; Update compares the current
    /// x with it to tell which way the strip moved.
    /// </summary>
    private float StartX;

    private Transform cardTransform;

    /// <summary>
    /// Tween on the strip, reached through CardSelect, so every card retargets the same tween in
    /// AutoInCenter and ChooseCard.
    /// </summary>
    private TweenPosition cardPanel;

    /// <summary>
    /// Distance between neighbouring card slots, set to 127 in Start; each card's centring window
    /// spans two of these.
    /// </summary>
    private float xMark;

    /// <summary>
    /// Width of one page: 1016 = 8 × 127, so one page holds exactly the eight card objects.
    /// </summary>
    private int xMarkpanel;

    /// <summary>
    /// Card total copied once at Start, so RemainOriginal and AutoInCenter keep using that count,
    /// while the selection handlers read CardSelect.Instance.cardSum directly.
    /// </summary>
    private int cardSum;

    /// <summary>
    /// Start and end of the pending strip tween; when the two are equal no tween starts and
    /// WhenMoveEnd is called at once.
    /// </summary>
    private Vector3 vectorFrom;
    private Vector3 vectorTo;

 

    private static Dictionary<string, int> dv;

    void Start()
    {
        xMark = 127;//卡牌的间隔
        xMarkpanel = 1016;//卡牌一页位移距离 
        cardSum = CardSelect.Instance.cardSum;
        
        cardTransform = CardSelect.Instance.cardParent;
        cardPanel= CardSelect.Instance.cardPanelTweenPosition;
        // cardTransform is assigned above, so this first layout can read the strip position and
        // place the card before any drag.
        CardScaleChange();
    }

    void Update()
    {
        // Runs while switchOK is set by a press or a click, or for the plusTime seconds that
        // remain; plusTime drops by the frame time on every run, and keeps falling below zero
        // while switchOK alone keeps the block running.
        if (CardSelect.Instance.switchOK ||CardSelect.Instance.plusTime>0)
        {
            CardSelect.Instance.plusTime = CardSelect.Instance.plusTime - Time.deltaTime;
                CardScaleChange();
                // A rising x passes false and a falling x passes true to SelectCardInit; StartX
                // then moves to the current x, so each frame reports only the newest movement, and
                // an unchanged x reports nothing.
                if (CardSelect.Instance.cardParent.localPosition.x > StartX)
                {
                    CardSelect.Instance.SelectCardInit(false);
                    StartX = CardSelect.Instance.cardParent.localPosition.x;

                }
                else if (CardSelect.Instance.cardParent.localPosition.x < StartX)
                {
                    CardSelect.Instance.SelectCardInit(true);
                    StartX = CardSelect.Instance.cardParent.localPosition.x;
                }
        }  
    }

    public void CardScaleChange()
    {
        // Example: with the parent at x = -1200, xmode = -1200 % 1016 = -184 (the C# remainder
        // keeps the sign of x) and xint = |-1200 / 1016| = 1, so the strip is on page 1 at offset
        // -184.
        float xMode = cardTransform.localPosition.x;//表示card移动的距离
        float xmode = xMode % xMarkpanel;//余数
      
        // The cast applies to xMode before the division, so this is integer division truncated
        // toward zero; any x from -1015 up to positive values gives page 0.
        int xint = Mathf.Abs((int)xMode / xMarkpanel);//扩大倍数
        // Slot k (Card1 is 0) is centred when xmode is -127 × (k + 1). Its window runs one spacing
        // to either side, from -127 × (k + 2) to -127 × k, and targetPositionX is the slot's x on
        // the current page, 1016 × xint + 127 × k.
        switch (gameObject.name)
        {
            case "Card1":
                if (-(xMark * 2) < xmode && xmode < 0)
                {
                    float targetPositionX = xMarkpanel * xint;
                    // Example: xmode = -100 on page 0 lies in (-254, 0), so Card1 gets target 0
                    // and lies in the growing half, with result 100/127 ≈ 0.79 and scale ≈ 0.62 +
                    // 0.77 × 0.79 ≈ 1.23.
                    Change(xmode, -(xMark * 2), 0, targetPositionX, 0);
                }
                else
                {
                    RemainOriginal(xmode, -(xMark * 2), 0, xMode,0);
                }
                break;
            case "Card2":
                if (-(xMark * 3) < xmode && xmode < -(xMark))
                {
                    float targetPositionX = xMarkpanel * xint + xMark;
                    Change(xmode, -(xMark * 3), -(xMark), targetPositionX, 1);
                }
                else
                {
                    RemainOriginal(xmode, -(xMark * 3), -(xMark), xMode, 1);
                }
                break;
            case "Card3":

                if (-(xMark * 4) < xmode && xmode < -(xMark * 2))
                {
                    float targetPositionX = xMarkpanel * xint + xMark * 2;
                    Change(xmode, -(xMark * 4), -(xMark * 2), targetPositionX, 2);
                }
                else
                {
                    RemainOriginal(xmode, -(xMark * 4), -(xMark * 2), xMode, 2);
                }
                break;
            case "Card4":
                if (-(xMark * 5) < xmode && xmode < -(xMark * 3))
                {
                    float targetPositionX = xMarkpanel * xint + xMark * 3;
                    Change(xmode, -(xMark * 5), -(xMark * 3), targetPositionX, 3);
                }
                else
                {
                    RemainOriginal(xmode, -(xMark * 5), -(xMark * 3), xMode, 3);
                }
                break;
            case "Card5":

                if (-(xMark * 6) < xmode && xmode < -(xMark * 4))
                {
                    float targetPositionX = xMarkpanel * xint + xMark * 4;
                    Change(xmode, -(xMark * 6), -(xMark * 4), targetPositionX, 4);
                }
                else
                {
                    RemainOriginal(xmode, -(xMark * 6), -(xMark * 4), xMode, 4);
                }
                break;
            case "Card6":
                if (-(xMark * 7) < xmode && xmode < -(xMark * 5))
                {
                    float targetPositionX = xMarkpanel * xint + xMark * 5;
                    Change(xmode, -(xMark * 7), -(xMark * 5), targetPositionX, 5);
                }
                else
                {
                    RemainOriginal(xmode, -(xMark * 7), -(xMark * 5), xMode, 5);
                }
                break;
            case "Card7":
                if (-(xMark * 8) < xmode && xmode < -(xMark * 6))
                {
                    float targetPositionX = xMarkpanel * xint + xMark * 6;
                    Change(xmode, -(xMark * 8), -(xMark * 6), targetPositionX, 6);
                }
                else if (xMode < -127)
                {
                    RemainOriginal(xmode, -(xMark * 8), -(xMark * 6), xMode,6);
                }
                break;
            case "Card8":
                // Card8's full window would run to -1143, past the page end, so its near half is
                // tested here and its far half is handled as offset (-127, 0] of the next page.
                if (-(xMark * 8) < xmode && xmode < -(xMark * 7))
                {
                    float targetPositionX = xMarkpanel * xint + xMark * 7;
                    // The left bound passed to Change differs from the test above, but the tested
                    // range -1016 to -889 is exactly Change's growing half, right - 127 to right.
                    Change(xmode, -(xMark * 9), -(xMark * 7), targetPositionX, 7);
                }
                else if (-(xMark) < xmode && xmode <= 0)
                {
                    // On the next page xint has already advanced, so xint - 1 keeps Card8 on its
                    // own page. Change gets a window of -127 to 127 centred on 0, the same point
                    // as -1016 on the previous page; the check skips page 0, which has no previous
                    // page.
                    if (xMode <= -(xMark * 8))
                    {
                        float targetPositionX = xMarkpanel * (xint - 1) + xMark * 7;
                        Change(xmode, -(xMark), (xMark), targetPositionX, 7);
                    }

                }
                else if (xMode < -(xMark * 2))
                {
                    RemainOriginal(xmode, -(xMark * 9), -(xMark * 7), xMode, 7);
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Sets scale and position for a card inside its window, using result, the fraction of the way
    /// through the current spacing. In the right half (right - 127 to right) it grows, with scale
    /// 0.62 + 0.77 × result, height 135 × result, and x pulled left of targetPositionX by up to
    /// 82.5. In the left half it shrinks, with scale 1.39 - 0.77 × result, height falling to 0, and
    /// x moving from 82.5 to 172.5 left of target, the same offset RemainOriginal gives cards
    /// already passed.
    /// </summary>
    public void Change(float xMode, float left, float right, float targetPositionX, int cardIndex)
    {
        float maxscaleX = 1.39f;
        float minscaleX = 0.77f;
        float maxscaleY = 1.39f;
        float minscaleY = 0.77f;

        float maxpanelY = 82.5f;
        float minpanelY = 90;
        float maxpaneX = 135;
        // Example: xMode = -184 gives -184 % 127 = -57, so result = 57/127 ≈ 0.45. For Card2 on
        // page 1 (target 1143, right -127) this lies in the growing half, giving scale ≈ 0.97,
        // panelX ≈ 1143 - 37 = 1106 and panelY ≈ 61.
        float result = Mathf.Abs(xMode % xMark) / xMark;//余数；
        // The exact centre, right - 127, lies in neither half and falls through to the last
        // branch, which sets the full 1.39 scale; xMode equal to left or right matches no branch
        // and changes nothing.
        if (right - xMark < xMode && xMode < right)//放大
        {
            float panelX = targetPositionX - maxpanelY * result;
            float panelY = maxpaneX * result;
            gameObject.transform.localScale = new Vector3(0.62f + minscaleX * result, 0.62f + minscaleY * result, 1);
            gameObject.transform.localPosition = new Vector3(panelX, panelY, 0);
        }
        else if (left < xMode && xMode < left + xMark)//缩小
        {
            float panelX = targetPositionX - (maxpanelY + minpanelY * result);
            float panelY = maxpaneX - maxpaneX * result;

            gameObject.transform.localScale = new Vector3(maxscaleX - minscaleX * result, maxscaleY - minscaleY * result, 1);
            gameObject.transform.localPosition = new Vector3(panelX, panelY, 0);
        }
        else if (xMode == (right + left) / 2)
        {
            float panelX = targetPositionX - maxpanelY;
            float panelY = maxpaneX;
            gameObject.transform.localScale = new Vector3(maxscaleX, maxscaleY, 1f);
            gameObject.transform.localPosition = new Vector3(panelX, panelY, 0);

        }
    }

    /// <summary>
    /// Lays a card outside its window flat at scale 0.62 and y = -43. Despite the parameter names,
    /// xMode holds the remainder within the page and targetPositionX holds the full parent x, as
    /// CardScaleChange passes them. With eight or more cards, a card not yet reached sits at its
    /// slot on page sup; one just passed sits 172.5 further left; one a full spacing past moves
    /// onto the next page, which lets eight objects cover every card.
    /// </summary>
    public void RemainOriginal(float xMode, float left, float right, float targetPositionX, int cardIndex)
    {

        // Page number of the full x, found with the same truncating division as xint in
        // CardScaleChange.
        int sup = Mathf.Abs((int)targetPositionX / xMarkpanel);  //页数

        gameObject.transform.localScale = new Vector3(0.62f, 0.62f, 1);
        if (cardSum >= 8)
        {
            // Applies while the strip is no more than one spacing past the last card; further out
            // the card is pinned at the last slot's shifted-left x, with no page offset.
            if (targetPositionX >= -xMark * (cardSum + 1))
            {
                // Covers Card1 to Card6; Card7 (left -1016) and Card8 (left -1143) take the two
                // branches below.
                if (left > -(xMark * 8))
                {
                    if ((right) <= xMode)
                    {
                        gameObject.transform.localPosition = new Vector3(xMark * cardIndex + xMarkpanel * sup, -43, 0);
                        cardPointer = cardIndex + sup * 8;
                    }
                    else if (left - xMark < xMode && xMode <= left)
                    {
                        gameObject.transform.localPosition = new Vector3(-172.5f + xMark * cardIndex + xMarkpanel * sup, -43, 0);
                        cardPointer = cardIndex + sup * 8;
                    }
                    else if (xMode <= left - xMark)
                    {
                        // Example: Card1 (index 0, left -254) with parent x = -1500 has remainder
                        // -484 and sup 1. Since -484 ≤ -381, the card moves to x = 0 + 1016 + 1016
                        // = 2032 and cardPointer becomes 16, the first card of page 2.
                        gameObject.transform.localPosition = new Vector3(xMark * cardIndex + xMarkpanel + xMarkpanel * sup, -43, 0);
                        cardPointer = (cardIndex + (sup + 1) * 8);
                    }
                }
                else if (left == -(xMark * 8))
                {
                    if ((right) <= xMode && xMode <= -(xMark))
                    {
                        gameObject.transform.localPosition = new Vector3(xMark * cardIndex + xMarkpanel * sup, -43, 0);
                        cardPointer = cardIndex + sup * 8;
                    }
                    else if (-(xMark) < xMode && xMode <= 0)
                    {
                        gameObject.transform.localPosition = new Vector3(-172.5f + xMark * cardIndex + xMarkpanel * (sup - 1), -43, 0);
                        cardPointer = cardIndex + (sup - 1) * 8;
                    }
                    
                }
                else if (left == -(xMark * 9))
                {
                    if ((right) <= xMode && xMode <= -(xMark * 2))
                    {
                        gameObject.transform.localPosition = new Vector3(xMark * cardIndex + xMarkpanel * sup, -43, 0);
                        cardPointer = cardIndex + sup * 8;

                    }
                    else if (-(xMark * 2) < xMode && xMode <= -(xMark))
                    {
                        gameObject.transform.localPosition = new Vector3(-172.5f + xMark * cardIndex + xMarkpanel * (sup - 1), -43, 0);
                        cardPointer = cardIndex + (sup - 1) * 8;

                    }
                }
            }
            else
            {
                gameObject.transform.localPosition = new Vector3(-172.5f + (cardSum-1) * xMark, -43, 0);
            }
        }
        else
        {
            // With fewer than eight cards there is only one page, so no card is recycled and
            // cardPointer is not updated; once x reaches -1016, every card that comes here is
            // shifted left.
            if (targetPositionX > -xMarkpanel)
            {
                if (xMode >= right)
                {
                    gameObject.transform.localPosition = new Vector3(xMark * cardIndex, -43, 0);
                 
                }
                else if (xMode <= left)
                {
                    gameObject.transform.localPosition = new Vector3(-172.5f + xMark * cardIndex, -43, 0);
                 
                }
            }
            else
            {
                gameObject.transform.localPosition = new Vector3(-172.5f + xMark * cardIndex, -43, 0);
             

            }

        }

    }


    //当手指松开时自动移动到中间位置  
    public void AutoInCenter()
    {
        // Card index k is centred when the parent x is -127 × (k + 1). The target is therefore
        // -127 for the first card, -127 × cardSum for the last, and otherwise -127 × currentCardNo
        // as read from CardSelect.
        float xcenter = cardTransform.localPosition.x;
        int showCardIndex = CardSelect.Instance.currentCardNo;
        // Example: released at x = -40, which is above -63.5, so the strip snaps to -127 and the
        // first card is centred.
        if (xcenter > -(xMark / 2))//手指松开时，未超过半张卡牌，位移到第一张
        {
            vectorFrom = cardTransform.localPosition;
            vectorTo = new Vector3(-xMark, 0, 0);
  
        }
        else if (xcenter < -(xMark) * (cardSum) - xMark / 2)
        {
            vectorFrom = cardTransform.localPosition;
            vectorTo = new Vector3(-(xMark) * cardSum, 0, 0);
         

        }
        else
        {
         
                vectorFrom = cardTransform.localPosition;
                vectorTo = new Vector3(-xMark* showCardIndex, 0, 0);
            
        }
        // When a move is needed, a 0.2 s tween runs and, on finishing, calls WhenPressRelease by
        // name on the CardSelect parent object.
        if (vectorFrom != vectorTo)
        {
            //位移
            cardPanel.from = vectorFrom;
            cardPanel.to = vectorTo;
            cardPanel.duration = 0.2f;
            // Reset rewinds the tween so that Play starts from the from value just set, not from a
            // previous run's state.
            cardPanel.Reset();
            cardPanel.Play(true);
            cardPanel.eventReceiver = CardSelect.Instance.parentTrans.gameObject;
            cardPanel.callWhenFinished = "WhenPressRelease";
        }
        else
        {
            CardSelect.Instance.WhenMoveEnd();
        }
    }

    /// <summary>
    /// 点击卡牌后卡牌对应信息显示
    /// </summary>
    public void ChooseCard()
    {
        vectorFrom = cardTransform.localPosition;
        // Centres the clicked card: slot cardPointer sits at -127 × (cardPointer + 1), so for
        // example cardPointer 16 moves the strip to -2159.
        vectorTo = new Vector3(-xMark * (cardPointer + 1), 0, 0);
        // main.Instance.cardRemarkLabel (1 to 4) picks the screen, then that screen's own flag
        // picks the handler; when nothing matches, only the move below runs.
        if (main.Instance.cardRemarkLabel == 1)//军团缩略图点击获得此卡牌对应的gysCard
        {
            if (GroupMain.Instance.remarkLabel == 1)
            {
                CardGroupTargetCard();//武将
            }
            else if (GroupMain.Instance.remarkLabel == 2)//军团缩略图点击获得此卡牌对应的gysMagic
            {
                CardGroupTargetMagic();//法阵
            }
        }
        else if (main.Instance.cardRemarkLabel == 2)//武将界面
        {
            // Target and material picks apply only while no sub-interface is open; the
            // sub-interface checks are tried only after those two fail.
            if (CardStrengthenMain.Instance.remarkCardChoose == 1 && CardStrengthenMain.Instance.currentShowInterface == ShowInterface.None)//强化武将
            {
                TargetCard();//目标武将
            }
            else if (CardStrengthenMain.Instance.remarkCardChoose == 2 && CardStrengthenMain.Instance.currentShowInterface == ShowInterface.None)
            {
                SucaiCard();//素材武将
            }
            else if (CardStrengthenMain.Instance.currentShowInterface == ShowInterface.ShowRisingStar)
            {
                UpStarCard();//升星武将
            }
            else if (CardStrengthenMain.Instance.currentShowInterface == ShowInterface.ShowSkillUp)
            {
                UpSkillCard();//升技能武将
            }
            else if (CardStrengthenMain.Instance.currentShowInterface == ShowInterface.ShowReborn)
            {
                RebornCard();//重生武将
            }
        }
        else if (main.Instance.cardRemarkLabel == 3)//法阵
        {
            if (MagicMain.Instance.remarkMagicChoose == 1)
            {
                TargetMagic();//突破法阵
            }
            else if (MagicMain.Instance.remarkMagicChoose == 2)
            {
                SucaiMagic();//素材法阵
            }
        }
        else if (main.Instance.cardRemarkLabel == 4)//出售
        {
            switch (CardSellMain.Instance.currentSellType)
            {
                case SellType.SellCard:
                    SellCard();
                    break;
                case SellType.SellMagic:
                    SellMagic();
                    break;
            }
        }

        // Same pattern as AutoInCenter, but slower (0.4 s) and finishing with WhenMoveAndModify.
        if (vectorFrom != vectorTo)
        {
            //卡牌面板移动到点击的卡牌处
            cardPanel.from = vectorFrom;
            cardPanel.to = vectorTo;
            cardPanel.duration = 0.4f;
            cardPanel.Reset();
            cardPanel.Play(true);
            cardPanel.eventReceiver = CardSelect.Instance.parentTrans.gameObject;
            cardPanel.callWhenFinished = "WhenMoveAndModify";
        }
        else
        {
            CardSelect.Instance.WhenMoveEnd();
        }
    }

    /// <summary>
    /// 武将目标
    /// </summary>
    public void TargetCard()
    {
        //判断当前最底下的页上是否有卡牌
        if (CardSelect.Instance.cardSum == 0)
        {
            return;
        }

        // Img_Selection.enabled serves as this card's selected state. Selecting first unmarks
        // every card in cardGameObjectList so that one card at most is marked; the stored UID is 0
        // when none is chosen, and SelectNumShow receives it in both cases.
        if (gameObject.GetComponent<CardManager>().Img_Selection.enabled)
        {
           

            //如果要取消当前的目标yes,那么取消全部勾选
            gameObject.GetComponent<CardManager>().SelectTheCard(false);
            CardStrengthenMain.Instance.targetCardUID = 0;


        }
        else
        {
           
            //如果其他有已经选中的，由于一次只能选中一个所有，现取消其他选中的勾选
            foreach (GameObject item in CardSelect.Instance.cardGameObjectList)
            {
                item.GetComponent<CardManager>().SelectTheCard(false);
            }

            gameObject.GetComponent<CardManager>().SelectTheCard(true);
            CardStrengthenMain.Instance.targetCardUID = gameObject.GetComponent<CardManager>().CardInfoSave.uID;


        }

        CardSelect.Instance.SelectNumShow(CardStrengthenMain.Instance.targetCardUID);

    }

    public void TargetMagic()
    {
        //判断当前最底下的页上是否有卡牌
        if (CardSelect.Instance.cardSum == 0)
        {
            return;
        }


        // Same single-choice toggle as TargetCard, but it stores the magic's UID in
        // MagicMain.targetMagicUID.
        if (gameObject.GetComponent<CardManager>().Img_Selection.enabled)
        {


            //如果要取消当前的目标yes,那么取消全部勾选
            gameObject.GetComponent<CardManager>().SelectTheCard(false);
            MagicMain.Instance.targetMagicUID = 0;


        }
        else
        {
            //如果其他有已经选中的，由于一次只能选中一个所有，现取消其他选中的勾选
            foreach (GameObject item in CardSelect.Instance.cardGameObjectList)
            {
                item.GetComponent<CardManager>().SelectTheCard(false);
            }

            gameObject.GetComponent<CardManager>().SelectTheCard(true);
            MagicMain.Instance.targetMagicUID = gameObject.GetComponent<CardManager>().MagicInfoSave.uID;


        }

        CardSelect.Instance.SelectNumShow(MagicMain.Instance.targetMagicUID);

    }

    /// <summary>
    /// 武将升技能
    /// </summary>
    public void UpSkillCard()
    {
        //判断当前最底下的页上是否有卡牌
        if (CardSelect.Instance.cardSum == 0)
        {
            return;
        }

        // Same single-choice toggle as TargetCard, writing upSkillCardUID.
        if (gameObject.GetComponent<CardManager>().Img_Selection.enabled)
        {


            //如果要取消当前的目标yes,那么取消全部勾选
            gameObject.GetComponent<CardManager>().SelectTheCard(false);
            CardStrengthenMain.Instance.upSkillCardUID = 0;


        }
        else
        {
            //如果其他有已经选中的，由于一次只能选中一个所有，现取消其他选中的勾选
            foreach (GameObject item in CardSelect.Instance.cardGameObjectList)
            {
                item.GetComponent<CardManager>().SelectTheCard(false);
            }

            gameObject.GetComponent<CardManager>().SelectTheCard(true);
            CardStrengthenMain.Instance.upSkillCardUID = gameObject.GetComponent<CardManager>().CardInfoSave.uID;


        }

        CardSelect.Instance.SelectNumShow(CardStrengthenMain.Instance.upSkillCardUID);

    }

    /// <summary>
    /// 武将升星
    /// </summary>
    public void UpStarCard()
    {
        //判断当前最底下的页上是否有卡牌
        if (CardSelect.Instance.cardSum == 0)
        {
            return;
        }


        // Same single-choice toggle as TargetCard, writing upstarCardUID.
        if (gameObject.GetComponent<CardManager>().Img_Selection.enabled)
        {

         
            //如果要取消当前的目标yes,那么取消全部勾选
            gameObject.GetComponent<CardManager>().SelectTheCard(false);
            CardStrengthenMain.Instance.upstarCardUID = 0;


        }
        else
        {
            //如果其他有已经选中的，由于一次只能选中一个所有，现取消其他选中的勾选
            foreach (GameObject item in CardSelect.Instance.cardGameObjectList)
            {
                item.GetComponent<CardManager>().SelectTheCard(false);
            }

            gameObject.GetComponent<CardManager>().SelectTheCard(true);
            CardStrengthenMain.Instance.upstarCardUID = gameObject.GetComponent<CardManager>().CardInfoSave.uID;


        }

        CardSelect.Instance.SelectNumShow(CardStrengthenMain.Instance.upstarCardUID);

    }

    /// <summary>
    /// 武将重生
    /// </summary>
    public void RebornCard()
    {
        //判断当前最底下的页上是否有卡牌
        if (CardSelect.Instance.cardSum == 0)
        {
            return;
        }


        // Same single-choice toggle as TargetCard, writing rebornCardUID.
        if (gameObject.GetComponent<CardManager>().Img_Selection.enabled)
        {


            //如果要取消当前的目标yes,那么取消全部勾选
            gameObject.GetComponent<CardManager>().SelectTheCard(false);
            CardStrengthenMain.Instance.rebornCardUID = 0;


        }
        else
        {
            //如果其他有已经选中的，由于一次只能选中一个所有，现取消其他选中的勾选
            foreach (GameObject item in CardSelect.Instance.cardGameObjectList)
            {
                item.GetComponent<CardManager>().SelectTheCard(false);
            }

            gameObject.GetComponent<CardManager>().SelectTheCard(true);
            CardStrengthenMain.Instance.rebornCardUID = gameObject.GetComponent<CardManager>().CardInfoSave.uID;


        }

        CardSelect.Instance.SelectNumShow(CardStrengthenMain.Instance.rebornCardUID);

    }

    /// <summary>
    /// 素材武将
    /// </summary>
    public void SucaiCard()
    {
        // Material picks allow many choices and take effect only while currentCardNo is not 0;
        // other cards keep their marks.
        if (CardSelect.Instance.currentCardNo != 0)
        {
            uint uid = gameObject.GetComponent<CardManager>().CardInfoSave.uID;
            if (gameObject.GetComponent<CardManager>().Img_Selection.enabled)
            {

                //如果要取消当前的目标yes,那么取消全部勾选
                gameObject.GetComponent<CardManager>().SelectTheCard(false);
                CardStrengthenMain.Instance.selectCardsList.Remove(uid);

            }
            else
            {

                gameObject.GetComponent<CardManager>().SelectTheCard(true);
                // If the UID is already in the list, the card is still marked but the list and the
                // count display stay unchanged, so this method never adds a UID twice.
                if (CardStrengthenMain.Instance.selectCardsList.Contains(uid))
                {
                    return;
                }
                CardStrengthenMain.Instance.selectCardsList.Add(uid);
            }
            CardSelect.Instance.SelectNumShow(CardStrengthenMain.Instance.selectCardsList);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// 素材法阵
    /// </summary>
    public void SucaiMagic()
    {
        // Same multi-choice toggle as SucaiCard, kept in MagicMain.selectMagicUIDList and also
        // gated on currentCardNo.
        if (CardSelect.Instance.currentCardNo != 0)
        {
            uint uid = gameObject.GetComponent<CardManager>().MagicInfoSave.uID;
            if (gameObject.GetComponent<CardManager>().Img_Selection.enabled)
            {


                //如果要取消当前的目标yes,那么取消全部勾选
                gameObject.GetComponent<CardManager>().SelectTheCard(false);
                MagicMain.Instance.selectMagicUIDList.Remove(uid);

            }
            else
            {

                gameObject.GetComponent<CardManager>().SelectTheCard(true);
                if (MagicMain.Instance.selectMagicUIDList.Contains(uid))
                {
                    return;
                }
                MagicMain.Instance.selectMagicUIDList.Add(uid);
            }
            CardSelect.Instance.SelectNumShow(MagicMain.Instance.selectMagicUIDList);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// 出售武将
    /// </summary>
    public void SellCard()
    {
        // Sale picks allow many choices with no currentCardNo check, and they store the Card
        // object itself, so Remove and Contains depend on how Card compares for equality.
        Card card = gameObject.GetComponent<CardManager>().CardInfoSave;
        if (gameObject.GetComponent<CardManager>().Img_Selection.enabled)
        {


            //如果要取消当前的目标yes,那么取消全部勾选
            gameObject.GetComponent<CardManager>().SelectTheCard(false);
            CardSellMain.Instance.sellCards.Remove(card);

        }
        else
        {

            gameObject.GetComponent<CardManager>().SelectTheCard(true);
            if (CardSellMain.Instance.sellCards.Contains(card))
            {
                return;
            }
            CardSellMain.Instance.sellCards.Add(card);
        }
        CardSelect.Instance.SellCardNumShow(CardSellMain.Instance.sellCards);
    }

    /// <summary>
    /// 出售法阵
    /// </summary>
    public void SellMagic()
    {
        // Same multi-choice toggle as SellCard, applied to the Magic object and sellMagics.
        Magic magic = gameObject.GetComponent<CardManager>().MagicInfoSave;
        if (gameObject.GetComponent<CardManager>().Img_Selection.enabled)
        {


            //如果要取消当前的目标yes,那么取消全部勾选
            gameObject.GetComponent<CardManager>().SelectTheCard(false);
            CardSellMain.Instance.sellMagics.Remove(magic);

        }
        else
        {

            gameObject.GetComponent<CardManager>().SelectTheCard(true);
            if (CardSellMain.Instance.sellMagics.Contains(magic))
            {
                return;
            }
            CardSellMain.Instance.sellMagics.Add(magic);
        }
        CardSelect.Instance.SellMagicNumShow(CardSellMain.Instance.sellMagics);
    }

    /// <summary>
    /// 军团武将目标
    /// </summary>
    public void CardGroupTargetCard()
    {
        //判断当前最底下的页上是否有卡牌
        if (CardSelect.Instance.cardSum == 0)
        {
            return;
        }

        // Single-choice toggle like TargetCard, with a leadership check on selection, and
        // SetCurrentCardGroup kept in step with changeCardUID (0 when nothing is chosen).
        if (gameObject.GetComponent<CardManager>().Img_Selection.enabled)
        {

            //判断是否领导力不够
            GroupMain.Instance.SetCostSum(GroupMain.Instance.changeCardUID,GroupMain.Instance.changeCardUID);


            //如果要取消当前的目标yes,那么取消全部勾选
            gameObject.GetComponent<CardManager>().SelectTheCard(false);
            GroupMain.Instance.changeCardUID = 0;
            GroupMain.Instance.SetCurrentCardGroup(0);

        }
        else
        {
            //判断是否领导力不够
            GroupMain.Instance.SetCostSum(GroupMain.Instance.changeCardUID, gameObject.GetComponent<CardManager>().CardInfoSave.uID);
            
            if (GroupMain.Instance.costSum > main.Instance.playInfo.cost)
            {
                main.Instance.MessageBox("不能执行此操作，领导力超出英雄领导力！");
                return;
            }
          

            //如果其他有已经选中的，由于一次只能选中一个所有，现取消其他选中的勾选
            foreach (GameObject item in CardSelect.Instance.cardGameObjectList)
            {
                item.GetComponent<CardManager>().SelectTheCard(false);
            }

            gameObject.GetComponent<CardManager>().SelectTheCard(true);
            GroupMain.Instance.changeCardUID = gameObject.GetComponent<CardManager>().CardInfoSave.uID;
            GroupMain.Instance.SetCurrentCardGroup(GroupMain.Instance.changeCardUID);

        }

        CardSelect.Instance.SelectNumShow(GroupMain.Instance.changeCardUID);

    }

    /// <summary>
    /// 军团法阵目标
    /// </summary>
    public void CardGroupTargetMagic()
    {
        //判断当前最底下的页上是否有卡牌
        if (CardSelect.Instance.cardSum == 0)
        {
            return;
        }

        // Single-choice toggle for a magic, with a same-name check against
        // GroupMain.currentMagicGroup before the pick is accepted.
        if (gameObject.GetComponent<CardManager>().Img_Selection.enabled)
        {


            //如果要取消当前的目标yes,那么取消全部勾选
            gameObject.GetComponent<CardManager>().SelectTheCard(false);
            GroupMain.Instance.changeMagicUID = 0;


        }
        else
        {
            //如果其他有已经选中的，由于一次只能选中一个所有，现取消其他选中的勾选
            foreach (GameObject item in CardSelect.Instance.cardGameObjectList)
            {
                if (item.GetComponent<CardManager>().Img_Selection.enabled)
                {
                    item.GetComponent<CardManager>().SelectTheCard(false);
                }
            }

            if (GroupMain.Instance.JudgeMagicName(gameObject.GetComponent<CardManager>().MagicInfoSave, GroupMain.Instance.currentMagicGroup))
            {
                main.Instance.MessageBox("当前军团已有同名法阵，不能再次装备。");
                return;
            }

            gameObject.GetComponent<CardManager>().SelectTheCard(true);
            GroupMain.Instance.changeMagicUID = gameObject.GetComponent<CardManager>().MagicInfoSave.uID;


        }

        CardSelect.Instance.SelectNumShow(GroupMain.Instance.changeMagicUID);

    }



    //按下与松开
    void OnPress(bool isOK)
    {
        // OnPress and OnClick are invoked by method name, which also reaches disabled components,
        // so these checks make a disabled instance ignore input.
        if (!enabled)//只在Enable激活这个组件
        {
            return;
        }
        if (isOK)//按下
        {
            // A press records the start x for Update's direction check, turns on per-frame layout
            // through switchOK, and stops the strip tween so that it does not move the strip
            // during the drag.
            StartX = CardSelect.Instance.cardParent.localPosition.x;
            CardSelect.Instance.switchOK = true;
            CardSelect.Instance.cardParent.gameObject.GetComponent<TweenPosition>().enabled = false;//当手指按下时，暂停卡牌父物体上的TweenPosition组件
        }
        else//松开执行，当我们松开鼠标后回滚到中间位置
        {
            // On release the strip snaps so that a card is centred.
            AutoInCenter();
        }
    }

    void OnClick()
    {
      
        if (!enabled)
        {
            return;
        }

        CardSelect.Instance.switchOK = true;
        StartX = CardSelect.Instance.cardParent.localPosition.x;
        // cardPointer is the logical card number, so onClickIndex identifies a card across pages
        // rather than one of the eight objects.
        CardSelect.Instance.onClickIndex = cardPointer;//第几张卡牌被点中
        ChooseCard();
    }
}
