using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

#if DUPLICATE_DEFINITIONS // GameEnums.cs holds the SelectType and SelectItemType the game builds
public enum SelectType
{
    None,
    SortAttribute,
    SortStar,
    //跨阶功能：对武将的阵营进行筛选
    SortCamp,
    MagicLevel,
    MagicStar,
    MagicCamp,
}

public enum SelectItemType
{
    None,
    LevelDesc,
    LevelAsc,
    AtkDesc,
    AtkAsc,
    HpDesc,
    HpAsc,
    LeadShipDesc,
    LeadShipAsc,
    WaitTurnDesc,
    WaitTurnAsc,

    NoneStar,
    OneStar,
    TwoStar,
    ThreeStar,
    FourStar,
    FiveStar,
    SixStar,

    NoneCamp,
    WestShu,
    NouthWei,
    EastWu,
    QunXiong,

    MagicNone,
    MagicLevelAsc,
    MagicLevelDesc,
    MagicStyleAll,
    MagicStyleWind,
    MagicStyleFire,
    MagicStyleWater,
    MagicStyleEarth,
}
#endif

public class CardSelect : MonoBehaviour
{
    private static CardSelect m_Instance;

    /// <summary>
    /// The instance is set in the constructor, so Instance returns the most recently created
    /// CardSelect, even before Start runs.
    /// </summary>
    public CardSelect()
    {
        m_Instance = this;
    }

    //当前卡牌序号
    [HideInInspector]
    public int currentCardNo = 0;

    //判断左右滑动是否完成
    [HideInInspector]
    public bool switchOK = false;

    //滑动开始后计时
    [HideInInspector]
    public float plusTime = 0f;

    //点击目标卡牌
    [HideInInspector]
    public int onClickIndex = 0;

    //卡牌边框移动距离
    private float xMark = 127f;

    //卡牌x的位置
    private float xPos;

    //本体
    [HideInInspector]
    public GameObject cardGameObject;

    [HideInInspector]
    public List<GameObject> cardGameObjectList;

    public List<Card> tempList = new List<Card>();

    //List记录魔法阵的实例对象的临时存储
    public List<Magic> tempMagicList = new List<Magic>();

    //本体父节点
    public Transform cardParent;

    //卡牌横向的TweenPosition
    public TweenPosition cardPanelTweenPosition;

    //左右滑动列表的UISlider
    public UISlider expProgressBar;

    //卡牌主页的总个数，用于列表index的控制
    [HideInInspector]
    public int cardSum = 0;

    ////左右滑动列表下方各属性名数据列表：0-选择卡牌的个数和全部卡牌的个数；1-名字；2-LV(等级)；3-LV后的数字；
    public List<UILabel> cardUILableList;

    //卡牌技能图片列表
    public List<UISprite> cardSkillSprite;

    //卡牌技能列表
    public List<UILabel> cardSkillLabelList;

    //过滤器CheckBox是否被激活
    [HideInInspector]
    public bool isCheckBoxActivate = false;

    //当前对应的过滤操作
    [HideInInspector]
    public SelectItemType currentAttributeItem;

    [HideInInspector]
    public SelectItemType currentStarItem;

    [HideInInspector]
    public SelectItemType currentCampItem;

    [HideInInspector]
    //法阵操作进阶才能添加
    public Vector3 attributeItemPosition;

    [HideInInspector]
    public Vector3 starItemPosition;

    [HideInInspector]
    public Vector3 campItemPosition;

    //是否全选反选
    [HideInInspector]
    public bool whetherAllSelect;

    public GameObject skillPanel;
    //显示法阵条件和描述的panel
    public GameObject magicSkillPanel;
    //法阵条件
    public UILabel magicSkillCondition;

    //法阵描述
    public UILabel magicSkillDesc;

    //武将与法阵模块中的右上脚：技能label
    public UILabel chooseCardOrMagic;

    public UILabel campButtonLabel;

    public GameObject allSelectButton;

    public GameObject checkBox2;

    //卡牌的过滤器中的checkbox
    public UISprite checkMark;

    //判断首次进入武将、法阵选择的列表，初始时并不需要一些操作
    [HideInInspector]
    public bool ifFirstComein;

    public SellPanelController sellPanelController;

    //卡牌选择器（底图）
    public GameObject selectorPrefab;

    public Transform parentTrans;

    [HideInInspector]
    public GameObject cloneSelector;

    //光环偏移量和索引值
    private int cardPointerMark;

    //左光环索引值
    private int indexLeft;

    //右光环索引值
    private int indexRight;

    //星级Label
    public UILabel labelSortStar;
    //-------------END------------

    public static CardSelect Instance
    {
        get
        {
            return m_Instance;
        }
    }

    /// <summary>
    /// Filter defaults follow the screen mode. Hero screens start at None, NoneStar and NoneCamp.
    /// Magic screens start at MagicNone and MagicStyleAll, which pass every entry.
    /// </summary>
    void Start()
    {
        //第一次默认显示最左边的
        currentCardNo = 0;
        switchOK = false;
        isCheckBoxActivate = false;
        plusTime = 0f;
        onClickIndex = 0;
        indexLeft = 0;
        indexRight = 7;
        cardPointerMark = 7;
        whetherAllSelect = true;

        //判断进入的是组队的位置武将选择时
        if (main.Instance.cardRemarkLabel == 1)
        {
            if (GroupMain.Instance.remarkLabel == 1)
            {
                currentAttributeItem = SelectItemType.None;
                currentStarItem = SelectItemType.NoneStar;
                currentCampItem = SelectItemType.NoneCamp;
            }
            else if (GroupMain.Instance.remarkLabel == 2)
            {
                currentAttributeItem = SelectItemType.MagicNone;
                currentStarItem = SelectItemType.NoneStar;
                currentCampItem = SelectItemType.MagicStyleAll;
            }
        }
        else if (main.Instance.cardRemarkLabel == 2)
        {
            currentAttributeItem = SelectItemType.None;
            currentStarItem = SelectItemType.NoneStar;
            currentCampItem = SelectItemType.NoneCamp;
        }
        else if (main.Instance.cardRemarkLabel == 3)
        {
            currentAttributeItem = SelectItemType.MagicNone;
            currentStarItem = SelectItemType.NoneStar;
            currentCampItem = SelectItemType.MagicStyleAll;
        }

        // The z of -1 sets the filter menu positions in front of the strip.
        attributeItemPosition = new Vector3(0f, 0f, -1f);
        starItemPosition = new Vector3(0f, 0f, -1f);
        campItemPosition = new Vector3(0f, 0f, -1f);

        ShowCurrentCardIndex();
    }

    void Update()
    {
        //判断卡牌滑动后要做的事
        if (switchOK || plusTime > 0)
        {
            plusTime -= Time.deltaTime;
            ShowCurrentCardIndex();

            //用于卡牌移动过程中，只显示某些卡牌，卡牌总数小于8时，无视卡牌的显示状态
            SetCardShow(cardSum, cardParent.localPosition.x);

            if (cardSum != 0)
            {
                // currentCardNo is 1-based, and 0 means no card is centred. So the list lookups
                // below use currentCardNo - 1, and this range check keeps them inside tempList or
                // tempMagicList.
                if (currentCardNo >= 1 && currentCardNo <= cardSum)
                {
                    //显示经验条
                    expProgressBar.gameObject.SetActive(true);

                    //法阵升级进阶
                    if (main.Instance.cardRemarkLabel == 3)
                    {
                        MagicAttPanelInit(tempMagicList[currentCardNo - 1]);
                    }
                    //武将升级进阶
                    else if (main.Instance.cardRemarkLabel == 2)
                    {
                        CardAttPanelInit(tempList[currentCardNo - 1]);
                    }
                    //编队中的武将替换-法阵替换
                    else if (main.Instance.cardRemarkLabel == 1)
                    {
                        if (GroupMain.Instance.remarkLabel == 1)
                        {
                            CardAttPanelInit(tempList[currentCardNo - 1]);
                        }
                        else if (GroupMain.Instance.remarkLabel == 2)
                        {
                            MagicAttPanelInit(tempMagicList[currentCardNo - 1]);
                        }
                    }
                    //出售武将和出售法阵
                    else if (main.Instance.cardRemarkLabel == 4)
                    {
                        switch (CardSellMain.Instance.currentSellType)
                        {
                            case SellType.SellCard:
                                SellCardPanelInit(tempList[currentCardNo - 1]);
                                break;
                            case SellType.SellMagic:
                                SellMagicPanelInit(tempMagicList[currentCardNo - 1]);
                                break;
                        }
                    }

                }
                else
                {
                    // In sell mode (4) the attribute labels stay as they are and only the price is
                    // zeroed, because nothing is centred.
                    if (main.Instance.cardRemarkLabel != 4)
                    {
                        CardAttributiInit();
                    }
                    else
                    {
                        //出售总价归0
                        sellPanelController.sellPrice.text = "X 0";
                    }
                }
            }
            else
            {
                CardAttributiInit();
            }
        }
    }

    //判断当前所在的卡牌属性界面
    public void ShowCurrentCardIndex()
    {
        // Card n (1-based) is centred when the strip sits at x = -127 * n. Each card owns a band
        // of ±63.5 around that point. Example: x = -200 lies between -190.5 and -317.5, so the
        // current card is 2.
        xPos = cardParent.transform.localPosition.x;
        if (cardSum != 0)
        {
            // Right of -63.5 is the empty slot before the first card, so no card is current (0).
            if (xPos > -0.5f * xMark)
            {
                currentCardNo = 0;
            }
            else if (xPos < -xMark * cardSum - 0.5f * xMark)
            {
                currentCardNo = 0;
            }
            else
            {
                for (int i = 0; i < cardSum; i++)
                {
                    // Band for card i+1 is (-127*(2i+3)/2, -127*(2i+1)/2). For i = 0 that is
                    // (-190.5, -63.5). An x exactly on a boundary matches no band and keeps the
                    // previous currentCardNo.
                    if (xPos < (-xMark * (i + 1) - xMark * i) / 2 && xPos > (-xMark * (i + 1) - xMark * (i + 2)) / 2)
                    {
                        currentCardNo = i + 1;
                    }
                }
            }
        }

    }

    //当拖放卡牌结束后
    public void WhenMoveEnd()
    {
        switchOK = false;
        plusTime = 0.2f;
    }

    //当释放卡牌时（没有移动卡牌）
    public void WhenPressRelease()
    {
        switchOK = false;
        plusTime = 0.2f;

        // Only cards that have a neighbour on both sides are re-laid out here. Slot (n - 2) % 8
        // holds the left neighbour and (n - 1) % 8 the centred card, where n is currentCardNo. The
        // % 8 follows the 8-object ring.
        if (currentCardNo >= 2 && currentCardNo < cardSum)
        {
            // Side cards use scale 0.62 at y -43. The centred card uses scale 1.39 at y 135. The x
            // offsets -172.5 and -82.5 make room for the larger centre card.
            cardGameObjectList[(currentCardNo - 2) % 8].transform.localScale = new Vector3(0.62f, 0.62f, 1f);
            cardGameObjectList[(currentCardNo - 2) % 8].transform.localPosition = new Vector3((currentCardNo - 2) * 127 - 172.5f, -43f, 1f);

            cardGameObjectList[(currentCardNo - 1) % 8].transform.localScale = new Vector3(1.39f, 1.39f, 1f);
            cardGameObjectList[(currentCardNo - 1) % 8].transform.localPosition = new Vector3((currentCardNo - 1) * 127 - 82.5f, 135f, 1f);

            cardGameObjectList[(currentCardNo) % 8].transform.localScale = new Vector3(0.62f, 0.62f, 1f);
            cardGameObjectList[(currentCardNo) % 8].transform.localPosition = new Vector3(currentCardNo * 127f, -43f, 1f);
        }

    }

