using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 编队主控制脚本: root of the Group scene (Scene5_Group). Holds the player's cards and spell
/// arrays, the four battle groups and the one in use, opens the shared picker (CardSelect) for a
/// card or spell slot and sends every change of a group to the server.
/// </summary>
public class GroupMain : MonoBehaviour
{
    private static GroupMain m_Instance;

    #region 武将
    public List<Card> cardShowList = new List<Card>();                      //所有武将
    public Dictionary<uint, Card> cardDic = new Dictionary<uint, Card>();
    public Dictionary<string, Texture2D> cardPicDic = new Dictionary<string, Texture2D>();
    public List<uint> cardA1 = new List<uint>();                            //编队1武将(10个位置,0为空位)
    public List<uint> cardA2 = new List<uint>();
    public List<uint> cardA3 = new List<uint>();
    public List<uint> cardA4 = new List<uint>();
    #endregion

    #region 法阵
    public List<Magic> magicShowList = new List<Magic>();                   //所有法阵
    public Dictionary<uint, Magic> magicDic = new Dictionary<uint, Magic>();
    public List<uint> eMagic1 = new List<uint>();                           //编队1法阵(4个位置,0为空位)
    public List<uint> eMagic2 = new List<uint>();
    public List<uint> eMagic3 = new List<uint>();
    public List<uint> eMagic4 = new List<uint>();
    #endregion

    /// <summary>
    /// The lists of the group in use; they are the same list objects as cardA1..4 / eMagic1..4,
    /// so a change here is kept when the player switches groups.
    /// </summary>
    [HideInInspector]
    public List<uint> currentCardGroup = new List<uint>();
    [HideInInspector]
    public List<uint> currentMagicGroup = new List<uint>();
    [HideInInspector]
    public SelectItemType currentGroupItem = SelectItemType.GroupOne;       //当前出战编队

    /// <summary>
    /// 1 while the picker replaces a card, 2 while it replaces a spell array, 0 otherwise.
    /// </summary>
    [HideInInspector]
    public int remarkLabel = 0;
    [HideInInspector]
    public short cardSlon = 0;                                              //正在更换的卡位(从1开始)
    [HideInInspector]
    public uint changeCardUID = 0;                                          //该卡位上选中的武将
    [HideInInspector]
    public uint changeMagicUID = 0;                                         //该法阵位上选中的法阵
    [HideInInspector]
    public MagicPanelType currentMagicPanelType;                            //正在更换的法阵位
    [HideInInspector]
    public uint costSum = 0;                                                //编队武将统帅之和
    /// <summary>
    /// Set by the picker's return after a card change; nothing in this scene reads it.
    /// </summary>
    [HideInInspector]
    public bool isShowCheckCard = false;

    public GameObject cardSelectPrefab;                                     //武将选择界面预设体
    public Transform anchor;
    GameObject cloneCardSelect;                                             //武将选择界面克隆体

    public GameObject groupPanel;                                           //编队面板
    public GroupCardController groupCardController;                         //武将编队
    public GroupMagicController groupMagicController;                       //法阵编队
    public GameObject[] currentCardGroupObj;                                //10个卡位上的武将(CardManager)
    /// <summary>
    /// 0 leadership "used/hero's", 1 attack sum, 2 hp sum of the group in use.
    /// </summary>
    public List<UILabel> attributeLabelList;

    public GroupMain()
    {
        m_Instance = this;
    }

    void Start()
    {
        InitScene();
    }

    /// <summary>
    /// 场景初始化: the groups are shown once CardInfoInit has the player's cards.
    /// </summary>
    public void InitScene()
    {
        main.Instance.cardRemarkLabel = 1;                                  //设置当前处于编队界面
        remarkLabel = 0;
        changeCardUID = 0;
        changeMagicUID = 0;
        main.Instance.LoadingCircle(true);
        stUserRequestCardInfoCmd cardInfoCmd = new stUserRequestCardInfoCmd();
        NetworkManager.Instance.Send(cardInfoCmd);
    }

    void OnDestroy()
    {
        main.Instance.cardRemarkLabel = 0;                                  //设置退出编队界面
    }