    //当卡牌移动且修改时
    public void WhenMoveAndModify()
    {
        switchOK = false;
        plusTime = 0.2f;
        // From index 8 on, the clicked card lives in ring slot onClickIndex % 8. Its left
        // neighbour is slot 7 when the card itself landed in slot 0, because the ring wraps.
        if (onClickIndex >= 8)
        {
            cardGameObjectList[onClickIndex % 8].transform.localScale = new Vector3(1.39f, 1.39f, 1f);
            cardGameObjectList[onClickIndex % 8].transform.localPosition = new Vector3(onClickIndex * 127 - 82.5f, 135f, 1f);
            if (onClickIndex % 8 == 0)
            {
                cardGameObjectList[7].transform.localScale = new Vector3(0.62f, 0.62f, 1f);
                cardGameObjectList[7].transform.localPosition = new Vector3((onClickIndex - 1) * 127 - 172.5f, -43f, 1f);
            }
            else
            {
                cardGameObjectList[(onClickIndex) % 8 - 1].transform.localScale = new Vector3(0.62f, 0.62f, 1f);
                cardGameObjectList[(onClickIndex) % 8 - 1].transform.localPosition = new Vector3((onClickIndex - 1) * 127 - 172.5f, -43f, 1f);
            }
        }
        else if (onClickIndex > 2)
        {
            cardGameObjectList[onClickIndex].transform.localScale = new Vector3(1.39f, 1.39f, 1f);
            cardGameObjectList[onClickIndex].transform.localPosition = new Vector3(onClickIndex * 127 - 82.5f, 135f, 1f);

            cardGameObjectList[onClickIndex - 1].transform.localScale = new Vector3(0.62f, 0.62f, 1f);
            cardGameObjectList[onClickIndex - 1].transform.localPosition = new Vector3((onClickIndex - 1) * 127 - 172.5f, -43f, 1f);
        }
    }

    //当卡牌数量大于等于8时，要根据左右滑动的实时位置进行list的Active操作
    public void SetCardShow(int cardSum, float x)
    {
        // farEnd is the strip offset at which the last cards come into view. Example: with 10
        // cards, farEnd = -127 * 4 = -508.
        float farEnd = -(xMark * (cardSum - 6));//当前列表的移动最远端

        // Only 8 card objects exist and they are reused in a ring, so data index k lives in pool
        // slot k % 8. With 10 cards, index = 10 % 8 - 1 = 1: the last card sits in slot 1, and
        // slots 2, 3, ... hold the earlier cards that scroll off to the left.
        int index = cardSum % 8 - 1;//当前列表直接拖动看到的是最后一张卡牌时，该卡牌的index

        // For each further 127 units past farEnd, one more pool slot after the last card is
        // hidden. Scrolling back re-enables it. Below 8 cards the ring is not used, so this branch
        // is skipped.
        if (cardSum >= 8 && x < farEnd)
        {
            if (x <= farEnd - xMark)
            {
                cardGameObjectList[(index + 1) % 8].SetActive(false);
            }
            else
            {
                cardGameObjectList[(index + 1) % 8].SetActive(true);
            }

            if (x <= farEnd - xMark * 2)
            {
                cardGameObjectList[(index + 2) % 8].SetActive(false);
            }
            else
            {
                cardGameObjectList[(index + 2) % 8].SetActive(true);
            }

            if (x <= farEnd - xMark * 3)
            {
                cardGameObjectList[(index + 3) % 8].SetActive(false);
            }
            else
            {
                cardGameObjectList[(index + 3) % 8].SetActive(true);
            }

            if (x <= farEnd - xMark * 4)
            {
                cardGameObjectList[(index + 4) % 8].SetActive(false);
            }
            else
            {
                cardGameObjectList[(index + 4) % 8].SetActive(true);
            }

            if (x <= farEnd - xMark * 5)
            {
                cardGameObjectList[(index + 5) % 8].SetActive(false);
            }
            else
            {
                cardGameObjectList[(index + 5) % 8].SetActive(true);
            }

            if (x <= farEnd - xMark * 6)
            {
                cardGameObjectList[(index + 6) % 8].SetActive(false);
            }
            else
            {
                cardGameObjectList[(index + 6) % 8].SetActive(true);
            }

            if (x <= farEnd - xMark * 7)
            {
                cardGameObjectList[(index + 7) % 8].SetActive(false);
            }
            else
            {
                cardGameObjectList[(index + 7) % 8].SetActive(true);
            }
        }
        else if (cardSum >= 4 && cardSum < 8)
        {
            // With 4 to 7 cards the first two objects are hidden once the strip passes -1016 (8
            // card widths). 1016 is the only threshold used here.
            if (x < -1016f)
            {
                cardGameObjectList[0].SetActive(false);
                cardGameObjectList[1].SetActive(false);
            }
            else
            {
                cardGameObjectList[0].SetActive(true);
                cardGameObjectList[1].SetActive(true);
            }
        }

    }

    //根据CheckBox是否被点击来设置当前显示的卡牌描述条
    public void SetTopPanel(bool isOK)
    {
        //Checkbox关闭时
        if (isOK)
        {
            allSelectButton.GetComponent<UIButton>().isEnabled = true;
            if (main.Instance.cardRemarkLabel == 2)
            {
                checkBox2.GetComponentInChildren<UILabel>().text = "三星以下武将";
            }
            else if (main.Instance.cardRemarkLabel == 3)
            {
                checkBox2.GetComponentInChildren<UILabel>().text = "三星以下法阵";
            }
        }
        //Checkbox打开时
        else
        {
            allSelectButton.GetComponent<UIButton>().isEnabled = false;
            if (main.Instance.cardRemarkLabel == 2)
            {
                checkBox2.GetComponentInChildren<UILabel>().text = "仅显示出战武将";
            }
            else if (main.Instance.cardRemarkLabel == 3)
            {
                checkBox2.GetComponentInChildren<UILabel>().text = "仅显示出战法阵";
            }
        }
    }

    //根据全选反选按钮的点击，重置卡牌并重新排序
    public void SelectAllCard(bool allSelect)
    {
        //全选
        if (allSelect)
        {
            //遍历list
            for (int i = 0; i < cardGameObjectList.Count; i++)
            {
                cardGameObjectList[i].GetComponent<CardManager>().SelectTheCard(true);
            }
            //法阵升级进阶界面
            if (main.Instance.cardRemarkLabel == 3)
            {
                //清空要操作的法阵list
                MagicMain.Instance.selectMagicUIDList.Clear();
                foreach (Magic magic in tempMagicList)
                {
                    MagicMain.Instance.selectMagicUIDList.Add(magic.uID);
                }
                SelectNumShow(MagicMain.Instance.selectMagicUIDList);
            }
            //武将升级进阶界面
            else if (main.Instance.cardRemarkLabel == 2)
            {
                CardStrengthenMain.Instance.selectCardsList.Clear();
                foreach (Card card in tempList)
                {
                    CardStrengthenMain.Instance.selectCardsList.Add(card.uID);
                }
                SelectNumShow(CardStrengthenMain.Instance.selectCardsList);
            }
            else if (main.Instance.cardRemarkLabel == 4)
            {
                switch (CardSellMain.Instance.currentSellType)
                {
                    case SellType.SellCard:
                        CardSellMain.Instance.sellCards.Clear();
                        foreach (Card card in tempList)
                        {
                            CardSellMain.Instance.sellCards.Add(card);
                        }

                        //全选出售价格显示
                        sellPanelController.SellCardsPrice(CardSellMain.Instance.sellCards);
                        SellCardNumShow(CardSellMain.Instance.sellCards);
                        break;
                    case SellType.SellMagic:
                        CardSellMain.Instance.sellMagics.Clear();
                        foreach (Magic magic in tempMagicList)
                        {
                            CardSellMain.Instance.sellMagics.Add(magic);
                        }

                        //全选出售价格显示
                        sellPanelController.SellMagicsPrice(CardSellMain.Instance.sellMagics);
                        SellMagicNumShow(CardSellMain.Instance.sellMagics);
                        break;
                }

            }
            // The flag is flipped so that the next press of the same button deselects.
            whetherAllSelect = false;

        }
        //反选
        else
        {
            for (int i = 0; i < cardGameObjectList.Count; i++)
            {
                cardGameObjectList[i].GetComponent<CardManager>().SelectTheCard(false);
            }
            //法阵升级进阶界面
            if (main.Instance.cardRemarkLabel == 3)
            {
                MagicMain.Instance.selectMagicUIDList.Clear();
                // Clearing shows "0/cardSum" on upgrade screens but a bare "0" on sell screens,
                // matching the label formats of SelectNumShow and SellCardNumShow.
                cardUILableList[0].text = 0 + "/" + cardSum;
            }
            //武将升级进阶界面
            else if (main.Instance.cardRemarkLabel == 2)
            {
                CardStrengthenMain.Instance.selectCardsList.Clear();
                cardUILableList[0].text = 0 + "/" + cardSum;
            }
            else if (main.Instance.cardRemarkLabel == 4)
            {
                switch (CardSellMain.Instance.currentSellType)
                {
                    case SellType.SellCard:
                        CardSellMain.Instance.sellCards.Clear();
                        cardUILableList[0].text = "0";
                        sellPanelController.sellAllNum.text = "0";
                        break;
                    case SellType.SellMagic:
                        CardSellMain.Instance.sellMagics.Clear();
                        cardUILableList[0].text = "0";
                        sellPanelController.sellAllNum.text = "0";
                        break;
                }

            }
            whetherAllSelect = true;
        }
    }

    //筛选特定星级卡牌，如果CheckBox是被选中状态，则执行
    public void SelectSpecialCard()
    {
        // The checkbox toggles on every call. The list is rebuilt with the current sort, star and
        // camp choices, so those survive the toggle.
        if (isCheckBoxActivate)
        {
            //标记checkbox为false：CheckBox是打开状态时点击
            CardPanelInit(false, currentAttributeItem, currentStarItem, currentCampItem);
            checkMark.enabled = false;
            isCheckBoxActivate = false;

        }
        else
        {
            //标记checkbox为true：CheckBox是关闭状态时点击
            CardPanelInit(true, currentAttributeItem, currentStarItem, currentCampItem);
            checkMark.enabled = true;
            isCheckBoxActivate = true;
        }
    }

    //初始化卡牌属性界面
    public void CardAttPanelInit(Card card)
    {
        // The card name comes from config. A missing entry is only logged, and the labels that
        // follow are still filled.
        uint cardid = card.cardID;
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardid))
        {
            cardUILableList[1].text = ConfigManager.Instance.CardAttributeDic[cardid].cardname;
        }
        else
        {
            Debug.LogError("card.xml not exists cardid :" + cardid);
        }

        cardUILableList[2].text = "LV" + card.level;
        main.Instance.SetCardExpBar(card, cardUILableList[3], expProgressBar);

        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(card.cardID))
        {
            uint maxCardId = ConfigManager.Instance.CardAttributeDic[card.cardID].maxcard;
            if (ConfigManager.Instance.CardAttributeDic.ContainsKey(maxCardId))
            {
                // maxcard 0 means there is no top form, so the skill rows keep their previous
                // content.
                if (maxCardId != 0)
                {
                    //maxCardId上限卡技能赋值
                    CardAttribute maxCardInfo = ConfigManager.Instance.CardAttributeDic[maxCardId];
                    // When the top form has no first skill, its skills 2 to 4 move up one row and
                    // the fourth row is hidden. The unlock levels 5, 10 and 15 stay with the same
                    // skills.
                    if (maxCardInfo.skill1id == 0)
                    {
                        SetSkillLabel(0, maxCardInfo.skill2id, "(5级解锁)");
                        SetSkillLabel(1, maxCardInfo.skill3id, "(10级解锁)");
                        SetSkillLabel(2, maxCardInfo.skill4id, "(15级解锁)");
                        SetSkillLabel(3, 0, "");
                    }
                    else
                    {
                        SetSkillLabel(0, maxCardInfo.skill1id, "(0级解锁)");
                        SetSkillLabel(1, maxCardInfo.skill2id, "(5级解锁)");
                        SetSkillLabel(2, maxCardInfo.skill3id, "(10级解锁)");
                        SetSkillLabel(3, maxCardInfo.skill4id, "(15级解锁)");
                    }
                }
            }
            else
            {
                Debug.LogError("card.xml not exists cardid :" + maxCardId);
            }
        }
        else
        {
            Debug.LogError("card.xml not exists cardid :" + card.cardID);
        }
    }

    //初始化法阵属性界面
    public void MagicAttPanelInit(Magic magic)
    {
        uint magicid = magic.magicID;

        if (ConfigManager.Instance.MagicDataDic.ContainsKey(magicid))
        {
            cardUILableList[1].text = ConfigManager.Instance.MagicDataDic[magicid].magicname;
        }
        else
        {
            Debug.LogError("magic.xml not exist magicid:" + magicid);
        }
        cardUILableList[2].text = "LV" + magic.level;
        main.Instance.SetMagicExpBar(magic, cardUILableList[3], expProgressBar);
        //设置magicpanel显示（相对于skillpanel）
        MagicPanelChange(true, magicid);
    }

    //出售卡牌时显示卡牌属性（去掉属性面板xp+label）
    public void SellCardPanelInit(Card card)
    {
        uint cardid = card.cardID;
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardid))
        {
            cardUILableList[1].text = ConfigManager.Instance.CardAttributeDic[cardid].cardname;
        }
        else
        {
            Debug.LogError("card.xml not exists cardid :" + cardid);
        }

        cardUILableList[2].text = "LV" + card.level;
        main.Instance.SetCardExpBar(card, cardUILableList[3], expProgressBar);

        //显示卡牌出售价格
        sellPanelController.SellPrice(cardid);
    }

    //出售法阵时显示属性（去掉属性面板xp+label）
    public void SellMagicPanelInit(Magic magic)
    {
        uint magicid = magic.magicID;

        if (ConfigManager.Instance.MagicDataDic.ContainsKey(magicid))
        {
            cardUILableList[1].text = ConfigManager.Instance.MagicDataDic[magicid].magicname;
        }
        else
        {
            Debug.LogError("magic.xml not exists magicid :" + magicid);
        }

        cardUILableList[2].text = "LV" + magic.level;
        main.Instance.SetMagicExpBar(magic, cardUILableList[3], expProgressBar);
        //显示法阵出售价格
        sellPanelController.SellPrice(magicid);

    }

    //武将、法阵选择时会使用
    public void SelectNumShow(uint UID)
    {
        // This overload is for single-choice screens. A uID of 0 means nothing is chosen, so the
        // count is either 0 or 1 out of cardSum.
        if (UID == 0)
        {
            cardUILableList[0].text = "0" + "/" + cardSum;
        }
        else
        {
            cardUILableList[0].text = "1" + "/" + cardSum;
        }

    }

    //法阵升级、武将升级选择时会用到
    public void SelectNumShow(List<uint> selectsList)
    {
        cardUILableList[0].text = selectsList.Count + "/" + cardSum;
    }

    public void SellCardNumShow(List<Card> cards)
    {
        cardUILableList[0].text = cards.Count + "";
        //出售总价显示
        sellPanelController.SellCardsPrice(cards);
    }
    public void SellMagicNumShow(List<Magic> magics)
    {
        cardUILableList[0].text = magics.Count + "";

        //出售总价显示
        sellPanelController.SellMagicsPrice(magics);
    }

    //根据是否有武将对象显示而选择显示或隐藏cardparent的位置
    public void GameObjectShow(bool show)
    {
        if (show)
        {
            parentTrans.localPosition = new Vector3(0f, 0f, 0f);
        }
        else
        {
            // Moving the parent 2000 units left takes the strip off screen without deactivating
            // it.
            parentTrans.localPosition = new Vector3(-2000f, 0f, 0f);
        }
    }

    //武将信息界面的技能显示
    public void SetSkillLabel(int index, uint skillid, string UnLock)
    {
        // A skill id of 0 hides both the label and the icon of that row.
        if (skillid == 0)
        {
            cardSkillLabelList[index].enabled = false;
            cardSkillSprite[index].enabled = false;
        }
        else
        {
            if (ConfigManager.Instance.SkillDataDic.ContainsKey(skillid))
            {
                cardSkillLabelList[index].enabled = true;

                //技能：描述
                cardSkillLabelList[index].text = ConfigManager.Instance.SkillDataDic[skillid].skillname + ":" + ConfigManager.Instance.SkillDesDic[ConfigManager.Instance.SkillDataDic[skillid].description];

                // This one skill id is shown without the unlock-level suffix.
                if (skillid != 99999999)
                {
                    //添加解锁信息
                    cardSkillLabelList[index].text += UnLock;
                }
                cardSkillSprite[index].enabled = true;
                cardSkillSprite[index].spriteName = ConfigManager.Instance.SkillDataDic[skillid].skillicon;

                // Material cards show no icon, only the first 12 characters of the description. A
                // description shorter than 12 characters makes Substring throw.
                if (ConfigManager.Instance.SkillDataDic[skillid].skillname == "素材卡")
                {
                    cardSkillSprite[index].enabled = false;
                    cardSkillLabelList[index].text = "素材卡:" + ConfigManager.Instance.SkillDesDic[ConfigManager.Instance.SkillDataDic[skillid].description].Substring(0, 12);
                }
            }
            else
            {
                Debug.LogError("skill.xml not exists skillid :" + skillid);
            }

        }
    }

    //法阵界面转换magic并显示条件描述,false时对应还原skillpanel，magicid = 0时则还原magicpanel
    public void MagicPanelChange(bool show, uint magicID)
    {
        // show = true swaps the hero skill panel for the magic condition and description panel.
        // magicID 0 clears both texts.
        if (show)
        {
            skillPanel.SetActive(false);
            magicSkillPanel.SetActive(true);
            if (magicID != 0)
            {
                if (ConfigManager.Instance.MagicDataDic.ContainsKey(magicID))
                {
                    //描述条件判定：根据条件描述读取相应XML数据，并为条件UILABEL提供数据
                    uint conditionID = ConfigManager.Instance.MagicDataDic[magicID].magicconditions;
                    if (ConfigManager.Instance.SkillDesDic.ContainsKey(conditionID))
                    {
                        magicSkillCondition.text = ConfigManager.Instance.SkillDesDic[conditionID];
                    }
                    else
                    {
                        Debug.LogError("description.xml not exists id :" + conditionID);
                    }
                    //描述文字：根据描述读取相应XML数据，并为文字描述UILABEL提供数据
                    uint descriptionID = ConfigManager.Instance.MagicDataDic[magicID].description;
                    if (ConfigManager.Instance.SkillDesDic.ContainsKey(descriptionID))
                    {
                        magicSkillDesc.text = ConfigManager.Instance.SkillDesDic[descriptionID];
                    }
                    else
                    {
                        Debug.LogError("description.xml not exists id :" + descriptionID);
                    }
                }
                else
                {
                    Debug.LogError("magic.xml not exists magicID :" + magicID);
                }
            }
            else
            {
                magicSkillCondition.text = "";
                magicSkillDesc.text = "";
            }
        }
        else
        {
            skillPanel.SetActive(true);
            magicSkillPanel.SetActive(false);
        }
    }

    //当卡牌为空时创建各属性标签无文字
    public void CardAttributiInit()
    {
        cardUILableList[1].text = "";
        cardUILableList[2].text = "";
        cardUILableList[3].text = "";
        expProgressBar.gameObject.SetActive(false);
        cardSkillLabelList[0].text = "";
        cardSkillLabelList[1].text = "";
        cardSkillLabelList[2].text = "";
        cardSkillLabelList[3].text = "";
        cardSkillSprite[0].enabled = false;
        cardSkillSprite[1].enabled = false;
        cardSkillSprite[2].enabled = false;
        cardSkillSprite[3].enabled = false;

        // "0/0" is written only for an empty list. Otherwise the selection count label keeps its
        // value.
        if (cardSum == 0)
        {
            cardUILableList[0].text = "0/0";
        }

        // The sell screen shows a bare count with no total, so it overrides the label with "0".
        if (main.Instance.cardRemarkLabel == 4)
        {
            cardUILableList[0].text = "0";
        }
    }

    //对卡牌列表、法阵列表进行初始化，并以cardPanel的形式保持显示
    //传值情况：01.能够转换星阶的卡牌/法阵（checkbox）；
    //   攻防（默认）、等级（升、降），攻击（升、降），生命（升、降），带兵（升、降），等待回合（升、降）/法阵等级（升、降）;
    //   星级（全选+1~6星）/法阵星级（全选+1~6星）;
    //   阵营（全选+西、北、东、群）/法阵属性（全选+水、火、土、风）
    public void CardPanelInit(bool isCheckBoxActivate, SelectItemType attItems, SelectItemType starItems, SelectItemType campItems)
    {
        SelectItemType rank = attItems, star = starItems, camp = campItems;
        // The loading indicator is turned off only at the very end of this method. An exception on
        // the way, for example a uID missing from a dictionary, would leave it showing.
        main.Instance.LoadingCircle(true);
        // Both lists are emptied each time because each mode fills only one of them. Update and
        // SelectCardEnable index whichever list matches the current mode.
        tempList.Clear();
        tempMagicList.Clear();
        //判断是否为组队系统
        if (main.Instance.cardRemarkLabel == 1)
        {
            //组队：武将选择
            if (GroupMain.Instance.remarkLabel == 1)
            {
                List<Card> targetDeleteCard = new List<Card>();
                foreach (Card card in GroupMain.Instance.cardShowList)
                {
                    tempList.Add(card);
                }
                //清空List
                if (cardGameObjectList.Count != 0)
                {
                    // cardSum is zeroed before the objects are destroyed so that Update, if it
                    // runs in between, treats the strip as empty. The strip returns to -127, which
                    // centres card 1.
                    cardSum = 0;
                    foreach (GameObject cardobj in cardGameObjectList)
                    {
                        Destroy(cardobj);
                    }
                    cardGameObjectList.Clear();
                    cardParent.localPosition = new Vector3(-127f, 0f, 0f);
                }
                // A non-zero id in the team group means that hero already holds a slot, so it is
                // removed from the choices. The hero being replaced (changeCardUID) is added back
                // afterwards so it can be chosen again and shows as selected.
                foreach (uint temId in GroupMain.Instance.currentCardGroup)
                {
                    if (temId != 0)
                    {
                        targetDeleteCard.Add(GroupMain.Instance.cardDic[temId]);
                    }
                }
                //搜索包头膈肚的
                foreach (Card delteCard in targetDeleteCard)
                {
                    tempList.Remove(delteCard);
                }

                targetDeleteCard.Clear();
                if (GroupMain.Instance.changeCardUID != 0)
                {
                    tempList.Add(GroupMain.Instance.cardDic[GroupMain.Instance.changeCardUID]);
                }
                //筛选后重排
                SortAttribute(rank, tempList);
                SortStar(star, tempList);
                SortCamp(camp, tempList);
                //根据目前是几张卡来进行checkbox的相应修改
                if (tempList.Count == 0)
                {
                    cardSum = 0;
                    CardAttributiInit();
                }
                else
                {
                    int temp = 0;
                    //生成自制的cardList
                    if (tempList.Count < 8)
                    {
                        temp = tempList.Count;
                    }
                    else
                    {
                        temp = 8;
                    }
                    for (int i = 0; i < temp; i++)
                    {
                        cardGameObject = Instantiate(Resources.Load("ScenePrefab/Public/Card")) as GameObject;
                        cardGameObject.transform.parent = cardParent;
                        cardGameObject.transform.localPosition = new Vector3(127 * i, -43f, 0f);
                        cardGameObject.transform.localScale = new Vector3(0.62f, 0.62f, 1f);
                        cardGameObject.name = "Card" + (i + 1);
                        cardGameObject.GetComponent<BoxCollider>().enabled = true;
                        cardGameObject.GetComponent<CardDrag>().enabled = true;
                        cardGameObject.GetComponent<UIDragPanelContents>().enabled = true;
                        cardGameObject.GetComponent<CardDrag>().cardPointer = i;
                        cardGameObjectList.Add(cardGameObject);
                        // SelectCardEnable reads tempList or tempMagicList at index i. That is why
                        // the filtering above must finish before this loop runs.
                        SelectCardEnable(i, i);

                    }
                    // cardSum is set only after the objects exist, because ShowCurrentCardIndex
                    // and SetCardShow use it to index cardGameObjectList.
                    cardSum = tempList.Count;
                    //生成第一条属性栏
                    CardAttPanelInit(tempList[0]);
                    // changeCardUID is 0 when the slot was empty, and then the count reads 0/n.
                    SelectNumShow(GroupMain.Instance.changeCardUID);
                }
            }
            //组队：法阵选择
            if (GroupMain.Instance.remarkLabel == 2)
            {
                List<Magic> targetDeleteMagic = new List<Magic>();
                foreach (Magic magic in GroupMain.Instance.magicShowList)
                {
                    tempMagicList.Add(magic);
                }
                //清空list
                if (cardGameObjectList.Count != 0)
                {
                    cardSum = 0;
                    foreach (GameObject cardobj in cardGameObjectList)
                    {
                        Destroy(cardobj);
                    }
                    cardGameObjectList.Clear();
                    cardParent.localPosition = new Vector3(-127f, 0f, 0f);
                }
                foreach (uint temId in GroupMain.Instance.currentMagicGroup)
                {
                    if (temId != 0)
                    {
                        targetDeleteMagic.Add(GroupMain.Instance.magicDic[temId]);
                    }
                }
                //搜索包头膈肚的
                foreach (Magic delteMagic in targetDeleteMagic)
                {
                    tempMagicList.Remove(delteMagic);
                }

                targetDeleteMagic.Clear();
                if (GroupMain.Instance.changeMagicUID != 0)
                {
                    tempMagicList.Add(GroupMain.Instance.magicDic[GroupMain.Instance.changeMagicUID]);
                }
                //筛选后重排
                MagicSortArrtibute(rank, tempMagicList);
                MagicSortStar(star, tempMagicList);
                MagicSortCamp(camp, tempMagicList);
                //根据目前是几张卡来进行checkbox的相应修改
                if (tempMagicList.Count == 0)
                {
                    cardSum = 0;
                    CardAttributiInit();
                }
                else
                {
                    int temp = 0;
                    //生成自制的cardList
                    if (tempMagicList.Count < 8)
                    {
                        temp = tempMagicList.Count;
                    }
                    else
                    {
                        temp = 8;
                    }
                    for (int i = 0; i < temp; i++)
                    {
                        cardGameObject = Instantiate(Resources.Load("ScenePrefab/Public/Card")) as GameObject;
                        cardGameObject.transform.parent = cardParent;
                        cardGameObject.transform.localPosition = new Vector3(127 * i, -43f, 0f);
                        cardGameObject.transform.localScale = new Vector3(0.62f, 0.62f, 1f);
                        cardGameObject.name = "Card" + (i + 1);
                        cardGameObject.GetComponent<BoxCollider>().enabled = true;
                        cardGameObject.GetComponent<CardDrag>().enabled = true;
                        cardGameObject.GetComponent<UIDragPanelContents>().enabled = true;
                        cardGameObject.GetComponent<CardDrag>().cardPointer = i;
                        cardGameObjectList.Add(cardGameObject);
                        SelectCardEnable(i, i);
                    }
                    cardSum = tempMagicList.Count;
                    //生成第一条属性栏
                    MagicAttPanelInit(tempMagicList[0]);
                    SelectNumShow(GroupMain.Instance.changeMagicUID);
                }
            }

        }
        //武将升级进阶系统
        else if (main.Instance.cardRemarkLabel == 2)
        {
            foreach (Card card in CardStrengthenMain.Instance.cardShowList)
            {
                tempList.Add(card);
            }

            //清空cardGameObject
            if (cardGameObjectList.Count != 0)
            {
                cardSum = 0;
                foreach (GameObject cardobj in cardGameObjectList)
                {
                    Destroy(cardobj);
                }
                cardGameObjectList.Clear();
                cardParent.localPosition = new Vector3(-127f, 0f, 0f);
            }

            switch (CardStrengthenMain.Instance.currentShowInterface)
            {
                case ShowInterface.ShowUpgrade:
                    // The mode-specific filter runs before the common star and camp filters, so
                    // the checkbox can replace the whole list with the team members first.
                    UpgradeCardPanel(CardStrengthenMain.Instance.remarkCardChoose, isCheckBoxActivate, tempList);
                    break;
                case ShowInterface.ShowRisingStar:
                    UPStarCardPanel(isCheckBoxActivate, tempList); break;
                case ShowInterface.ShowSkillUp:
                    SkillUpCardPanel(isCheckBoxActivate, tempList);
                    break;
                case ShowInterface.ShowReborn:
                    RebornCardPanel(isCheckBoxActivate, tempList);
                    break;
            }

            //根据筛选条件重新排序
            SortAttribute(rank, tempList);
            SortStar(star, tempList);
            SortCamp(camp, tempList);

            //根据目前是几张卡来进行checkbox的相应修改
            if (tempList.Count == 0)
            {
                cardSum = 0;
                CardAttributiInit();
            }
            else
            {
                int temp = 0;
                //生成自制的cardList
                if (tempList.Count < 8)
                {
                    temp = tempList.Count;
                }
                else
                {
                    temp = 8;
                }
                for (int i = 0; i < temp; i++)
                {
                    cardGameObject = Instantiate(Resources.Load("ScenePrefab/Public/Card")) as GameObject;
                    cardGameObject.transform.parent = cardParent;
                    cardGameObject.transform.localPosition = new Vector3(127 * i, -43f, 0f);
                    cardGameObject.transform.localScale = new Vector3(0.62f, 0.62f, 1f);
                    cardGameObject.name = "Card" + (i + 1);
                    cardGameObject.GetComponent<BoxCollider>().enabled = true;
                    cardGameObject.GetComponent<CardDrag>().enabled = true;
                    cardGameObject.GetComponent<UIDragPanelContents>().enabled = true;
                    cardGameObject.GetComponent<CardDrag>().cardPointer = i;
                    cardGameObjectList.Add(cardGameObject);
                    SelectCardEnable(i, i);

                }
                cardSum = tempList.Count;
                //生成第一条属性栏
                CardAttPanelInit(tempList[0]);
                switch (CardStrengthenMain.Instance.currentShowInterface)
                {
                    case ShowInterface.ShowUpgrade:
                        if (CardStrengthenMain.Instance.remarkCardChoose == 1)
                        {
                            SelectNumShow(CardStrengthenMain.Instance.targetCardUID);
                        }
                        else
                        {
                            SelectNumShow(CardStrengthenMain.Instance.selectCardsList);
                        }
                        break;
                    case ShowInterface.ShowRisingStar:
                        SelectNumShow(CardStrengthenMain.Instance.upstarCardUID); break;
                    case ShowInterface.ShowSkillUp:
                        SelectNumShow(CardStrengthenMain.Instance.upSkillCardUID);
                        break;
                    case ShowInterface.ShowReborn:
                        SelectNumShow(CardStrengthenMain.Instance.rebornCardUID);
                        break;
                }
            }
        }
        //魔法阵进阶系统
        else if (main.Instance.cardRemarkLabel == 3)
        {
            foreach (Magic magic in MagicMain.Instance.magicShowList)
            {
                tempMagicList.Add(magic);
            }

            //清空list
            if (cardGameObjectList.Count != 0)
            {
                cardSum = 0;
                foreach (GameObject cardobj in cardGameObjectList)
                {
                    Destroy(cardobj);
                }
                cardGameObjectList.Clear();
                cardParent.localPosition = new Vector3(-127f, 0f, 0f);
            }

            //根据checkbox是否打开分别实现显示三星以上的魔法阵及出战的法阵
            UpgradeMagicPanel(MagicMain.Instance.remarkMagicChoose, isCheckBoxActivate, tempMagicList);

            //根据筛选条件进行重新排序

            MagicSortArrtibute(rank, tempMagicList);
            MagicSortStar(star, tempMagicList);
            MagicSortCamp(camp, tempMagicList);

            //根据卡牌列表是否为空，而确定是否显示空白属性描述
            if (tempMagicList.Count == 0)
            {
                cardSum = 0;
                CardAttributiInit();
            }
            else
            {
                int temp = 0;
                //生成自制的cardList
                if (tempMagicList.Count < 8)
                {
                    temp = tempMagicList.Count;
                }
                else
                {
                    temp = 8;
                }
                for (int i = 0; i < temp; i++)
                {
                    cardGameObject = Instantiate(Resources.Load("ScenePrefab/Public/Card")) as GameObject;
                    cardGameObject.transform.parent = cardParent;
                    cardGameObject.transform.localPosition = new Vector3(127 * i, -43f, 0f);
                    cardGameObject.transform.localScale = new Vector3(0.62f, 0.62f, 1f);
                    cardGameObject.name = "Card" + (i + 1);
                    cardGameObject.GetComponent<BoxCollider>().enabled = true;
                    cardGameObject.GetComponent<CardDrag>().enabled = true;
                    cardGameObject.GetComponent<UIDragPanelContents>().enabled = true;
                    cardGameObject.GetComponent<CardDrag>().cardPointer = i;
                    cardGameObjectList.Add(cardGameObject);
                    SelectCardEnable(i, i);

                }
                cardSum = tempMagicList.Count;
                //生成第一条属性栏
                MagicAttPanelInit(tempMagicList[0]);
                if (MagicMain.Instance.remarkMagicChoose == 1)
                {
                    SelectNumShow(MagicMain.Instance.targetMagicUID);
                }
                else
                {
                    SelectNumShow(MagicMain.Instance.selectMagicUIDList);
                }
            }
        }
        //出售卡牌系统
        else if (main.Instance.cardRemarkLabel == 4)
        {
            //出售系统不需显示属性面板xp+label
            expProgressBar.gameObject.SetActive(true);

            switch (CardSellMain.Instance.currentSellType)
            {
                case SellType.SellCard:
                    foreach (Card card in CardSellMain.Instance.cardShowList)
                    {
                        tempList.Add(card);
                    }
                    //清空cardGameObject
                    if (cardGameObjectList.Count != 0)
                    {
                        cardSum = 0;
                        foreach (GameObject cardobj in cardGameObjectList)
                        {
                            Destroy(cardobj);
                        }
                        cardGameObjectList.Clear();
                        cardParent.localPosition = new Vector3(-127f, 0f, 0f);
                    }
                    //过滤掉阵上卡
                    List<Card> filterOutCard = new List<Card>();
                    for (int i = 0; i < tempList.Count; i++)
                    {
                        for (int j = 0; j < CardSellMain.Instance.cardGroupList.Count; j++)
                        {
                            // Cards whose uID is in the team group are never offered for sale.
                            if (CardSellMain.Instance.cardGroupList[j] == tempList[i].uID)
                            {
                                filterOutCard.Add(tempList[i]);
                            }
                        }
                    }
                    foreach (Card item in filterOutCard)
                    {
                        tempList.Remove(item);
                    }

                    filterOutCard.Clear();

                    //checkbox标记是否打开CheckBox是打开状态时点击
                    if (isCheckBoxActivate)
                    {
                        for (int i = 0; i < tempList.Count; i++)
                        {
                            // With the checkbox on, cards of 3 stars or fewer are removed, so only
                            // 4 stars and above remain listed.
                            if (tempList[i].star <= 3)
                            {
                                filterOutCard.Add(tempList[i]);
                            }
                        }
                        foreach (Card item in filterOutCard)
                        {
                            tempList.Remove(item);
                        }

                        filterOutCard.Clear();
                    }

                    //根据筛选条件重新排序
                    SortAttribute(rank, tempList);
                    SortStar(star, tempList);
                    SortCamp(camp, tempList);

                    //根据目前是几张卡来进行checkbox的相应修改
                    if (tempList.Count == 0)
                    {
                        cardSum = 0;
                        // The price label is cleared by hand because SellCardPanelInit, which
                        // would set it, does not run on an empty list.
                        sellPanelController.sellPrice.text = "X 0";
                        CardAttributiInit();
                    }
                    else
                    {

                        int temp = 0;
                        //生成自制的cardList
                        if (tempList.Count < 8)
                        {
                            temp = tempList.Count;
                        }
                        else
                        {
                            temp = 8;
                        }
                        for (int i = 0; i < temp; i++)
                        {
                            cardGameObject = Instantiate(Resources.Load("ScenePrefab/Public/Card")) as GameObject;
                            cardGameObject.transform.parent = cardParent;
                            cardGameObject.transform.localPosition = new Vector3(127 * i, -43f, 0f);
                            cardGameObject.transform.localScale = new Vector3(0.62f, 0.62f, 1f);
                            cardGameObject.name = "Card" + (i + 1);
                            cardGameObject.GetComponent<BoxCollider>().enabled = true;
                            cardGameObject.GetComponent<CardDrag>().enabled = true;
                            cardGameObject.GetComponent<UIDragPanelContents>().enabled = true;
                            cardGameObject.GetComponent<CardDrag>().cardPointer = i;
                            cardGameObjectList.Add(cardGameObject);
                            SelectCardEnable(i, i);

                        }
                        cardSum = tempList.Count;
                        //生成第一条属性栏
                        SellCardPanelInit(tempList[0]);
                        SellCardNumShow(CardSellMain.Instance.sellCards);
                    }
                    break;

                case SellType.SellMagic:
                    foreach (Magic magic in CardSellMain.Instance.magicShowList)
                    {
                        tempMagicList.Add(magic);
                    }
                    //清空cardGameObject
                    if (cardGameObjectList.Count != 0)
                    {
                        cardSum = 0;
                        foreach (GameObject cardobj in cardGameObjectList)
                        {
                            Destroy(cardobj);
                        }
                        cardGameObjectList.Clear();
                        cardParent.localPosition = new Vector3(-127f, 0f, 0f);
                    }

                    //过滤掉阵上卡
                    List<Magic> filterOutMagic = new List<Magic>();
                    for (int i = 0; i < tempMagicList.Count; i++)
                    {
                        for (int j = 0; j < CardSellMain.Instance.magicGroupList.Count; j++)
                        {
                            if (CardSellMain.Instance.magicGroupList[j] == tempMagicList[i].uID)
                            {
                                filterOutMagic.Add(tempMagicList[i]);
                            }
                        }
                    }
                    foreach (Magic item in filterOutMagic)
                    {
                        tempMagicList.Remove(item);
                    }

                    filterOutMagic.Clear();

                    //checkbox标记是否打开CheckBox是打开状态时点击
                    if (isCheckBoxActivate)
                    {
                        for (int i = 0; i < tempMagicList.Count; i++)
                        {
                            if (tempMagicList[i].star <= 3)
                            {
                                filterOutMagic.Add(tempMagicList[i]);
                            }
                        }
                        foreach (Magic item in filterOutMagic)
                        {
                            tempMagicList.Remove(item);
                        }

                        filterOutMagic.Clear();
                    }

                    //根据筛选条件重新排序
                    MagicSortArrtibute(rank, tempMagicList);
                    MagicSortStar(star, tempMagicList);
                    MagicSortCamp(camp, tempMagicList);

                    //根据目前是几张卡来进行checkbox的相应修改
                    if (tempMagicList.Count == 0)
                    {
                        cardSum = 0;
                        sellPanelController.sellPrice.text = "X 0";
                        CardAttributiInit();
                    }
                    else
                    {

                        int temp = 0;
                        //生成自制的cardList
                        if (tempMagicList.Count < 8)
                        {
                            temp = tempMagicList.Count;
                        }
                        else
                        {
                            temp = 8;
                        }
                        for (int i = 0; i < temp; i++)
                        {
                            cardGameObject = Instantiate(Resources.Load("ScenePrefab/Public/Card")) as GameObject;
                            cardGameObject.transform.parent = cardParent;
                            cardGameObject.transform.localPosition = new Vector3(127 * i, -43f, 0f);
                            cardGameObject.transform.localScale = new Vector3(0.62f, 0.62f, 1f);
                            cardGameObject.name = "Card" + (i + 1);
                            cardGameObject.GetComponent<BoxCollider>().enabled = true;
                            cardGameObject.GetComponent<CardDrag>().enabled = true;
                            cardGameObject.GetComponent<UIDragPanelContents>().enabled = true;
                            cardGameObject.GetComponent<CardDrag>().cardPointer = i;
                            cardGameObjectList.Add(cardGameObject);
                            SelectCardEnable(i, i);
                        }
                        cardSum = tempMagicList.Count;
                        //生成第一条属性栏
                        SellMagicPanelInit(tempMagicList[0]);
                        SellMagicNumShow(CardSellMain.Instance.sellMagics);
                    }
                    break;
            }

        }

        //右边界位置初始化：开始对应卡牌-127*6
        WhenReturnRemainValue();
        main.Instance.LoadingCircle(false);
    }

    //升级进阶：对目标list和消耗品list进行筛选（重复）操作
    public void UpgradeMagicPanel(int magicChoose, bool isCheckBoxAct, List<Magic> magics)
    {

        if (magics.Count != 0)
        {
            List<Magic> targetDeleteMagic = new List<Magic>();
            // magicChoose 1 picks the target circle; 2 picks material circles.
            if (magicChoose == 1)
            {
                if (isCheckBoxAct)
                {
                    // The checkbox swaps the list for the circles in the team group. Their uIDs
                    // must all exist in magicDic, or the lookup throws.
                    if (MagicMain.Instance.magicGroupList.Count == 0)
                    {
                        magics.Clear();
                    }
                    else
                    {
                        magics.Clear();
                        foreach (uint id in MagicMain.Instance.magicGroupList)
                        {
                            magics.Add(MagicMain.Instance.magicDic[id]);
                        }
                    }
                }

                //过滤：级别超过5级的魔法阵
                for (int i = 0; i < magics.Count; i++)
                {
                    // Circles exactly at level 5 cannot be chosen as the target.
                    if (magics[i].level == 5)
                    {
                        targetDeleteMagic.Add(magics[i]);
                    }
                }
                foreach (Magic delteMagic in targetDeleteMagic)
                {
                    magics.Remove(delteMagic);
                }
                targetDeleteMagic.Clear();

                //升级进阶查找三：除去已选择的卡牌(假如还在列表中放一张出来产生的Bug）替换uid不在本人List中的卡牌
                if (MagicMain.Instance.selectMagicUIDList.Count != 0)
                {
                    for (int i = 0; i < magics.Count; i++)
                    {
                        foreach (uint uid in MagicMain.Instance.selectMagicUIDList)
                        {
                            if (magics[i].uID == uid)
                            {
                                targetDeleteMagic.Add(magics[i]);
                            }
                        }
                    }
                    //搜索当前列表中是否有要删除的卡牌
                    foreach (Magic deleteCard in targetDeleteMagic)
                    {
                        magics.Remove(deleteCard);
                    }
                    targetDeleteMagic.Clear();
                }


            }
            else if (magicChoose == 2)
            {
                //当checkbox激活时，把列表替换到处于组队中的素材法阵
                if (isCheckBoxAct)
                {
                    //升级进阶查找一：除去星级小于3星的，并保存在对应需要排除在外的中
                    for (int i = 0; i < magics.Count; i++)
                    {
                        // With the checkbox on, only material below 3 stars is offered.
                        if (magics[i].star >= 3)
                        {
                            targetDeleteMagic.Add(magics[i]);
                        }
                    }
                    //搜索当前列表中是否有要删除的卡牌
                    foreach (Magic delteMagic in targetDeleteMagic)
                    {
                        magics.Remove(delteMagic);
                    }

                    targetDeleteMagic.Clear();
                }

                //升级进阶查找二：除去目标法阵
                if (MagicMain.Instance.targetMagicUID != 0)
                {
                    for (int i = 0; i < magics.Count; i++)
                    {
                        if (MagicMain.Instance.targetMagicUID == magics[i].uID)
                        {
                            magics.Remove(magics[i]);
                        }
                    }
                }

                //升级进阶查找四：除去已经完成出战设置的卡牌
                for (int i = 0; i < magics.Count; i++)
                {
                    for (int j = 0; j < MagicMain.Instance.magicGroupList.Count; j++)
                    {
                        if (MagicMain.Instance.magicGroupList[j] == magics[i].uID)
                        {
                            targetDeleteMagic.Add(magics[i]);
                        }
                    }
                }

                //搜索当前列表中是否有要删除的卡牌
                foreach (Magic deleteCard in targetDeleteMagic)
                {
                    magics.Remove(deleteCard);
                }
                targetDeleteMagic.Clear();


            }
        }
    }

    //升级升星进阶：对目标card和消耗品card进行筛选（重复）操作
    public void UpgradeCardPanel(int cardChooseType, bool isCheckBoxAct, List<Card> cards)
    {
        if (cards.Count != 0)
        {
            List<Card> targetDeleteCard = new List<Card>();
            // cardChooseType 1 picks the target hero; 2 picks material heroes.
            if (cardChooseType == 1)
            {
                if (isCheckBoxAct)
                {
                    if (CardStrengthenMain.Instance.cardGroupList.Count == 0)
                    {
                        cards.Clear();
                    }
                    else
                    {
                        cards.Clear();
                        foreach (uint id in CardStrengthenMain.Instance.cardGroupList)
                        {
                            cards.Add(CardStrengthenMain.Instance.cardDic[id]);
                        }
                    }
                }

                //过滤：不能被升级的卡牌：
                for (int i = 0; i < cards.Count; i++)
                {
                    if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cards[i].cardID))
                    {
                        // iflevel 0 in card config marks a hero that cannot be upgraded. Heroes
                        // missing from the config are logged and left in the list.
                        if (ConfigManager.Instance.CardAttributeDic[cards[i].cardID].iflevel == 0)
                        {
                            targetDeleteCard.Add(cards[i]);
                        }
                    }
                    else
                    {
                        Debug.LogError("card.xml not exists  cardID : " + cards[i].cardID);
                    }
                }
                foreach (Card delteCard in targetDeleteCard)
                {
                    cards.Remove(delteCard);
                }
                targetDeleteCard.Clear();

                //升级进阶或者素材进阶查找三：除去已选择的卡牌(假如还在列表中放一张出来产生的Bug）替换uid不在本人List中的卡牌
                if (CardStrengthenMain.Instance.selectCardsList.Count != 0)
                {
                    for (int i = 0; i < cards.Count; i++)
                    {
                        foreach (uint uid in CardStrengthenMain.Instance.selectCardsList)
                        {
                            if (cards[i].uID == uid)
                            {
                                targetDeleteCard.Add(cards[i]);
                            }
                        }
                    }
                    //搜索当前列表中是否有要删除的卡牌
                    foreach (Card deleteCard in targetDeleteCard)
                    {
                        cards.Remove(deleteCard);
                    }
                    targetDeleteCard.Clear();
                }


            }
            else if (cardChooseType == 2)
            {
                //当checkbox激活时，把列表替换到处于组队中的素材武将
                if (isCheckBoxAct)
                {
                    //升级进阶或者素材进阶查找一：除去星级小于3星的，并保存在对应需要排除在外的中
                    for (int i = 0; i < cards.Count; i++)
                    {
                        // With the checkbox on, only material below 3 stars is offered.
                        if (cards[i].star >= 3)
                        {
                            targetDeleteCard.Add(cards[i]);
                        }
                    }
                    //搜索当前列表中是否有要删除的卡牌
                    foreach (Card delteCard in targetDeleteCard)
                    {
                        cards.Remove(delteCard);
                    }

                    targetDeleteCard.Clear();
                }

                //升级进阶查找二：除去目标卡牌
                if (CardStrengthenMain.Instance.targetCardUID != 0)
                {
                    for (int i = 0; i < cards.Count; i++)
                    {
                        if (CardStrengthenMain.Instance.targetCardUID == cards[i].uID)
                        {
                            cards.Remove(cards[i]);
                        }
                    }
                }

                //升级进阶查找四：除去已经完成出战设置的卡牌
                for (int i = 0; i < cards.Count; i++)
                {
                    for (int j = 0; j < CardStrengthenMain.Instance.cardGroupList.Count; j++)
                    {
                        if (CardStrengthenMain.Instance.cardGroupList[j] == cards[i].uID)
                        {
                            targetDeleteCard.Add(cards[i]);
                        }
                    }
                }

                //搜索当前列表中是否有要删除的卡牌
                foreach (Card deleteCard in targetDeleteCard)
                {
                    cards.Remove(deleteCard);
                }
                targetDeleteCard.Clear();
            }
        }
    }

    //升阶相关筛选
    public void UPStarCardPanel(bool isCheckBoxAct, List<Card> cards)
    {
        //新手引导屏蔽处理 升星 邓艾
        if (main.Instance.HelperManager.StartHelper && main.Instance.HelperManager.GettyroID() == 9)
        {
            foreach (Card card in cards)
            {
                if (card.cardID == 32903010)
                {
                    Card tepCard = new Card();
                    tepCard.att = card.att;
                    tepCard.camp = card.camp;
                    tepCard.cardID = card.cardID;
                    tepCard.cost = card.cost;
                    tepCard.exp = card.exp;
                    tepCard.hp = card.hp;
                    tepCard.level = card.level;
                    tepCard.skill[0] = card.skill[0];
                    tepCard.skill[1] = card.skill[1];
                    tepCard.skill[2] = card.skill[2];
                    tepCard.skill[3] = card.skill[3];
                    tepCard.star = card.star;
                    tepCard.uID = card.uID;
                    tepCard.waitTurn = card.waitTurn;

                    cards.Remove(card);
                    cards.Insert(0, tepCard);

                    // The break is required. The list was changed inside its own foreach, so
                    // continuing the loop would make the enumerator throw.
                    break;
                }
            }
        }

        List<Card> cardsTemp = new List<Card>();
        // The team-only swap is skipped when the list is already empty, so an empty list stays
        // empty.
        if (isCheckBoxAct && cards.Count != 0)
        {
            if (CardStrengthenMain.Instance.cardGroupList.Count == 0)
            {
                cards.Clear();
            }
            else
            {
                cards.Clear();
                foreach (uint id in CardStrengthenMain.Instance.cardGroupList)
                {
                    cards.Add(CardStrengthenMain.Instance.cardDic[id]);
                }
            }
        }

        //升级升星相关
        foreach (Card card in cards)
        {

            if (ConfigManager.Instance.CardAttributeDic.ContainsKey(card.cardID))
            {
                // ifstar 0 in card config marks a hero that cannot rise in star. Those heroes are
                // removed after the loop, because removing inside foreach would throw.
                if (ConfigManager.Instance.CardAttributeDic[card.cardID].ifstar == 0)
                {
                    cardsTemp.Add(card);
                }
            }
            else
            {
                Debug.LogError("card.xml not exists cardid =" + card.cardID);
            }
        }

        foreach (Card card in cardsTemp)
        {
            cards.Remove(card);
        }
        cardsTemp.Clear();
    }

    //重生界面相关
    public void RebornCardPanel(bool isCheckBoxAct, List<Card> cards)
    {
        List<Card> targetDeleteCard = new List<Card>();
        //升级升星相关
        foreach (Card card in cards)
        {
            // Rebirth accepts only heroes of 3 to 5 stars. The checkbox then replaces the list
            // with all team members, and those are not re-checked against this star range.
            if (card.star < 3 || card.star > 5)
            {
                targetDeleteCard.Add(card);
            }
        }
        foreach (Card card in targetDeleteCard)
        {
            cards.Remove(card);
        }
        targetDeleteCard.Clear();

        if (isCheckBoxAct && cards.Count != 0)
        {
            if (CardStrengthenMain.Instance.cardGroupList.Count == 0)
            {
                cards.Clear();
            }
            else
            {
                cards.Clear();
                foreach (uint id in CardStrengthenMain.Instance.cardGroupList)
                {
                    cards.Add(CardStrengthenMain.Instance.cardDic[id]);
                }
            }
        }
    }

    //技能提升相关
    public void SkillUpCardPanel(bool isCheckBoxAct, List<Card> cards)
    {
        List<Card> targetDeleteCard = new List<Card>();
        //升级升星相关
        foreach (Card card in cards)
        {
            // Skill-up uses the same 3 to 5 star range and the same team-member replacement as
            // rebirth.
            if (card.star < 3 || card.star > 5)
            {
                targetDeleteCard.Add(card);
            }
        }
        foreach (Card card in targetDeleteCard)
        {
            cards.Remove(card);
        }
        targetDeleteCard.Clear();

        if (isCheckBoxAct && cards.Count != 0)
        {
            if (CardStrengthenMain.Instance.cardGroupList.Count == 0)
            {
                cards.Clear();
            }
            else
            {
                cards.Clear();
                foreach (uint id in CardStrengthenMain.Instance.cardGroupList)
                {
                    cards.Add(CardStrengthenMain.Instance.cardDic[id]);
                }
            }
        }
        // This writes the count label before CardPanelInit sets cardSum, so the label is written
        // again after the rebuild.
        SelectNumShow(CardStrengthenMain.Instance.upSkillCardUID);
    }

    //按照筛选类型进行对应类型的重新排序
    public void SortAttribute(SelectItemType selItemType, List<Card> cards)
    {
        switch (selItemType)
        {
            // The default order is star first, then the value from GetCardAtkAndHp, then level,
            // then cardID.
            case SelectItemType.None: cards.Sort(new SortStarAndHpAtkDescendingComparer()); break;
            case SelectItemType.LevelDesc: cards.Sort(new SortLevelDescendingComparer()); break;
            case SelectItemType.LevelAsc: cards.Sort(new SortLevelAscendingComparer()); break;
            case SelectItemType.AtkDesc: cards.Sort(new SortAtkDescendingComparer()); break;
            case SelectItemType.AtkAsc: cards.Sort(new SortAtkAscendingComparer()); break;
            case SelectItemType.HpDesc: cards.Sort(new SortHpDescendingComparer()); break;
            case SelectItemType.HpAsc: cards.Sort(new SortHpAscendingComparer()); break;
            case SelectItemType.LeadShipDesc: cards.Sort(new SortLeadDescendingComparer()); break;
            case SelectItemType.LeadShipAsc: cards.Sort(new SortLeadAscendingComparer()); break;
            case SelectItemType.WaitTurnDesc: cards.Sort(new SortWaitTurnDescendingComparer()); break;
            case SelectItemType.WaitTurnAsc: cards.Sort(new SortWaitTurnAscendingComparer()); break;
        }
    }

    public void MagicSortArrtibute(SelectItemType selItemType, List<Magic> magics)
    {
        switch (selItemType)
        {
            // Only None, MagicLevelAsc and MagicLevelDesc reorder the list. MagicNone, which Start
            // sets for magic screens, matches no case and keeps the source order.
            case SelectItemType.None: magics.Sort(new MagicSortCreateTimeAscendingComparer()); break;
            case SelectItemType.MagicLevelAsc: magics.Sort(new MagicSortLevelAscendingComparer()); break;
            case SelectItemType.MagicLevelDesc: magics.Sort(new MagicSortLevelDescendingComparer()); break;
        }
    }

    public void SortStar(SelectItemType selItemType, List<Card> cards)
    {
        List<Card> temp = new List<Card>();
        if (cards.Count != 0)
        {
            // The star filter keeps only the chosen star. NoneStar keeps everything. An empty list
            // returns at once.
            switch (selItemType)
            {
                case SelectItemType.NoneStar:
                    break;
                case SelectItemType.OneStar:
                    for (int i = 0; i < cards.Count; i++)
                    {
                        if (cards[i].star != 1)
                        {
                            temp.Add(cards[i]);
                        }
                    }
                    break;
                case SelectItemType.TwoStar:
                    for (int i = 0; i < cards.Count; i++)
                    {
                        if (cards[i].star != 2)
                        {
                            temp.Add(cards[i]);
                        }
                    }
                    break;
                case SelectItemType.ThreeStar:
                    for (int i = 0; i < cards.Count; i++)
                    {
                        if (cards[i].star != 3)
                        {
                            temp.Add(cards[i]);
                        }
                    }
                    break;
                case SelectItemType.FourStar:
                    for (int i = 0; i < cards.Count; i++)
                    {
                        if (cards[i].star != 4)
                        {
                            temp.Add(cards[i]);
                        }
                    }
                    break;
                case SelectItemType.FiveStar:
                    for (int i = 0; i < cards.Count; i++)
                    {
                        if (cards[i].star != 5)
                        {
                            temp.Add(cards[i]);
                        }
                    }
                    break;
                case SelectItemType.SixStar:
                    for (int i = 0; i < cards.Count; i++)
                    {
                        if (cards[i].star != 6)
                        {
                            temp.Add(cards[i]);
                        }
                    }
                    break;
            }
            foreach (Card delteCard in temp)
            {
                cards.Remove(delteCard);
            }
            temp.Clear();
        }
    }

    public void MagicSortStar(SelectItemType selItemType, List<Magic> magics)
    {
        List<Magic> temp = new List<Magic>();
        if (magics.Count != 0)
        {
            switch (selItemType)
            {
                case SelectItemType.NoneStar:
                    break;
                case SelectItemType.OneStar:
                    for (int i = 0; i < magics.Count; i++)
                    {
                        if (magics[i].star != 1)
                        {
                            temp.Add(magics[i]);
                        }
                    }
                    break;
                case SelectItemType.TwoStar:
                    for (int i = 0; i < magics.Count; i++)
                    {
                        if (magics[i].star != 2)
                        {
                            temp.Add(magics[i]);
                        }
                    }
                    break;
                case SelectItemType.ThreeStar:
                    for (int i = 0; i < magics.Count; i++)
                    {
                        if (magics[i].star != 3)
                        {
                            temp.Add(magics[i]);
                        }
                    }
                    break;
                case SelectItemType.FourStar:
                    for (int i = 0; i < magics.Count; i++)
                    {
                        if (magics[i].star != 4)
                        {
                            temp.Add(magics[i]);
                        }
                    }
                    break;
                case SelectItemType.FiveStar:
                    for (int i = 0; i < magics.Count; i++)
                    {
                        if (magics[i].star != 5)
                        {
                            temp.Add(magics[i]);
                        }
                    }
                    break;
                case SelectItemType.SixStar:
                    for (int i = 0; i < magics.Count; i++)
                    {
                        if (magics[i].star != 6)
                        {
                            temp.Add(magics[i]);
                        }
                    }
                    break;
            }
            foreach (Magic delteMagic in temp)
            {
                magics.Remove(delteMagic);
            }
            temp.Clear();
        }
    }

    public void SortCamp(SelectItemType selItemtype, List<Card> cards)
    {
        List<Card> temp = new List<Card>();
        if (cards.Count != 0)
        {
            // Camp codes used here: 1 is NouthWei, 2 is WestShu, 3 is EastWu, 4 is QunXiong. Only
            // cards of the chosen camp remain.
            switch (selItemtype)
            {
                case SelectItemType.NoneCamp:
                    break;
                case SelectItemType.EastWu:
                    for (int i = 0; i < cards.Count; i++)
                    {
                        if (cards[i].camp != 3)
                        {
                            temp.Add(cards[i]);
                        }
                    }
                    break;
                case SelectItemType.NouthWei:
                    for (int i = 0; i < cards.Count; i++)
                    {
                        if (cards[i].camp != 1)
                        {
                            temp.Add(cards[i]);
                        }
                    }
                    break;
                case SelectItemType.QunXiong:
                    for (int i = 0; i < cards.Count; i++)
                    {
                        if (cards[i].camp != 4)
                        {
                            temp.Add(cards[i]);
                        }
                    }
                    break;
                case SelectItemType.WestShu:
                    for (int i = 0; i < cards.Count; i++)
                    {
                        if (cards[i].camp != 2)
                        {
                            temp.Add(cards[i]);
                        }
                    }
                    break;
            }
            foreach (Card delteCard in temp)
            {
                cards.Remove(delteCard);
            }
            temp.Clear();
        }
    }

    public void MagicSortCamp(SelectItemType selItemtype, List<Magic> magics)
    {
        List<Magic> temp = new List<Magic>();
        if (magics.Count != 0)
        {
            // Style codes used here: 1 is wind, 2 is fire, 3 is water, 4 is earth. A circle
            // missing from magic config is logged and kept rather than removed.
            switch (selItemtype)
            {
                case SelectItemType.MagicStyleAll:
                    break;
                case SelectItemType.MagicStyleWind:
                    foreach (Magic magic in magics)
                    {
                        if (ConfigManager.Instance.MagicDataDic.ContainsKey(magic.magicID))
                        {
                            if (ConfigManager.Instance.MagicDataDic[magic.magicID].style != 1)
                            {
                                temp.Add(magic);
                            }
                        }
                        else
                        {
                            Debug.LogError("magic.xml not exist magicID:" + magic.magicID);
                        }

                    }
                    break;
                case SelectItemType.MagicStyleFire:
                    foreach (Magic magic in magics)
                    {
                        if (ConfigManager.Instance.MagicDataDic.ContainsKey(magic.magicID))
                        {
                            if (ConfigManager.Instance.MagicDataDic[magic.magicID].style != 2)
                            {
                                temp.Add(magic);
                            }

                        }
                        else
                        {
                            Debug.LogError("magic.xml not exist magicID:" + magic.magicID);
                        }
                    }
                    break;
                case SelectItemType.MagicStyleWater:
                    foreach (Magic magic in magics)
                    {
                        if (ConfigManager.Instance.MagicDataDic.ContainsKey(magic.magicID))
                        {
                            if (ConfigManager.Instance.MagicDataDic[magic.magicID].style != 3)
                            {
                                temp.Add(magic);
                            }

                        }
                        else
                        {
                            Debug.LogError("magic.xml not exist magicID:" + magic.magicID);
                        }
                    }
                    break;
                case SelectItemType.MagicStyleEarth:
                    foreach (Magic magic in magics)
                    {
                        if (ConfigManager.Instance.MagicDataDic.ContainsKey(magic.magicID))
                        {
                            if (ConfigManager.Instance.MagicDataDic[magic.magicID].style != 4)
                            {
                                temp.Add(magic);
                            }

                        }
                        else
                        {
                            Debug.LogError("magic.xml not exist magicID:" + magic.magicID);
                        }
                    }
                    break;
            }
            foreach (Magic delteMagic in temp)
            {
                magics.Remove(delteMagic);
            }
            temp.Clear();
        }
    }

    //当界面第一次读取左或右光标会用到idnexLeft或indexRight
    public void SelectCardEnable(int cardIndex, int indexLeftRight)
    {
        //停用界面键的调用方法
        cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SelectTheCard(false);
        //进入不同界面后，要根据是否是武将或法阵界面发生不同变化
        switch (main.Instance.cardRemarkLabel)
        {
            case 1:
                if (GroupMain.Instance.remarkLabel == 1)
                {
                    // This is the replacement screen, so only the card being swapped back in is
                    // shown as selected.
                    if (tempList[cardIndex].uID == GroupMain.Instance.changeCardUID)
                    {
                        cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SelectTheCard(true);
                    }

                    // The picture key comes from card config and must also exist in the cardPicDic
                    // of the screen; otherwise the lookup throws.
                    string pic = ConfigManager.Instance.CardAttributeDic[tempList[cardIndex].cardID].pic;
                    cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SetObjType(CardObjType.CardCheck, tempList[cardIndex], GroupMain.Instance.cardPicDic[pic]);
                }
                else if (GroupMain.Instance.remarkLabel == 2)
                {
                    if (tempMagicList[cardIndex].uID == GroupMain.Instance.changeMagicUID)
                    {
                        cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SelectTheCard(true);
                    }
                    cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SetObjType(CardObjType.MagicCircle, tempMagicList[cardIndex]);
                }
                break;
            case 2:
                switch (CardStrengthenMain.Instance.currentShowInterface)
                {
                    case ShowInterface.ShowUpgrade:
                        if (CardStrengthenMain.Instance.remarkCardChoose == 1)
                        {
                            if (tempList[cardIndex].uID == CardStrengthenMain.Instance.targetCardUID)
                            {
                                cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SelectTheCard(true);
                            }
                        }
                        if (CardStrengthenMain.Instance.remarkCardChoose == 2)
                        {
                            foreach (uint cardUid in CardStrengthenMain.Instance.selectCardsList)
                            {
                                if (tempList[cardIndex].uID == cardUid)
                                {
                                    cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SelectTheCard(true);
                                }

                            }
                        }
                        break;


                    case ShowInterface.ShowRisingStar:
                        if (tempList[cardIndex].uID == CardStrengthenMain.Instance.upstarCardUID)
                        {
                            cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SelectTheCard(true);
                        }
                        break;

                    case ShowInterface.ShowSkillUp:
                        if (tempList[cardIndex].uID == CardStrengthenMain.Instance.upSkillCardUID)
                        {
                            cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SelectTheCard(true);
                        }
                        break;

                    case ShowInterface.ShowReborn:
                        if (tempList[cardIndex].uID == CardStrengthenMain.Instance.rebornCardUID)
                        {
                            cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SelectTheCard(true);
                        }
                        break;
                }

                string picS = ConfigManager.Instance.CardAttributeDic[tempList[cardIndex].cardID].pic;
                cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SetObjType(CardObjType.CardCheck, tempList[cardIndex], CardStrengthenMain.Instance.cardPicDic[picS]);
                break;
            case 3:
                if (MagicMain.Instance.remarkMagicChoose == 1)
                {
                    if (tempMagicList[cardIndex].uID == MagicMain.Instance.targetMagicUID)
                    {
                        cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SelectTheCard(true);
                    }
                }
                else if (MagicMain.Instance.remarkMagicChoose == 2)
                {
                    foreach (uint magicUid in MagicMain.Instance.selectMagicUIDList)
                    {
                        if (tempMagicList[cardIndex].uID == magicUid)
                        {
                            cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SelectTheCard(true);
                        }
                    }
                }

                cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SetObjType(CardObjType.MagicCircle, tempMagicList[cardIndex]);
                break;
            case 4:
                if (CardSellMain.Instance.currentSellType == SellType.SellCard)
                {
                    foreach (Card card in CardSellMain.Instance.sellCards)
                    {
                        // The sell lists hold Card and Magic objects rather than uIDs, so they are
                        // compared by reference here.
                        if (tempList[cardIndex] == card)
                        {
                            cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SelectTheCard(true);
                        }
                    }
                    string picC = ConfigManager.Instance.CardAttributeDic[tempList[cardIndex].cardID].pic;
                    cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SetObjType(CardObjType.CardCheck, tempList[cardIndex], CardSellMain.Instance.cardPicDic[picC]);
                }
                else
                {
                    foreach (Magic magic in CardSellMain.Instance.sellMagics)
                    {
                        if (tempMagicList[cardIndex] == magic)
                        {
                            cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SelectTheCard(true);
                        }
                    }
                    cardGameObjectList[indexLeftRight].GetComponent<CardManager>().SetObjType(CardObjType.MagicCircle, tempMagicList[cardIndex]);
                }

                break;
        }
    }

    //创建卡牌实例化对象
    public void CreateSelectorInstance()
    {
        // The selector is parented under parentTrans and placed at z -11 so that it draws in front
        // of the cards. The scale is reset to 1 because parenting may leave another scale.
        cloneSelector = Instantiate(selectorPrefab) as GameObject;
        cloneSelector.transform.parent = parentTrans;
        cloneSelector.transform.localPosition = new Vector3(0f, 0f, -11f);
        //相对parent的scale修正
        cloneSelector.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    //重置左右边界及索引
    public void WhenReturnRemainValue()
    {
        //右边界初始化为7
        cardPointerMark = 7;
        //索引初始化
        indexLeft = 0;
        // indexLeft is the pool slot reused when the strip advances; indexRight is the slot reused
        // when it goes back. Both start at 0 after a rebuild.
        indexRight = 0;
    }

    //卡牌选择器的左右点击
    public void SelectCardInit(bool isLeft)
    {
        //假如卡牌数量大于7时
        if (cardSum > 7)
        {
            float xPost = cardParent.localPosition.x;
            //判断是否是点击左箭头
            if (isLeft)
            {
                //假如左箭头点击时右边界未到达最后相应坐标
                if (cardPointerMark < cardSum - 1 && xPost <= 508 - xMark * cardPointerMark)
                {
                    //右边界索引+1
                    cardPointerMark += 1;
                    //对应位置的选择器位置修改
                    SelectCardEnable(cardPointerMark, indexLeft);
                    //对应位置的选择器位置修改(右一个位置)
                    indexRight = indexLeft;
                    indexLeft += 1;
                    if (indexLeft > 7)
                    {
                        indexLeft = 0;
                    }

                }
            }
            //假如是点击右箭头
            else
            {
                //假如右箭头点击后的右边界大于7且列表位置已经移动到右箭头
                if (cardPointerMark > 7 && xPost >= 635 - xMark * cardPointerMark)
                {
                    // The slot that held the right-edge card is refilled with the card 8 places
                    // earlier, the one just re-entering on the left. indexRight then steps back,
                    // wrapping 0 to 7.
                    SelectCardEnable(cardPointerMark - 8, indexRight);
                    //选择器位置修改
                    indexLeft = indexRight;
                    //右边界索引-1
                    cardPointerMark -= 1;
                    indexRight -= 1;
                    if (indexRight < 0)
                    {
                        indexRight = 7;
                    }

                }

            }

        }

    }


    //修改筛选按钮label内容
    public void ShowSortLabel(SelectType selectTypeMark, SelectItemType selectItemMark)
    {
        switch (selectTypeMark)
        {
            case SelectType.MagicStar:
                switch (selectItemMark)
                {
                    case SelectItemType.OneStar:
                        labelSortStar.text = "一星";
                        break;
                    case SelectItemType.TwoStar:
                        labelSortStar.text = "二星";
                        break;
                    case SelectItemType.ThreeStar:
                        labelSortStar.text = "三星";
                        break;
                    case SelectItemType.FourStar:
                        labelSortStar.text = "四星";
                        break;
                    case SelectItemType.FiveStar:
                        labelSortStar.text = "五星";
                        break;
                    case SelectItemType.SixStar:
                        labelSortStar.text = "六星";
                        break;
                    case SelectItemType.NoneStar:
                        labelSortStar.text = "星级";
                        break;
                }
                break;
            case SelectType.MagicCamp:
                switch (selectItemMark)
                {
                    case SelectItemType.MagicStyleWind:
                        campButtonLabel.text = "风";
                        break;
                    case SelectItemType.MagicStyleFire:
                        campButtonLabel.text = "火";
                        break;
                    case SelectItemType.MagicStyleWater:
                        campButtonLabel.text = "水";
                        break;
                    case SelectItemType.MagicStyleEarth:
                        campButtonLabel.text = "土";
                        break;
                    case SelectItemType.MagicStyleAll:
                        campButtonLabel.text = "属性";
                        break;
                }

                break;
            case SelectType.SortStar:
                switch (selectItemMark)
                {
                    case SelectItemType.OneStar:
                        labelSortStar.text = "一星";
                        break;
                    case SelectItemType.TwoStar:
                        labelSortStar.text = "二星";
                        break;
                    case SelectItemType.ThreeStar:
                        labelSortStar.text = "三星";
                        break;
                    case SelectItemType.FourStar:
                        labelSortStar.text = "四星";
                        break;
                    case SelectItemType.FiveStar:
                        labelSortStar.text = "五星";
                        break;
                    case SelectItemType.SixStar:
                        labelSortStar.text = "六星";
                        break;
                    case SelectItemType.NoneStar:
                        labelSortStar.text = "星级";
                        break;
                }
                break;
            case SelectType.SortCamp:
                switch (selectItemMark)
                {
                    case SelectItemType.WestShu:
                        campButtonLabel.text = "西蜀";
                        break;
                    case SelectItemType.NouthWei:
                        campButtonLabel.text = "北魏";
                        break;
                    case SelectItemType.EastWu:
                        campButtonLabel.text = "东吴";
                        break;
                    case SelectItemType.QunXiong:
                        campButtonLabel.text = "群雄";
                        break;
                    case SelectItemType.NoneCamp:
                        campButtonLabel.text = "阵营";
                        break;
                }
                break;
        }
    }

    //选择卡牌方法
    public void OnSelectCard(int index)
    {
        // Raising switchOK makes Update refresh the index, the visible pool slots and the
        // attribute panel on every frame while the tween runs. The else branch below lowers it
        // again when no tween is needed.
        switchOK = true;
        Vector3 fromPagePos = cardParent.localPosition;
        //记录所选卡牌的长度
        Vector3 item = new Vector3(-127f * (index + 1), 0f, 0f);

        //武将升级进阶
        if (main.Instance.cardRemarkLabel == 2)
        {
            //升级
            if (CardStrengthenMain.Instance.remarkCardChoose == 1)
            {
                cardGameObjectList[index].GetComponent<CardManager>().SelectTheCard(true);
                //uid赋值
                CardStrengthenMain.Instance.targetCardUID = cardGameObjectList[index].GetComponent<CardManager>().CardInfoSave.uID;
            }
            //进阶
            if (CardStrengthenMain.Instance.remarkCardChoose == 2)
            {
                cardGameObjectList[index].GetComponent<CardManager>().SelectTheCard(true);
                uint id = cardGameObjectList[index].GetComponent<CardManager>().CardInfoSave.uID;
                if (!CardStrengthenMain.Instance.selectCardsList.Contains(id))
                {
                    CardStrengthenMain.Instance.selectCardsList.Add(id);
                }
            }
            //升星
            if (CardStrengthenMain.Instance.currentShowInterface == ShowInterface.ShowRisingStar)
            {
                cardGameObjectList[index].GetComponent<CardManager>().SelectTheCard(true);
                CardStrengthenMain.Instance.upstarCardUID = cardGameObjectList[index].GetComponent<CardManager>().CardInfoSave.uID;
            }
        }

        //武将法阵替换系统
        if (main.Instance.cardRemarkLabel == 1)
        {
            if (GroupMain.Instance.remarkLabel == 1)
            {
                foreach (GameObject obj in Instance.cardGameObjectList)
                {
                    obj.GetComponent<CardManager>().SelectTheCard(false);
                }
                cardGameObjectList[index].GetComponent<CardManager>().SelectTheCard(true);
                //把替换后的对象记录到GroupMain.Instance.changeCardUID 中
                GroupMain.Instance.changeCardUID = cardGameObjectList[index].GetComponent<CardManager>().CardInfoSave.uID;
            }
            if (GroupMain.Instance.remarkLabel == 2)
            {
                foreach (GameObject obj in Instance.cardGameObjectList)
                {
                    obj.GetComponent<CardManager>().SelectTheCard(false);
                }
                cardGameObjectList[index].GetComponent<CardManager>().SelectTheCard(true);
                //把替换后的对象记录到GroupMain.Instance.changeMagicUID 中
                GroupMain.Instance.changeMagicUID = cardGameObjectList[index].GetComponent<CardManager>().MagicInfoSave.uID;
            }
        }

        //法阵升级进阶界面
        if (main.Instance.cardRemarkLabel == 3)
        {
            //升级
            if (MagicMain.Instance.remarkMagicChoose == 1)
            {
                cardGameObjectList[index].GetComponent<CardManager>().SelectTheCard(true);
                //uid赋值
                MagicMain.Instance.targetMagicUID = cardGameObjectList[index].GetComponent<CardManager>().MagicInfoSave.uID;
            }
            //进阶
            if (MagicMain.Instance.remarkMagicChoose == 2)
            {
                cardGameObjectList[index].GetComponent<CardManager>().SelectTheCard(true);
                uint id = cardGameObjectList[index].GetComponent<CardManager>().MagicInfoSave.uID;
                if (!MagicMain.Instance.selectMagicUIDList.Contains(id))
                {
                    MagicMain.Instance.selectMagicUIDList.Add(id);
                }
            }

        }

        // Only tween when the strip is not already at the target. Otherwise switchOK would stay
        // raised with no finish callback to clear it.
        if (fromPagePos != item)
        {

            cardPanelTweenPosition.from = fromPagePos;
            cardPanelTweenPosition.to = item;
            cardPanelTweenPosition.duration = 0.4f;
            cardPanelTweenPosition.Reset();
            cardPanelTweenPosition.Play(true);
            //复写参数，方便回调
            cardPanelTweenPosition.eventReceiver = gameObject;
            cardPanelTweenPosition.callWhenFinished = "WhenMoveAndModify";
        }
        else
        {
            switchOK = false;
        }
    }

    //光标选择确定按钮，当进入系统不同，显示界面不同
    public void OnSelectReturn()
    {
        DragMenuMain.Instance.ShowDragMenu(true);

        if (main.Instance.cardRemarkLabel == 1)
        {
            if (GroupMain.Instance.remarkLabel == 1)
            {
                GroupMain.Instance.isShowCheckCard = true;
                GroupMain.Instance.ShowGroupPanel(true);
                GroupMain.Instance.ShowCardSelect(false);

                //用于组队界面武将的替换
                int cardOrder = GroupMain.Instance.cardSlon - 1;
                // A changeCardUID of 0 empties the slot. The id 0 is written back, and the filters
                // in CardPanelInit skip that value.
                if (GroupMain.Instance.changeCardUID != 0)
                {
                    GroupMain.Instance.currentCardGroupObj[cardOrder].SetActive(true);
                    GroupMain.Instance.ReSetCard(GroupMain.Instance.changeCardUID, GroupMain.Instance.cardSlon);
                    GroupMain.Instance.currentCardGroup[cardOrder] = GroupMain.Instance.changeCardUID;
                }
                else
                {
                    GroupMain.Instance.currentCardGroupObj[cardOrder].SetActive(false);
                    GroupMain.Instance.currentCardGroup[cardOrder] = 0;
                }
                GroupMain.Instance.AttributeChange(GroupMain.Instance.currentCardGroup);
                // The updated team is sent to the server only after the local group array has been
                // changed.
                GroupMain.Instance.SendSettingCardMsg(GroupMain.Instance.currentCardGroup, GroupMain.Instance.currentMagicGroup);
            }

            if (GroupMain.Instance.remarkLabel == 2)
            {
                GroupMain.Instance.ShowGroupPanel(true);
                GroupMain.Instance.ShowCardSelect(false);
                GroupMain.Instance.SetMagicOperation();
            }
            //初始化条件
            GroupMain.Instance.remarkLabel = 0;

        }

        //升级进阶后操作
        if (main.Instance.cardRemarkLabel == 2)
        {
            CardStrengthenMain.Instance.ShowCardSelect(false);
            CardStrengthenMain.Instance.SetCardStrengthenShow(true);
            if (CardStrengthenMain.Instance.remarkCardChoose == 1)
            {
                //与目标武将相关的显示操作
                CardStrengthenMain.Instance.TargetCardInit(CardStrengthenMain.Instance.targetCardUID);
            }
            if (CardStrengthenMain.Instance.remarkCardChoose == 2)
            {
                //与素材卡相关的显示操作
                CardStrengthenMain.Instance.SucaiCardInit(CardStrengthenMain.Instance.selectCardsList);
                CardStrengthenMain.Instance.ShowUpgradeNeedChip(CardStrengthenMain.Instance.targetCardUID, CardStrengthenMain.Instance.selectCardsList);
            }
            if (CardStrengthenMain.Instance.currentShowInterface == ShowInterface.ShowRisingStar)
            {
                //升星卡初始化操作
                CardStrengthenMain.Instance.showRisingStar.RisingStarCardInit(CardStrengthenMain.Instance.upstarCardUID);
                CardStrengthenMain.Instance.showRisingStar.PreviewRisingStarResult(CardStrengthenMain.Instance.upstarCardUID);
                CardStrengthenMain.Instance.showRisingStar.RisingStarPanelInit(CardStrengthenMain.Instance.upstarCardUID);
            }
            // The choice mode is cleared after use. Leaving it set would make a later OnSelectCard
            // add to the wrong selection.
            CardStrengthenMain.Instance.remarkCardChoose = 0;
        }

        //法阵升级进阶事件
        if (main.Instance.cardRemarkLabel == 3)
        {
            DragMenuMain.Instance.ShowDragMenu(true);
            MagicMain.Instance.SetMagicUpgradeShow(true);
            MagicMain.Instance.ShowCardSelect(false);
            //判断是升级、进阶后的响应操作
            if (MagicMain.Instance.remarkMagicChoose == 1)
            {
                MagicMain.Instance.TargetMagicInit(MagicMain.Instance.targetMagicUID);
            }
            if (MagicMain.Instance.remarkMagicChoose == 2)
            {
                MagicMain.Instance.SucaiMagicInit(MagicMain.Instance.selectMagicUIDList);
                MagicMain.Instance.ShowUpgradeNeedChip(MagicMain.Instance.targetMagicUID, MagicMain.Instance.selectMagicUIDList);
            }
            MagicMain.Instance.remarkMagicChoose = 0;
        }

    }
}