    #region 初始化武将法阵信息
    /// <summary>
    /// Entries with uID 0 are skipped; group slots naming an unknown uID are set to 0. The group
    /// in use is battleArr (1 to 4; any other value shows group 1).
    /// </summary>
    public void CardInfoInit(stUserReturnCardInfoCmd cmd)
    {
        for (int i = 0; i < cmd.cards.Length; i++)
        {
            if (cmd.cards[i].uID != 0)
            {
                cardShowList.Add(cmd.cards[i]);
                if (!cardDic.ContainsKey(cmd.cards[i].uID))
                {
                    cardDic.Add(cmd.cards[i].uID, cmd.cards[i]);
                }
            }
        }
        for (int i = 0; i < cmd.magic.Length; i++)
        {
            if (cmd.magic[i].uID != 0)
            {
                magicShowList.Add(cmd.magic[i]);
                if (!magicDic.ContainsKey(cmd.magic[i].uID))
                {
                    magicDic.Add(cmd.magic[i].uID, cmd.magic[i]);
                }
            }
        }
        cardA1 = IsCardUidInGroup(new List<uint>(cmd.cardA1));
        cardA2 = IsCardUidInGroup(new List<uint>(cmd.cardA2));
        cardA3 = IsCardUidInGroup(new List<uint>(cmd.cardA3));
        cardA4 = IsCardUidInGroup(new List<uint>(cmd.cardA4));
        eMagic1 = IsMagicUidInGroup(new List<uint>(cmd.eMagic1));
        eMagic2 = IsMagicUidInGroup(new List<uint>(cmd.eMagic2));
        eMagic3 = IsMagicUidInGroup(new List<uint>(cmd.eMagic3));
        eMagic4 = IsMagicUidInGroup(new List<uint>(cmd.eMagic4));

        List<uint> cardGroup = cardA1;
        List<uint> magicGroup = eMagic1;
        currentGroupItem = SelectItemType.GroupOne;
        switch (cmd.battleArr)
        {
            case 2:
                cardGroup = cardA2;
                magicGroup = eMagic2;
                currentGroupItem = SelectItemType.GroupTwo;
                break;
            case 3:
                cardGroup = cardA3;
                magicGroup = eMagic3;
                currentGroupItem = SelectItemType.GroupThree;
                break;
            case 4:
                cardGroup = cardA4;
                magicGroup = eMagic4;
                currentGroupItem = SelectItemType.GroupFour;
                break;
        }
        GroupInfoInit(main.Instance.playInfo, cardGroup);
        CardGroupSet(cardGroup);
        MagicGroupSet(magicGroup);
        main.Instance.LoadingCircle(false);
    }

    /// <summary>
    /// 除去编队中的错误ID
    /// </summary>
    List<uint> IsCardUidInGroup(List<uint> cardGroup)
    {
        for (int i = 0; i < cardGroup.Count; i++)
        {
            if (!cardDic.ContainsKey(cardGroup[i]) && cardGroup[i] != 0)
            {
                Debug.LogError("cardGroup is no UID in cardDic :" + cardGroup[i]);
                cardGroup[i] = 0;
            }
        }
        return cardGroup;
    }

    List<uint> IsMagicUidInGroup(List<uint> magicGroup)
    {
        for (int i = 0; i < magicGroup.Count; i++)
        {
            if (!magicDic.ContainsKey(magicGroup[i]) && magicGroup[i] != 0)
            {
                Debug.LogError("magicGroup is no UID in magicDic :" + magicGroup[i]);
                magicGroup[i] = 0;
            }
        }
        return magicGroup;
    }
    #endregion 初始化武将法阵信息

    #region 编队显示
    /// <summary>
    /// Shows the unlock level on every card slot the hero's level has not opened yet
    /// (HeroDic.cardslodnum slots are open) and the group's attribute sums.
    /// </summary>
    public void GroupInfoInit(Player player, List<uint> group)
    {
        short slotNum = ConfigManager.Instance.HeroDic[player.level].cardslodnum;
        for (int i = 0; i < groupCardController.labelLockList.Count; i++)
        {
            if (i < slotNum)
            {
                groupCardController.labelLockList[i].gameObject.SetActive(false);
            }
            else
            {
                groupCardController.labelLockList[i].gameObject.SetActive(true);
                groupCardController.CardSlonLockInit(i, groupCardController.ReturnLevelUnLock((short)(i + 1)));
            }
        }
        AttributeChange(group);
    }