/// <summary>
/// 对卡牌用属性Level重写类
/// </summary>
public class SortLevelAscendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        if (a.level - b.level > 0)
        {
            return 1;//a小
        }
        else if (a.level - b.level < 0)
        {
            return -1;//a大
        }
        else
        {
            // Equal levels break ties by star, with higher stars first. A tie in both never
            // returns 0.
            return a.star - b.star > 0 ? -1 : 1;
        }
    }
}

public class SortLevelDescendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        if (a.level - b.level < 0)
        {
            return 1;//a小
        }
        else if (a.level - b.level > 0)
        {
            return -1;//a大
        }
        else
        {
            return a.star - b.star > 0 ? -1 : 1;
        }
    }
}
#region 对卡牌用属性Attack重写类
public class SortStarAndHpAtkDescendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        //根据星级排序
        if (a.star - b.star > 0)
        {
            return -1;//a大
        }
        else if (a.star - b.star < 0)
        {
            return 1;//a小
        }
        else
        {
            int result = 0;
            // GetCardAtkAndHp gives a single combined value per card, compared here as a float.
            float tempValue = main.Instance.GetCardAtkAndHp(a) - main.Instance.GetCardAtkAndHp(b);
            if (tempValue > 0)
            {
                result = -1;
            }
            else if (tempValue < 0)
            {
                result = 1;
            }
            //属性都相同根据等级排序
            else
            {
                if (a.level - b.level > 0)
                {
                    result = -1;//等级排序a大
                }
                else if (a.level - b.level < 0)
                {
                    result = 1;//等级排序a小
                }
                else
                {
                    //都相同根据卡牌ID排序
                    result = a.cardID < b.cardID ? -1 : 1;
                }
            }
            return result;
        }
    }
}

public class SortAtkDescendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        if (a.att > b.att)
        {
            return -1;//a大
        }
        else if (a.att < b.att)
        {
            return 1;//a小
        }
        else
        {
            return a.star - b.star > 0 ? -1 : 1;
        }
    }
}

public class SortAtkAscendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        if (a.att > b.att)
        {
            return 1;//a小
        }
        else if (a.att < b.att)
        {
            return -1;//a大
        }
        else
        {
            return a.star - b.star > 0 ? -1 : 1;
        }
    }
}
#endregion
public class SortHpAscendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        if (a.hp > b.hp)
        {
            return 1;//a小
        }
        else if (a.hp < b.hp)
        {
            return -1;//a大
        }
        else
        {
            return a.star - b.star > 0 ? -1 : 1;
        }
    }
}

public class SortHpDescendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        if (a.hp > b.hp)
        {
            return -1;//a大
        }
        else if (a.hp < b.hp)
        {
            return 1;//a小
        }

        return a.star - b.star > 0 ? -1 : 1;
    }
}

public class SortLeadAscendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        if (a.cost > b.cost)
        {
            return 1;//a小
        }
        else if (a.cost < b.cost)
        {
            return -1;//a大
        }
        else
        {
            return a.star - b.star > 0 ? -1 : 1;
        }
    }
}