    /// <summary>
    /// Makes group the card group in use and shows its cards; an empty slot hides its card.
    /// </summary>
    public void CardGroupSet(List<uint> group)
    {
        currentCardGroup = group;
        for (int i = 0; i < currentCardGroupObj.Length; i++)
        {
            if (group[i] != 0)
            {
                currentCardGroupObj[i].SetActive(true);
                ReSetCard(group[i], (short)(i + 1));
            }
            else
            {
                currentCardGroupObj[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Makes group the spell group in use and shows it on the four spell panels.
    /// </summary>
    public void MagicGroupSet(List<uint> group)
    {
        currentMagicGroup = group;
        groupMagicController.MagicInit(main.Instance.playInfo, group);
    }

    /// <summary>
    /// 重设卡位上的武将: slot is 1-based.
    /// </summary>
    public void ReSetCard(uint uid, short slot)
    {
        currentCardGroupObj[slot - 1].GetComponent<CardManager>().SetObjType(CardObjType.CardCheck, cardDic[uid]);
    }

    /// <summary>
    /// 编队属性变化: leadership, attack and hp sums of the cards in cardGroup; costSum becomes the
    /// leadership sum.
    /// </summary>
    public void AttributeChange(List<uint> cardGroup)
    {
        uint atkSum = 0;
        uint hpSum = 0;
        costSum = 0;
        foreach (uint uid in cardGroup)
        {
            if (uid != 0)
            {
                costSum += cardDic[uid].cost;
                atkSum += cardDic[uid].att;
                hpSum += cardDic[uid].hp;
            }
        }
        attributeLabelList[0].text = costSum + "/" + main.Instance.playInfo.cost;
        attributeLabelList[1].text = atkSum.ToString();
        attributeLabelList[2].text = hpSum.ToString();
    }

    public void ShowGroupPanel(bool show)
    {
        groupPanel.SetActive(show);
    }

    public void SetGroupCardShow(bool show)
    {
        groupCardController.ShowGroupCard(show);
    }

    public void SetGroupMagicShow(bool show)
    {
        groupMagicController.ShowGroupMagic(show);
    }
    #endregion 编队显示

    #region 更换武将法阵
    /// <summary>
    /// Leadership the group would need if the card oldUid in the slot being changed were
    /// replaced by newUid (0 for none); CardDrag compares it with the hero's.
    /// </summary>
    public void SetCostSum(uint oldUid, uint newUid)
    {
        costSum = 0;
        foreach (uint uid in currentCardGroup)
        {
            if (uid != 0)
            {
                costSum += cardDic[uid].cost;
            }
        }
        if (oldUid != 0)
        {
            costSum -= cardDic[oldUid].cost;
        }
        if (newUid != 0)
        {
            costSum += cardDic[newUid].cost;
        }
    }

    /// <summary>
    /// Puts uid (0 empties it) into the slot being changed, as soon as it is picked.
    /// </summary>
    public void SetCurrentCardGroup(uint uid)
    {
        currentCardGroup[cardSlon - 1] = uid;
    }

    /// <summary>
    /// True when another spell array of the group, outside the slot being changed, has the same
    /// name as magic.
    /// </summary>
    public bool JudgeMagicName(Magic magic, List<uint> magicGroup)
    {
        string magicName = ConfigManager.Instance.MagicDataDic[magic.magicID].magicname;
        for (int i = 0; i < magicGroup.Count; i++)
        {
            if (i == (int)currentMagicPanelType || magicGroup[i] == 0)
            {
                continue;
            }
            uint magicID = magicDic[magicGroup[i]].magicID;
            if (ConfigManager.Instance.MagicDataDic.ContainsKey(magicID) && ConfigManager.Instance.MagicDataDic[magicID].magicname == magicName)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 法阵选择返回: the picked spell array (0 empties the slot) goes into the slot being changed,
    /// and the group is shown and sent.
    /// </summary>
    public void SetMagicOperation()
    {
        currentMagicGroup[(int)currentMagicPanelType] = changeMagicUID;
        MagicGroupSet(currentMagicGroup);
        SendSettingCardMsg(currentCardGroup, currentMagicGroup);
    }

    /// <summary>
    /// 自动编队: the strongest cards (star, then attack and hp) go into the open slots in order,
    /// skipping any card that would take the leadership sum above the hero's.
    /// </summary>
    public void AutoSetCards(List<uint> cardGroup)
    {
        List<Card> cards = new List<Card>(cardShowList);
        cards.Sort(new SortStarAndHpAtkDescendingComparer());
        short slotNum = ConfigManager.Instance.HeroDic[main.Instance.playInfo.level].cardslodnum;
        uint cost = 0;
        int index = 0;
        for (int i = 0; i < cardGroup.Count; i++)
        {
            cardGroup[i] = 0;
        }
        foreach (Card card in cards)
        {
            if (index >= slotNum)
            {
                break;
            }
            if (cost + card.cost <= main.Instance.playInfo.cost)
            {
                cardGroup[index] = card.uID;
                cost += card.cost;
                index++;
            }
        }
        CardGroupSet(cardGroup);
        AttributeChange(cardGroup);
        SendSettingCardMsg(cardGroup, currentMagicGroup);
    }

    /// <summary>
    /// 新手指引: the same as tapping the change button of card slot index + 1.
    /// </summary>
    public void OnGroupCardSelect(int index)
    {
        main.Instance.LoadingCircle(true);
        remarkLabel = 1;
        SetDragMenuMainShow(false);
        changeCardUID = currentCardGroup[index];
        cardSlon = (short)(index + 1);
        ShowCardSelect(true);
    }

    /// <summary>
    /// 新手指引: the same as tapping spell panel index + 1.
    /// </summary>
    public void OnGroupMagicSelect(int index)
    {
        main.Instance.LoadingCircle(true);
        remarkLabel = 2;
        SetDragMenuMainShow(false);
        changeMagicUID = currentMagicGroup[index];
        ShowCardSelect(true);
        currentMagicPanelType = (MagicPanelType)index;
    }
    #endregion 更换武将法阵

    #region 武将选择界面显示、初始化
    /// <summary>
    /// 展示武将选择界面: hides the group panel. The first opening builds the picker and shows it
    /// once the card pictures are loaded; each opening starts with no filter, for cards or for
    /// spell arrays as remarkLabel says.
    /// </summary>
    public void ShowCardSelect(bool show)
    {
        if (show == false)
        {
            if (cloneCardSelect != null)
            {
                cloneCardSelect.SetActive(false);
            }
        }
        else
        {
            ShowGroupPanel(false);
            if (cloneCardSelect == null)
            {
                cloneCardSelect = Instantiate(cardSelectPrefab) as GameObject;
                cloneCardSelect.transform.parent = anchor;
                cloneCardSelect.transform.localPosition = new Vector3(0, 0, 0);
                cloneCardSelect.transform.localScale = new Vector3(1f, 1f, 1f);
                // Cards and spell arrays without a table entry are dropped here, so the lookups
                // in ImgResouseLoad and in the picker cannot fail on them.
                List<Card> removeCardList = new List<Card>();
                foreach (Card card in cardShowList)
                {
                    if (!ConfigManager.Instance.CardAttributeDic.ContainsKey(card.cardID))
                    {
                        Debug.LogError("card.xml not exists cardid :" + card.cardID);
                        removeCardList.Add(card);
                    }
                }
                foreach (Card card in removeCardList)
                {
                    cardShowList.Remove(card);
                }
                List<Magic> removeMagicList = new List<Magic>();
                foreach (Magic magic in magicShowList)
                {
                    if (!ConfigManager.Instance.MagicDataDic.ContainsKey(magic.magicID))
                    {
                        Debug.LogError("magic.xml not exists magicid :" + magic.magicID);
                        removeMagicList.Add(magic);
                    }
                }
                foreach (Magic magic in removeMagicList)
                {
                    magicShowList.Remove(magic);
                }
                StartCoroutine(ImgResouseLoad());
            }
            else
            {
                CardSelectInit();
            }
        }
    }

    //列表武将图片加载
    IEnumerator ImgResouseLoad()
    {
        int counts = cardShowList.Count;
        for (int i = 0; i < counts; i++)
        {
            string picId = ConfigManager.Instance.CardAttributeDic[cardShowList[i].cardID].pic;
            Texture2D mainTexture = Resources.Load("CardImgSimple/" + picId, typeof(Texture2D)) as Texture2D;
            if (!cardPicDic.ContainsKey(picId))
            {
                cardPicDic.Add(picId, mainTexture);
            }
            yield return 0;
        }
        CardSelectInit();
    }

    void CardSelectInit()
    {
        CardSelect cardSelect = cloneCardSelect.GetComponent<CardSelect>();
        cloneCardSelect.SetActive(true);
        cardSelect.SetTopPanel(false);
        cardSelect.isCheckBoxActivate = false;
        cardSelect.currentStarItem = SelectItemType.NoneStar;
        cardSelect.ShowSortLabel(SelectType.SortStar, SelectItemType.NoneStar);
        if (remarkLabel == 2)
        {
            cardSelect.chooseCardOrMagic.text = "已选法阵";
            cardSelect.currentAttributeItem = SelectItemType.MagicNone;
            cardSelect.currentCampItem = SelectItemType.MagicStyleAll;
            cardSelect.ShowSortLabel(SelectType.MagicCamp, SelectItemType.MagicStyleAll);
        }
        else
        {
            cardSelect.chooseCardOrMagic.text = "已选武将";
            cardSelect.currentAttributeItem = SelectItemType.None;
            cardSelect.currentCampItem = SelectItemType.NoneCamp;
            cardSelect.ShowSortLabel(SelectType.SortCamp, SelectItemType.NoneCamp);
        }
        cardSelect.CardPanelInit(false, cardSelect.currentAttributeItem, cardSelect.currentStarItem, cardSelect.currentCampItem);
    }
    #endregion 武将选择界面显示、初始化

    #region 左侧导航按钮
    public void SetDragMenuMainShow(bool show)
    {
        DragMenuMain.Instance.ShowDragMenu(show);
    }

    //显示武将编队
    public void CardSet()
    {
        SetGroupCardShow(true);
        SetGroupMagicShow(false);
        ChangeCardOrMagic(DragMenuMain.Instance.MenuButtonObj[(int)DragMenuType.Group_CardSet], DragMenuMain.Instance.MenuButtonObj[(int)DragMenuType.Group_MagicSet], MainMenuLevel.Group);
    }

    //显示法阵编队
    public void MagicSet()
    {
        SetGroupCardShow(false);
        SetGroupMagicShow(true);
        ChangeCardOrMagic(DragMenuMain.Instance.MenuButtonObj[(int)DragMenuType.Group_MagicSet], DragMenuMain.Instance.MenuButtonObj[(int)DragMenuType.Group_CardSet], MainMenuLevel.GroupMagic);
    }

    /// <summary>
    /// Shows the menu buttons of level (menuconfig), without hideButton, the button of the
    /// group view now shown, and with showButton, the one back to the other view.
    /// </summary>
    public void ChangeCardOrMagic(GameObject hideButton, GameObject showButton, MainMenuLevel level)
    {
        foreach (GameObject gameObj in DragMenuMain.Instance.MenuButtonObj)
        {
            gameObj.transform.localPosition = Vector3.zero;
            gameObj.SetActive(false);
        }
        DragMenuMain.Instance.RefreshButton(level);
        hideButton.SetActive(false);
        showButton.SetActive(true);
    }
    #endregion 左侧导航按钮

    #region 发送编队消息
    /// <summary>
    /// 发送编队设置: the group in use (1 to 4), its 10 card slots and 4 spell slots.
    /// </summary>
    public void SendSettingCardMsg(List<uint> cardGroup, List<uint> magicGroup)
    {
        stUserSettingCardArrCmd settingCardCmd = new stUserSettingCardArrCmd();
        settingCardCmd.arrNnm = (byte)((int)currentGroupItem - (int)SelectItemType.GroupOne + 1);
        settingCardCmd.cardA = cardGroup.ToArray();
        settingCardCmd.magic = magicGroup.ToArray();
        NetworkManager.Instance.Send(settingCardCmd);
    }

    /// <summary>
    /// 发送出战编队: index 1 to 4.
    /// </summary>
    public void SendBattleCardarrCmdMsg(int index)
    {
        stUserSelectBattleCardarrCmd battleCardarrCmd = new stUserSelectBattleCardarrCmd();
        battleCardarrCmd.arrNum = (byte)index;
        NetworkManager.Instance.Send(battleCardarrCmd);
    }
    #endregion 发送编队消息

    public static GroupMain Instance
    {
        get
        {
            return m_Instance;
        }
    }
}