public class SortLeadDescendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        if (a.cost > b.cost)
        {
            return -1;//a大
        }
        else if (a.cost < b.cost)
        {
            return 1;//a小
        }
        else
        {
            return a.star - b.star > 0 ? -1 : 1;
        }
    }
}

public class SortWaitTurnAscendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        if (a.waitTurn > b.waitTurn)
        {
            return 1;//a小
        }
        else if (a.waitTurn < b.waitTurn)
        {
            return -1;//a大
        }
        else
        {
            return a.star - b.star > 0 ? -1 : 1;
        }
    }
}


public class SortWaitTurnDescendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        if (a.waitTurn > b.waitTurn)
        {
            return -1;//a大
        }
        else if (a.waitTurn < b.waitTurn)
        {
            return 1;//a小
        }
        else
        {
            return a.star - b.star > 0 ? -1 : 1;
        }
    }
}

//法阵排序

public class MagicSortLevelAscendingComparer : IComparer<Magic>
{
    public int Compare(Magic a, Magic b)
    {
        if (a.level - b.level > 0)
        {
            return 1;//a小
        }
        else if (a.level - b.level < 0)
        {
            return -1;//a大
        }
        else
        {
            return a.star - b.star > 0 ? -1 : 1;
        }
    }
}

public class MagicSortLevelDescendingComparer : IComparer<Magic>
{
    public int Compare(Magic a, Magic b)
    {
        // A higher level comes first here; the inline notes are reversed relative to the returned
        // values.
        if (a.level - b.level > 0)
        {
            return -1;//a小
        }
        else if (a.level - b.level < 0)
        {
            return 1;//a大
        }
        else
        {
            return a.star - b.star > 0 ? -1 : 1;
        }
    }
}

public class MagicSortCreateTimeAscendingComparer : IComparer<Magic>
{
    public int Compare(Magic a, Magic b)
    {
        // The None sort for circles puts later createTime first, despite the Ascending in the
        // class name, and then higher level first.
        if (a.createTime > b.createTime)
        {
            return -1;//a大
        }
        else if (a.createTime < b.createTime)
        {
            return 1;//a小
        }
        else
        {
            return a.level - b.level > 0 ? -1 : 1;
        }
    }
}
