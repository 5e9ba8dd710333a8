/*
 * Drives the card strengthening screen and shares its card state with the upgrade, rising-star,
 * skill-up and reborn sub-panels. InitScene requests the player's cards and resets every selection
 * to 0. CardInfoInit then fills cardShowList, cardDic and the four formation lists, and UpdateCard
 * applies later per-card changes. The player picks a target card and material cards.
 * ShowUpgradeNeedChip turns the materials into a coin cost, and the Send* methods check red
 * warning labels before sending a command. The material list uses a pool of at most ten objects,
 * which Update and MoveSucaiCardObj recycle as the clipped panel is dragged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


//武将养成界面主要部分 
public class CardStrengthenMain : MonoBehaviour {

    //上中下三栏共享变量

    public List<uint> selectCardsList = new List<uint>();                   //已选择的材料武将
    /// <summary>
    /// Every card the player owns, filled by CardInfoInit and UpdateCard. ShowCardSelect removes
    /// entries whose cardID has no config entry, but cardDic keeps them.
    /// </summary>
    public List<Card> cardShowList = new List<Card>();                      //所有武将 
    /// <summary>
    /// Distinct non-zero UIDs taken from all four formation arrays, built at the end of
    /// CardInfoInit.
    /// </summary>
    public List<uint> cardGroupList = new List<uint>();                     //阵形中的所有武将
    /// <summary>
    /// Copied from the server command in CardInfoInit. IsCardUidInGroup then sets any UID missing
    /// from cardDic to 0, so the list keeps its length and slot positions.
    /// </summary>
    public List<uint> cardA1 = new List<uint>();                            //阵形A1位置武将
    public List<uint> cardA2 = new List<uint>();                            //阵形A2位置武将
    public List<uint> cardA3 = new List<uint>();                            //阵形A3位置武将
    public List<uint> cardA4 = new List<uint>();                            //阵形A4位置武将

    [HideInInspector]
    public uint targetCardUID;                                              //需强化武将的UID 
    [HideInInspector]
    public uint upstarCardUID;                                              //升星武将的UID 
    [HideInInspector]
    public uint rebornCardUID;                                              //转生武将的UID 
    [HideInInspector]
    public uint upSkillCardUID;                                             //领悟武将的UID 

    [HideInInspector]
    public int remarkCardChoose;                                                    //是否为备注武将的武将选择窗口
    [HideInInspector]
    public List<GameObject> sucaiGameobjectList;                    //当前生成材料武将的物体列表
    public GameObject sucaiCardPanel;                               //材料界面下拉框的UIPanel	
    public GameObject whenNotSelSucai;                              //未添加材料武将时显示的图片
    [HideInInspector]
    public uint chip;

    /// <summary>
    /// Lookup from card UID to card. Adds are skipped when the UID is already present, so the first
    /// entry for a UID wins.
    /// </summary>
    public Dictionary<uint, Card> cardDic = new Dictionary<uint, Card>();
    /// <summary>
    /// Texture cache keyed by the config pic id, filled one entry per frame by ImgResouseLoad.
    /// </summary>
    public Dictionary<string, Texture2D> cardPicDic = new Dictionary<string, Texture2D>();

	/// <summary>
	/// Indexes used in this class: 0 diamonds, 1 gold, 2 coin cost, 3 target level, 4 experience
	/// text. Index 4 reading "MAX" blocks upgrade and preview.
	/// </summary>
	public List<UILabel> upgradeLabelList;                           //强化面板上的文本(钻石数、金钱数、指尖数)/武将名称/武将星级/所需强化经验
	
	public UISlider bloodBarSlider;                                   //武将强化面板上武将血量
	public GameObject bloodBar;                                      //强化面板血量条

	public GameObject targetCardPrefab;                             //武将强化上方被选武将预设
	public Transform targetCardTrans;                               //被选武将强化所需空父物体
	/// <summary>
	/// Created once by TargetCardInit and reused for later targets until it is destroyed.
	/// </summary>
	private GameObject clone;                                       //生成的是被强化武将克隆

    [HideInInspector]
    public ShowInterface currentShowInterface;                       //单独面板显示状态
    public Transform cardStrengthenTrans;                            //强化面板空物体
    public UILabel labelWord;                                       //所需材料字样 
    /// <summary>
    /// Indexed by the integer value of ShowInterface, so its order must match the enum.
    /// </summary>
    public List<UISprite> buttonSpriteList;                             //底部按钮
    public List<UISprite> buttonLabelList;                              //底部列表按钮文字 

    public ShowUpgradeController showUpgrade;                           //强化上部面板部分	
    public ShowRisingStarController showRisingStar;                     //强化升星部分
    public ShowSkillUpController showSkillUp;                           //强化领悟部分
    public ShowRebornController showReborn;                             //强化转生部分

    public uint needCardId1;                                                //升星武将不可选择ID
    public uint needCardId2;                                                //升星武将不可选择ID
    public GameObject previewPrefab;                                //预览按钮预设体
    public Transform anchor;

    public GameObject cardSelectPrefab;                             //武将选择界面预设体
    [HideInInspector]
    public GameObject cloneCardSelect;                                  //武将选择界面克隆体
    public UISprite buttonSucaiSelect;                                  //选择材料武将按钮
    public BoxCollider buttonSucaiBox;                                  //材料武将按钮碰撞盒 

    //武将局部列表滑动控制变量
    private int sucaiCardNowIndex;                                  //当前武将在材料武将列表中的Index
    /// <summary>
    /// Reference height for drag detection in Update. MoveSucaiInit sets it to 54, and the panel
    /// resets set it to the panel's current y, which is also 54.
    /// </summary>
    public float StartPosY;                                         //触摸时物体的高度
    /// <summary>
    /// While true, Update runs one recycling step per frame in the direction the panel has moved.
    /// MoveSucaiInit clears it.
    /// </summary>
    public bool sucaiMoveSwitch = false;                            //武将列表移动开关
    /// <summary>
    /// Pool slot currently at the top of the visible material list. It advances as slots are
    /// recycled downward and wraps from 9 to 0.
    /// </summary>
    private int upIndex = 0;                                        //上方移动武将坐标
    /// <summary>
    /// Pool slot currently at the bottom. InitScene calls MoveSucaiInit, which sets it to 9, so the
    /// initial 6 is replaced before any scrolling.
    /// </summary>
    private int downIndex = 6;                                      //下方移动武将坐标
    private float yPos;                                             //记录武将列表移动的坐标 

    /// <summary>
    /// Backing field for Instance.
    /// </summary>
    private static CardStrengthenMain m_Intsance;

    public CardStrengthenMain()
    {
        // Stores the instance when Unity constructs the component, so Instance returns the most
        // recently constructed one.
        m_Intsance = this;
    }

	// Use this for initialization
	void Start () {
        // Start runs the same reset that InitScene performs for later reopening.
        InitScene();
	}

    /// <summary>
    /// 场景初始化
    /// </summary>
    public void InitScene()
    {
        // The card list arrives later as a stUserReturnCardInfoCmd, which CardInfoInit consumes.
        // Until then cardDic stays empty.
        stUserRequestCardInfoCmd cardInfoCmd = new stUserRequestCardInfoCmd();
        NetworkManager.Instance.Send(cardInfoCmd);
        main.Instance.cardRemarkLabel = 2;                              //设置当前处于武将界面

        // All four selection UIDs use 0 to mean none selected.
        targetCardUID = 0;
        upstarCardUID = 0;
        rebornCardUID = 0;
        upSkillCardUID = 0;
        remarkCardChoose = 0;
        chip = 0;
		
        currentShowInterface = ShowInterface.ShowUpgrade;               //设置当前默认显示界面
        // Shows diamonds and gold and sets the coin cost label to "0".
        UpgradeRankInit(main.Instance.playInfo); 

        // Greys out and disables the material buttons until TargetCardInit selects a real target.
        ShowSucaiSelect(false); 
        MoveSucaiInit();
    }

    void Update()
    {
        // Only one direction runs per frame. Each call to MoveSucaiCardObj moves at most one pool
        // slot, so a long drag catches up over several frames.
        if (sucaiMoveSwitch)
        {
            //拖动武将列表上移
           if (sucaiCardPanel.transform.localPosition.y > StartPosY)
            {
                // A panel y above StartPosY means the list has been dragged upward, revealing
                // cards further down.
                MoveSucaiCardObj(true);
            }
            //拖动武将列表下移
            else  if (sucaiCardPanel.transform.localPosition.y < StartPosY)
            {
                MoveSucaiCardObj(false);
            }
        }
    }

    /// <summary>
    /// Empties the shared collections and drops references. It then sets main's cardRemarkLabel to
    /// 0, the counterpart of the 2 set in InitScene.
    /// </summary>
    void OnDestroy()
    {
        selectCardsList = null;
        sucaiGameobjectList = null;
        sucaiCardPanel = null;
        whenNotSelSucai = null;

        upgradeLabelList = null;
        bloodBarSlider = null;
        bloodBar = null;
        targetCardPrefab = null;
        targetCardTrans = null;

        clone = null;
        cardStrengthenTrans = null;
        labelWord = null;
        buttonSpriteList = null;
        buttonLabelList = null;
        showUpgrade = null;
        showRisingStar = null;
        showSkillUp = null;
        showReborn = null;
        previewPrefab = null;
        anchor = null;
        cardSelectPrefab = null;
        cloneCardSelect = null;
        buttonSucaiSelect = null;
        buttonSucaiBox = null;

        cardShowList.Clear();
        cardShowList = null;
        cardGroupList = null;
        cardA1 = null;
        cardA2 = null;
        cardA3 = null;
        cardA4 = null;

        cardDic.Clear();
        cardDic = null;
        cardPicDic.Clear();
        cardPicDic = null;

        main.Instance.cardRemarkLabel = 0;                              //设置退出武将界面
    }

    #region 强化界面显示
    /// <summary>
    /// 武将强化上部钻石金币指尖值初始化
    /// </summary>
    /// <param name="playInfo">玩家信息</param>
    public void UpgradeRankInit(Player playInfo)
    {
        // Index 0 shows diamonds and index 1 shows gold. Index 2 is the cost, reset here to "0".
        upgradeLabelList[0].text = playInfo.diamond.ToString();
        upgradeLabelList[1].text = playInfo.gold.ToString();
        upgradeLabelList[2].text = "0";
    }

    //计算强化所需游戏币并显示
    public void ShowUpgradeNeedChip(uint uID, List<uint> sucaiCardsList)
    {
        // The target's star value selects the cost multiplier below. This lookup and the material
        // lookups throw KeyNotFoundException if a UID is missing from cardDic.
        byte rank = cardDic[uID].star;          //强化任务武将的稀有度
        uint intensiveExperience = 0;           //根据表格加强武将后应得的经验
        // With no materials the cost is 0, and the switch is skipped.
        if(sucaiCardsList.Count == 0)
        {
            chip = 0;
        }
        else
        {
            for (int i = 0, count = sucaiCardsList.Count; i < count; i++)
            {   
                uint cardCardID = cardDic[sucaiCardsList[i]].cardID;
                if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardCardID))
                {
                    // Each material adds its own accumulated exp plus the intensiveexperience
                    // configured for its cardID.
                    intensiveExperience += cardDic[sucaiCardsList[i]].exp + ConfigManager.Instance.CardAttributeDic[cardCardID].intensiveexperience;                                             
                }
                else
                {
                    // A material without a config entry is logged and adds nothing to the total.
                    Debug.LogError("The card.xmd not exist cardid :" + cardCardID);
                }
            }

            //不同稀有度武将所需消耗金钱数值不同
            switch (rank)
            {
                // Multipliers by star are 1, 2, 3, 5, 8 and 13. For example, materials worth 150
                // experience on a star 4 target cost 150 × 5 = 750 coins. A star outside 1 to 6
                // leaves chip at its previous value.
                case 1:
                    chip = intensiveExperience * 1;
                    break;
                case 2:
                    chip = intensiveExperience * 2;
                    break;
                case 3:
                    chip = intensiveExperience * 3;
                    break;
                case 4:
                    chip = intensiveExperience * 5;
                    break;
                case 5:
                    chip = intensiveExperience * 8;
                    break;
                case 6:
                    chip = intensiveExperience * 13;       
                    break;
                default:
                    break;
            }
        }
        // The red color is a signal as well as a warning. SendUpStarMsg, SendUpSkillMsg and
        // SendRebornMsg read the color of index 2 to detect missing coins.
        if (main.Instance.playInfo.gold < chip)
        {
            //游戏币不足时提示为红色
            upgradeLabelList[2].color = Color.red;          
            upgradeLabelList[2].text = chip.ToString();
            return;
        }
        else
        {
            upgradeLabelList[2].color = new Color(255f, 255f, 255f);
            upgradeLabelList[2].text = chip.ToString();
        }
    }

    /// <summary>
    /// 发送确定后上部消息
    /// </summary>
    public void SendUpgradeMsg()
    {
        //选择武将不为空且除去相同经验丹卡时强化按钮可用,否则点击无反应
        if(targetCardUID == 0)
        {
            // Checks run in a fixed order: target, materials, max level, coins, and finally that
            // the target is not among its own materials. The first failure shows a message and
            // sends nothing.
            main.Instance.MessageBox("请选择目标武将");
            return;
        }
        if (selectCardsList.Count == 0)
        {
            main.Instance.MessageBox("请选择材料武将");
            return;
        }
        if (upgradeLabelList[4].text == "MAX")
        {
            main.Instance.MessageBox("您的武将等级已满");
            return;
        }
        if (chip > main.Instance.playInfo.gold)
        {
            main.Instance.MessageBox("游戏币不足,您的武将无法进行升级操作");
            return;
        }
        // Rejects the request if the target UID also appears among the materials.
        foreach (uint targetID in selectCardsList)
        {
            if(targetID == targetCardUID)
            {
                main.Instance.MessageBox("数据错误,请重试!");
                return;
            }
        }
        main.Instance.LoadingCircle(true);
        stUserUpdateCardLevelCmd updateCardLevelCmd = new stUserUpdateCardLevelCmd();
        updateCardLevelCmd.uCardUID = targetCardUID;
        // The whole material list goes in one command as an array of UIDs.
        updateCardLevelCmd.mCardUID = selectCardsList.ToArray();
        NetworkManager.Instance.Send(updateCardLevelCmd);
        // StartCoroutine runs DestroySucai up to its first yield at once, so the first object is
        // destroyed now and the rest one per frame. Clearing the list and recomputing then sets
        // the cost to 0 and its label to "0".
        StartCoroutine(DestroySucai());
        selectCardsList.Clear();
        ShowUpgradeNeedChip(targetCardUID, selectCardsList);
    }

    /// <summary>
    /// 消散所有生成的材料武将对象
    /// </summary>
    IEnumerator DestroySucai()
    {
        // Destroys one pooled object per frame before clearing the list. The panel reset below
        // runs only after all of them are gone.
        if (sucaiGameobjectList.Count != 0)
        {
            foreach (GameObject gameObj in sucaiGameobjectList)
            {
                Destroy(gameObj);
                yield return 1;
            }
            sucaiGameobjectList.Clear();
        }

        // Puts the clipped panel back at its home position and clip range. It also moves any NGUI
        // SpringPanel target there, so the spring does not pull the panel back to the old scroll
        // offset.
        sucaiCardPanel.GetComponent<Transform>().localPosition = new Vector3(104f,54f,-1f);
        sucaiCardPanel.GetComponent<UIPanel>().clipRange = new Vector4(0, -145f, 476f, 430f);
        if(sucaiCardPanel.GetComponent<SpringPanel>() != null)
        {
            sucaiCardPanel.GetComponent<SpringPanel>().target = new Vector3(104f, 54f, -1f);
        }
        // Rebases drag detection on the reset panel height of 54.
        StartPosY = sucaiCardPanel.transform.localPosition.y;
        whenNotSelSucai.SetActive(true);
    }

    /// <summary>
    /// 销毁材料武将对象
    /// </summary>
    public void DestroySucaiObj()
    {
        // Same reset as DestroySucai, done immediately within one frame. The material init methods
        // use it before rebuilding.
        if (sucaiGameobjectList.Count != 0)
        {
            foreach (GameObject gameObj in sucaiGameobjectList)
            {
                Destroy(gameObj);
            }
            sucaiGameobjectList.Clear();
        }

        sucaiCardPanel.GetComponent<Transform>().localPosition = new Vector3(104f, 54f, -1f);
        sucaiCardPanel.GetComponent<UIPanel>().clipRange = new Vector4(0, -145f, 476f, 430f);
        if (sucaiCardPanel.GetComponent<SpringPanel>() != null)
        {
            sucaiCardPanel.GetComponent<SpringPanel>().target = new Vector3(104f, 54f, -1f);
        }
        StartPosY = sucaiCardPanel.transform.localPosition.y;
        whenNotSelSucai.SetActive(true);
    }
    #endregion 强化界面显示

    #region 发送强化界面任务武将发送UpUID升星、转生、领悟消息
    /// <summary>
    /// 向服务器发送升星消息
    /// </summary>
    public void SendUpStarMsg()
    {
        //选择武将不为空且武将未到达最大星级时强化按钮可用,否则点击无反应
        if (upstarCardUID == 0)
        {
            // Relies on label colors set by the rising-star panel: red in either owned-count label
            // means materials are short. The coin check reuses the cost label color.
            main.Instance.MessageBox("请选择升星武将");
            return;
        }
        else
        {
            //当前所必须胡材料的数量
            if (showRisingStar.playerHadCardNumList[0].color == Color.red || showRisingStar.playerHadCardNumList[1].color == Color.red)
            {
                main.Instance.MessageBox("材料不足，您的武将无法进行升星操作");
                return;
            }

            //服务器消息当前武将的钱数
            else if (upgradeLabelList[2].color == Color.red)
            {
                main.Instance.MessageBox("游戏币不足，您的武将无法进行升星操作!");
                return;
            }

            else
            {
                // The loading circle is shown before the command is sent and is left for other
                // code to hide.
                main.Instance.LoadingCircle(true);
                stUserUpdateCardStarCmd cardStarCmd = new stUserUpdateCardStarCmd();
                cardStarCmd.uCardUID = upstarCardUID;
                NetworkManager.Instance.Send(cardStarCmd);
            }
        }
    }

    /// <summary>
    /// 向服务器发送领悟消息
    /// </summary>
    public void SendUpSkillMsg()
    {
        // Uses the same color-based checks as SendUpStarMsg, applied to the skill-up panel's
        // labels.
        if (upSkillCardUID == 0)
        {
            main.Instance.MessageBox("请选择领悟武将");
            return;
        }
        else
        {
            //当前所必须胡材料的数量
            if (showSkillUp.playerHadCardNumList[0].color == Color.red || showSkillUp.playerHadCardNumList[1].color == Color.red)
            {
                main.Instance.MessageBox("材料不足，您的武将无法进行领悟操作");
                return;
            }

            //服务器消息当前武将的钱数
            else if (upgradeLabelList[2].color == Color.red)
            {
                main.Instance.MessageBox("游戏币不足，您的武将无法进行领悟操作");
                return;
            }
        }
    }

    /// <summary>
    /// 向服务器发送转生消息
    /// </summary>
    public void SendRebornMsg()
    {
        // Uses the same color-based checks as SendUpStarMsg, applied to the reborn panel's labels,
        // then sends the reborn command for rebornCardUID.
        if (rebornCardUID == 0)
        {
            main.Instance.MessageBox("请选择转生武将");
            return;
        }
        else
        {
            //当前所必须胡材料的数量
            if (showReborn.playerHadCardNumList[0].color == Color.red || showReborn.playerHadCardNumList[1].color == Color.red)
            {
                main.Instance.MessageBox("材料不足，您的武将无法进行转生操作");
                return;
            }

            //服务器消息当前武将的钱数
            else if (upgradeLabelList[2].color == Color.red)
            {
                main.Instance.MessageBox("游戏币不足，您的武将无法进行转生操作");
                return;
            }

            else
            {
                main.Instance.LoadingCircle(true);
                stUserZhuanShengCardCmd rebornCmd = new stUserZhuanShengCardCmd();
                rebornCmd.uCardUID = rebornCardUID;
                NetworkManager.Instance.Send(rebornCmd);
            }
        }
    }
    #endregion 发送强化界面任务武将发送UpUID升星、转生、领悟消息
    
    #region 预览成功属性
    /// <summary>
    /// 强化预览面板初始化
    /// </summary>
    public void PreviewPanel()
    {
        // Uses the same first three checks as SendUpgradeMsg but no coin check. It then hides the
        // drag menu and the strengthen panel while the preview is open.
        if (targetCardUID == 0)
        {
            main.Instance.MessageBox("请选择目标武将");
            return;
        }

        //确保选择武将不为空且武将未到达最大等级时预览按钮方可用,否则点击无反应.
        if (selectCardsList.Count == 0)
        {
            main.Instance.MessageBox("请选择材料武将");
            return;
        }
        if (upgradeLabelList[4].text == "MAX")
        {
            main.Instance.MessageBox("您的武将等级已满");
            return;
        }
        DragMenuMain.Instance.ShowDragMenu(false);
        GameObject preview_ = Instantiate(previewPrefab) as GameObject;
        preview_.transform.parent = anchor;
        preview_.transform.localPosition = new Vector3(0, 0, 0);
        preview_.transform.localScale = new Vector3(1f, 1f, 1f);
        // The preview receives the live selectCardsList together with the target UID.
        preview_.GetComponent<PreviewMain>().CardPreviewPanelInit(targetCardUID, selectCardsList);
        SetCardStrengthenShow(false);
    }
    #endregion 预览成功属性

    /// <summary>
    /// active card strengthen panel
    /// </summary>
    /// <param name="show"></param>
    public void SetCardStrengthenShow(bool show)
    {
        // Toggles the whole strengthen panel. The preview and card selection screens hide it while
        // they are open.
        cardStrengthenTrans.gameObject.SetActive(show);
    }

    #region 目标武将面板初始化
    /// <summary>
    /// 初始化武将强化界面上方被选武将
    /// </summary>
    /// <param name="uID">目标武将ID</param>
    public void TargetCardInit(uint uID)
    {
        //选中卡牌
        if (uID != 0)
        {
            // A non-zero UID shows that card as the target with its level and experience bar, and
            // enables the material buttons.
            bloodBar.SetActive(true);
            if(clone == null)
            {
                // The clone is reused between targets. After Destroy, Unity's overloaded null
                // check treats it as null, so a later target instantiates a fresh one.
                clone = Instantiate(targetCardPrefab) as GameObject;
                clone.transform.parent = targetCardTrans;
                clone.transform.localPosition = new Vector3(0f, 0f, 0f);
                // Enlarged by 1.39 on x and y to fill the target slot.
                clone.transform.localScale = new Vector3(1.39f, 1.39f, 1f);
            }
            clone.GetComponent<CardManager>().SetObjType(CardObjType.CardCheck,cardDic[uID]);
            upgradeLabelList[3].text = cardDic[uID].level.ToString();
            main.Instance.SetCardExpBar(cardDic[uID], upgradeLabelList[4], bloodBarSlider);
            ShowSucaiSelect(true);
        }
        //窗口初始化时
        else 
        {
            // A UID of 0 clears the target area, destroys the material objects, resets the cost
            // label and disables the material buttons.
            bloodBar.SetActive(false);
            if (clone != null)
            {
                Destroy(clone);
            }            
            DestroySucaiObj();
            upgradeLabelList[2].text = "0";
            ShowSucaiSelect(false); 
        }
    }
    #endregion 目标武将面板初始化

    #region 材料武将面板初始化
    /// <summary>
    /// 初始化武将界面上的材料武将
    /// </summary>
    /// <param name="cardsUIDList">材料武将列表</param>
    public void SucaiCardInit(List<uint> cardsUIDList)
    {
        //添加前清空已添加的材料武将
        DestroySucaiObj();
 
        //材料武将列表为空时显示选择材料武将牌
        if(cardsUIDList.Count == 0)
        {
            // An empty list shows the placeholder image instead of cards.
            whenNotSelSucai.SetActive(true);
            return;
        }
        whenNotSelSucai.SetActive(false);

        // Creates one object per entry with no pool cap, stacked 140 units apart. For example,
        // entry 3 sits at y = -420. Card data comes from selectCardsList at the same index.
        for (int i = 0,count = cardsUIDList.Count; i < count; i++)
        {
            GameObject sucaiCard = Instantiate(Resources.Load("ScenePrefab/Scene3_Card/SucaiCard")) as GameObject;
            sucaiCard.transform.parent = sucaiCardPanel.GetComponent<Transform>();
            sucaiCard.transform.localScale = new Vector3(1f, 1f, 1f);
            sucaiCard.transform.localPosition = new Vector3(0f, -140f * i, 0f);
            sucaiCard.name = "Card" + i;
            sucaiCard.GetComponent<SucaiCardControl>().SucaiCard(selectCardsList[i]);
            sucaiGameobjectList.Add(sucaiCard);
        }
    }

    /// <summary>
    /// 修改材料武将列表时初始化生成腿短武将
    /// </summary>
    /// <param name="cardsUIDList">材料武将列表</param>
    public void SucaiCardInitModify(List<uint> cardsUIDList)
    {
        //添加前清空已添加的材料武将
        DestroySucaiObj();
        // Resets the scroll bookkeeping so slot 0 is the top and slot 9 the bottom before the pool
        // is rebuilt.
        MoveSucaiInit();
        //材料武将列表为空时显示选择材料武将牌
        if (cardsUIDList.Count == 0)
        {
            whenNotSelSucai.SetActive(true);
            return;
        }
        whenNotSelSucai.SetActive(false);
        //取出的材料武将中包含选择中的武将
        int lengthCount = cardsUIDList.Count;
        //取出的武将数量小于十则初始化生成的武将数量为取出的武将数量
        if (lengthCount < 10)
        {
            // Fewer than ten materials get one object each, at y = -140 × i.
            for (int i = 0; i < lengthCount; i++)
            {
                GameObject sucaiCard = Instantiate(Resources.Load("ScenePrefab/Scene3_Card/SucaiCard")) as GameObject;
                sucaiCard.transform.parent = sucaiCardPanel.GetComponent<Transform>();
                sucaiCard.transform.localScale = new Vector3(1f, 1f, 1f);
                sucaiCard.transform.localPosition = new Vector3(0f, -140f * i, 0f);
                sucaiCard.name = "Card" + i;
                sucaiCard.GetComponent<SucaiCardControl>().SucaiCard(selectCardsList[i]);
                sucaiGameobjectList.Add(sucaiCard);
            }
        }
        //取出的武将数量大于等于十则初始化生成的武将数量为十个
        else
        {
            // Ten or more materials get exactly ten pooled objects. MoveSucaiCardObj later
            // reassigns them to entries 10 and beyond as the list scrolls.
            for (int i = 0; i < 10; i++)
            {
                GameObject sucaiCard = Instantiate(Resources.Load("ScenePrefab/Scene3_Card/SucaiCard")) as GameObject;
                sucaiCard.transform.parent = sucaiCardPanel.GetComponent<Transform>();
                sucaiCard.transform.localScale = new Vector3(1f, 1f, 1f);
                sucaiCard.transform.localPosition = new Vector3(0f, -140f * i, 0f);
                sucaiCard.name = "Card" + i;
                sucaiCard.GetComponent<SucaiCardControl>().SucaiCard(selectCardsList[i]);
                sucaiGameobjectList.Add(sucaiCard);
            }
        }
    }

    /// <summary>
    /// 材料武将列表移动初始化
    /// </summary>
    public void MoveSucaiInit()
    {
        // Index 9 is the last entry covered by a freshly built ten-object pool. 54 matches the
        // panel's home y.
        sucaiCardNowIndex = 9;
        StartPosY = 54f;
        sucaiMoveSwitch = false;
        upIndex = 0;
        downIndex = 9;
    }
    /// <summary>
    /// Recycles one pool slot per call. Upward: once the panel's y passes sucaiCardNowIndex × 140 -
    /// 566, the top slot moves below the bottom and shows the next entry. For example, from index 9
    /// the threshold is 694, and slot 0 moves to y = -1400 and shows entry 10. Downward does the
    /// reverse.
    /// </summary>
    public void MoveSucaiCardObj(bool isUP)
    {
        //列表坐标往上移动
        if (isUP == true)
        {
            //武将列表当前焦点武将未达到列表最后一个武将时修改武将坐标及数据
            if (sucaiCardNowIndex < selectCardsList.Count - 1 && sucaiCardPanel.transform.localPosition.y > sucaiCardNowIndex * 140 - 566f)
            {
                // The top slot becomes the new bottom, and upIndex advances to the next slot.
                sucaiCardNowIndex++;
                sucaiGameobjectList[upIndex].transform.localPosition = new Vector3(0, -140f * sucaiCardNowIndex, 0);
                sucaiGameobjectList[upIndex].GetComponent<SucaiCardControl>().SucaiCard(selectCardsList[sucaiCardNowIndex]);
                //向上移动的列表数据
                downIndex = upIndex;
                upIndex ++ ;            
            }
            //到达列表最后一个武将时归零再进行操作
            if (upIndex > 9)
            {
                // Wraps the top-slot pointer so slots 0 to 9 form a ring.
                upIndex = 0;
            }
        }
        //列表往下移动
        else if (isUP == false)
        {
            //武将列表当前焦点武将超过十个材料武将时修改武将坐标及数据
            if (sucaiCardNowIndex > 9 && sucaiCardPanel.transform.localPosition.y < 140 * sucaiCardNowIndex - 566f)
            {
                // Slots hidden by SucaiCardInitAfterDestroy are shown again when reused.
                if(sucaiGameobjectList[downIndex].activeSelf == false)
                {
                    sucaiGameobjectList[downIndex].SetActive(true);
                }
                // The bottom slot jumps ten rows up. At index 10, with the panel below 834, it
                // moves to y = 0 and shows entry 0, and the index drops to 9.
                sucaiGameobjectList[downIndex].transform.localPosition = new Vector3(0, -140f * (sucaiCardNowIndex - 10), 0);
                sucaiGameobjectList[downIndex].GetComponent<SucaiCardControl>().SucaiCard(selectCardsList[sucaiCardNowIndex - 10]);
                //向下移动的列表数据
                upIndex = downIndex;
                sucaiCardNowIndex--;
                downIndex--;
                if(downIndex < 0)
                {
                    downIndex = 9;
                }
            }
        }  
    }
    //初始化某一个GameObject
    public void SucaiCardInitAfterDestroy(List<uint> cardsUIDList,int index)
    {
        //当前Index增长数组
        int selectCount = cardsUIDList.Count;
        // When the last material is removed, every pooled slot is hidden instead of destroyed, and
        // the panel returns to its home position.
        if (selectCount == 0)
        {
            whenNotSelSucai.SetActive(true);
            foreach (GameObject gameObj in sucaiGameobjectList)
            {
                if (gameObj.activeSelf == true)
                {
                    gameObj.SetActive(false);
                }
            }
            sucaiCardPanel.GetComponent<Transform>().localPosition = new Vector3(104f, 54f, -1f);
            sucaiCardPanel.GetComponent<UIPanel>().clipRange = new Vector4(0, -145f, 476f, 430f);
            if (sucaiCardPanel.GetComponent<SpringPanel>() != null)
            {
                sucaiCardPanel.GetComponent<SpringPanel>().target = new Vector3(104f, 54f, -1f);
            }
            return;
        }
        whenNotSelSucai.SetActive(false);
        // Maps a list index to its pool slot. For example, index 13 maps to slot 3, because each
        // slot repeats every ten entries.
        int trueIndex = index % 10;
        //取出材料武将数量小于等于十
        if (selectCount < 10)
        {
            // Refills from the removed position onward, shifting later entries up one slot. The
            // loop runs to selectCount inclusive so that the freed last slot is hidden. For
            // example, with 5 left after removing index 2, slots 2 to 4 get entries 2 to 4 and
            // slot 5 is hidden.
            for (int i = trueIndex; i <= selectCount; i++)
            {
                 if (index < selectCount)
                {
                    sucaiGameobjectList[i].GetComponent<SucaiCardControl>().SucaiCard(cardsUIDList[index]);
                    index++;
                }
                else
                {
                    sucaiGameobjectList[i].SetActive(false);
                }
             }
        }
        else
        {
            //移动列表中的前几个武将
            if (trueIndex <= downIndex)
            {
                // With ten or more materials the slots form a ring whose bottom is downIndex. This
                // branch handles a removed slot at or above the bottom without wrapping.
                for (int i = trueIndex; i <= downIndex; i++)
                {
                    if (index < selectCount)
                    {
                        sucaiGameobjectList[i].GetComponent<SucaiCardControl>().SucaiCard(cardsUIDList[index]);
                        index++;
                    }
                    else
                    {
                        sucaiGameobjectList[i].SetActive(false);
                    }
                 }
            }
            //移动列表中的后几个武将
            else if(trueIndex > downIndex)
            {
                // Here the walk from the removed slot wraps: it covers slots trueIndex to 9 first.
                for (int i = trueIndex; i <= 9; i++)
                {
                    if (index < selectCount)
                    {
                        sucaiGameobjectList[i].GetComponent<SucaiCardControl>().SucaiCard(cardsUIDList[index]);
                        index++;
                    }
                    else
                    {
                        sucaiGameobjectList[i].SetActive(false);
                    }
                }
                // It then continues from slot 0 to the bottom slot downIndex, keeping the entries
                // in display order.
                for (int i = 0; i <= downIndex; i++)
                {
                    if (index < selectCount)
                    {
                        sucaiGameobjectList[i].GetComponent<SucaiCardControl>().SucaiCard(cardsUIDList[index]);
                        index++;
                    }
                    else
                    {
                        sucaiGameobjectList[i].SetActive(false);
                    }
                }
            }
        }      
    }
    #endregion 材料武将面板初始化

    #region 初始化武将信息
    /// <summary>
    /// Handles the full card list from the server. Entries with UID 0 are skipped. cardShowList
    /// receives every remaining entry, while cardDic skips UIDs it already holds. The formation
    /// lists are copied and filtered, and then the group list is built.
    /// </summary>
    public void CardInfoInit(stUserReturnCardInfoCmd cmd)
    {   
        for (int i = 0, count = cmd.cards.Length;i < count ;i ++ )
        {
            if(cmd.cards[i].uID != 0)
            {
                cardShowList.Add(cmd.cards[i]);
                if (!cardDic.ContainsKey(cmd.cards[i].uID))
                {
                    cardDic.Add(cmd.cards[i].uID, cmd.cards[i]);
                }                
            } 
        }
        // Fresh copies replace the formation lists, so IsCardUidInGroup changes these copies and
        // not the command's arrays.
        cardA1 = new List<uint>(cmd.cardA1);
        cardA2 = new List<uint>(cmd.cardA2);
        cardA3 = new List<uint>(cmd.cardA3);
        cardA4 = new List<uint>(cmd.cardA4);

        IsCardUidInGroup();
        // Concatenates the four raw arrays from the command. For example, lengths 5, 5, 5 and 5
        // give offsets 0, 5, 10 and 15 in a 20-element array.
        uint[] tempStar = new uint[cmd.cardA1.Length + cmd.cardA2.Length + cmd.cardA3.Length + cmd.cardA4.Length];
        cmd.cardA1.CopyTo(tempStar, 0);
        cmd.cardA2.CopyTo(tempStar, cmd.cardA1.Length);
        cmd.cardA3.CopyTo(tempStar, cmd.cardA1.Length + cmd.cardA2.Length);
        cmd.cardA4.CopyTo(tempStar, cmd.cardA1.Length + cmd.cardA2.Length + cmd.cardA3.Length);
        // Contains keeps the group list free of duplicates, and 0 is treated as an empty slot.
        for (int i = 0, count = tempStar.Length; i < count; i++) 
        {
            if(!cardGroupList.Contains(tempStar[i]) && tempStar[i] != 0)
            {
                cardGroupList.Add(tempStar[i]);
            }
        }
        // Hides the loading circle once the card data has been stored.
        main.Instance.LoadingCircle(false);
    }

    /// <summary>
    /// 除去卡组中的错误ID
    /// </summary>
    public void IsCardUidInGroup()
    {
        //A1队伍中
        for (int i = 0; i < cardA1.Count; i++)
        {
            // The same check runs for each formation. A UID that cardDic lacks is logged and
            // replaced with 0, the empty-slot value, so later lookups by these UIDs find an entry.
            uint tempID = cardA1[i];
            if (!cardDic.ContainsKey(tempID) && tempID != 0)
            {
                Debug.LogError("cardA1 is no UID in cardDic :" + tempID);
                cardA1[i] = 0;
            }
        }
        //A2队伍中
        for (int i = 0; i < cardA2.Count; i++)
        {
            uint tempID = cardA2[i];
            if (!cardDic.ContainsKey(tempID) && tempID != 0)
            {
                Debug.LogError("cardA2 is no UID in cardDic :" + tempID);
                cardA2[i] = 0;
            }
        }
        //A3队伍中
        for (int i = 0; i < cardA3.Count; i++)
        {
            uint tempID = cardA3[i];
            if (!cardDic.ContainsKey(tempID) && tempID != 0)
            {
                Debug.LogError("cardA3 is no UID in cardDic :" + tempID);
                cardA3[i] = 0;
            }
        }
        //A4队伍中
        for (int i = 0; i < cardA4.Count; i++)
        {
            uint tempID = cardA4[i];
            if (!cardDic.ContainsKey(tempID) && tempID != 0)
            {
                Debug.LogError("cardA4 is no UID in cardDic :" + tempID);
                cardA4[i] = 0;
            }
        }
    }
    #endregion 初始化武将信息

    #region 显示武将升级列表
    
    /// <summary>
    /// 改变操作显示界面
    /// </summary>
    /// <param name="showInterface">所要显示的界面枚举</param>
    public void ChangeShowInterface(ShowInterface showInterface)
    {
        // Resets and hides every drag menu button before RefreshButton shows the set for the
        // chosen interface.
        foreach (GameObject gameObj in DragMenuMain.Instance.MenuButtonObj)
		{
			gameObj.transform.localPosition = Vector3.zero;
			gameObj.SetActive(false);
		}

        // Each case shows one of the four sub-panels and hides the other three, sets the cost
        // caption, and clears that interface's selection through its Refresh method.
        switch (showInterface)
        {
            case ShowInterface.ShowUpgrade:
                DragMenuMain.Instance.RefreshButton(MainMenuLevel.Card);
                showUpgrade.gameObject.SetActive(true);
                showRisingStar.gameObject.SetActive(false);
                showSkillUp.gameObject.SetActive(false);
                showReborn.gameObject.SetActive(false);
                labelWord.text = "升级需消耗";
                RefreshUpgradePanel();
                break;
            case ShowInterface.ShowRisingStar:
                DragMenuMain.Instance.RefreshButton(MainMenuLevel.CardStar);
                showUpgrade.gameObject.SetActive(false);
                showRisingStar.gameObject.SetActive(true);
                showSkillUp.gameObject.SetActive(false);
                showReborn.gameObject.SetActive(false);
                labelWord.text = "升星需消耗";
                RefreshStarPanel();
                break;
            case ShowInterface.ShowSkillUp:
                DragMenuMain.Instance.RefreshButton(MainMenuLevel.CardSkillUp);
                showUpgrade.gameObject.SetActive(false);
                showRisingStar.gameObject.SetActive(false);
                showSkillUp.gameObject.SetActive(true);
                showReborn.gameObject.SetActive(false);
                labelWord.text = "领悟需消耗";
                RefreshUpSkillPanel();
                break;
            case ShowInterface.ShowReborn:
                DragMenuMain.Instance.RefreshButton(MainMenuLevel.CardReborn);
                showUpgrade.gameObject.SetActive(false);
                showRisingStar.gameObject.SetActive(false);
                showSkillUp.gameObject.SetActive(false);
                showReborn.gameObject.SetActive(true);
                labelWord.text = "转生需消耗";
                RefreshRebornPanel();
                break;
            default:
                break;
        }

        // The old button is greyed before the new one is whitened. When the same interface is
        // chosen again it ends white.
        int index1 = (int)currentShowInterface;
        int index2 = (int)showInterface;
        buttonSpriteList[index1].color = Color.gray;
        buttonLabelList[index1].color = Color.gray;
        buttonSpriteList[index2].color = Color.white;
        buttonLabelList[index2].color = Color.white;
        currentShowInterface = showInterface;
        // Resets the selection screen's checkbox and its attribute, star and camp filters, so the
        // next interface starts unfiltered.
        if (cloneCardSelect != null)
        {
            cloneCardSelect.GetComponent<CardSelect>().isCheckBoxActivate = false;
            cloneCardSelect.GetComponent<CardSelect>().currentAttributeItem = SelectItemType.None;
            cloneCardSelect.GetComponent<CardSelect>().currentStarItem = SelectItemType.NoneStar;
            cloneCardSelect.GetComponent<CardSelect>().currentCampItem = SelectItemType.NoneCamp;
            cloneCardSelect.GetComponent<CardSelect>().ShowSortLabel(SelectType.SortStar, SelectItemType.NoneStar);
            cloneCardSelect.GetComponent<CardSelect>().ShowSortLabel(SelectType.SortCamp, SelectItemType.NoneCamp);
        }
    }

    /// <summary>
    /// 刷新武将强化面板
    /// </summary>
    public void RefreshUpgradePanel()
    {
        // Clears the UID before TargetCardInit(0) destroys the target clone and material objects.
        // Clearing the list and rebuilding it then shows the empty placeholder.
        targetCardUID = 0;
        TargetCardInit(0);
        selectCardsList.Clear();
        SucaiCardInit(this.selectCardsList);
    }

    /// <summary>
    /// 刷新武将升星面板
    /// </summary>
    public void RefreshStarPanel()
    {
        // Resets the rising-star panel with 0 and hides its card clone if one exists.
        upstarCardUID = 0;
        showRisingStar.RisingStarCardInit(0);
        showRisingStar.PreviewRisingStarResult(0);
        showRisingStar.RisingStarPanelInit(0);
        if (showRisingStar.cardClone != null)
        {
            showRisingStar.cardClone.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新武将领悟面板
    /// </summary>
    public void RefreshUpSkillPanel()
    {
        // Resets the skill-up panel by passing 0 to both of its init methods.
        upSkillCardUID = 0;
        showSkillUp.UpSkillCardInit(0);
        showSkillUp.UpSkillPanelInit(0);
    }

    /// <summary>
    /// 刷新武将转生面板
    /// </summary>
    public void RefreshRebornPanel()
    {
        // Resets the reborn panel by passing 0 to both of its init methods.
        rebornCardUID = 0;
        showReborn.RebornCardInit(0);
        showReborn.RebornPanelInit(0);
    }
    #endregion 显示武将升级列表

    #region 更新武将牌
    /// <summary>
    /// 改变要显示的武将总List
    /// </summary>
    /// <param name="card"></param>
    public void UpdateCard(byte changeType, Card card)
    {

        // 0 does nothing. 1 appends a new card to the list and the dictionary. 2 replaces an upgraded card and
        // refreshes the open panel. 3 removes a card, such as a consumed material.
        switch (changeType)
        {
            case 0:
                break;
            // Type 1 always appends to cardShowList, even when cardDic already holds the UID and
            // the dictionary add is skipped.
            case 1:
                cardShowList.Add(card);
                if (!cardDic.ContainsKey(card.uID))
                {
                    cardDic.Add(card.uID, card);
                }
                break;
            case 2:
                // Type 2 removes the first list entry with this UID and the dictionary entry, then
                // adds the new card. The updated card therefore moves to the end of cardShowList,
                // and Add cannot hit a duplicate key. A UID of 0 skips this step but still
                // refreshes the open panel.
                if (card.uID != 0)
                {
                    //武将强化后武将经验、等级、总数值会发生变化
                    for (int i = 0; i < cardShowList.Count ; i ++ )
                    {
                        if (cardShowList[i].uID == card.uID)
                        {
                            cardShowList.Remove(cardShowList[i]);
                            break;
                        }     
                   }
                    cardDic.Remove(card.uID);
                    cardShowList.Add(card);
                    cardDic.Add(card.uID, card);
                }
                
                // Only the sub-panel currently shown receives the result. On the upgrade interface
                // the updated card is shown again as the target.
                if (currentShowInterface == ShowInterface.ShowUpgrade)
                {
                    TargetCardInit(card.uID);
                }
                else if (currentShowInterface == ShowInterface.ShowRisingStar)
                {
                    showRisingStar.RisingStarResult(card);
                }
                else if (currentShowInterface == ShowInterface.ShowSkillUp)
                {
                    showSkillUp.UpSkillResult(card);
                }
                else if (currentShowInterface == ShowInterface.ShowReborn)
                {
                    showReborn.RebornResult(card);
                }              
               
               // Refreshes diamonds and gold after the change and resets the cost label to "0".
               UpgradeRankInit(main.Instance.playInfo); 
                break;
            case 3:
                //武将升星、转生、领悟进化时武将总数值会发生变化
                for (int i = 0; i < cardShowList.Count; i++)
                {
                    // Type 3 removes only the first matching list entry, together with its
                    // dictionary entry.
                    if (cardShowList[i].uID == card.uID)
                    {
                        cardShowList.Remove(cardShowList[i]);
                        break;
                    }
                }
                cardDic.Remove(card.uID);
                break;
            default:
                break;
        }
    }
    #endregion 更新武将牌

    #region 武将选择界面显示、初始化
    /// <summary>
    /// 展示武将选择界面
    /// </summary>
    /// <param name="show">展示开关</param>
    public void ShowCardSelect(bool show)
    {
        // Hiding keeps the clone for reuse and does nothing if none exists.
        if (show == false)
        {
            if (cloneCardSelect != null)
            {
                cloneCardSelect.SetActive(false);
            }
        }
        else 
        {
            if (cloneCardSelect == null)
            {
                // The first show creates the selection screen once. It then drops cards with no
                // config entry and loads their textures before showing it.
                cloneCardSelect = Instantiate(cardSelectPrefab) as GameObject;
                cloneCardSelect.transform.parent = anchor;
                cloneCardSelect.transform.localPosition = new Vector3(0, 0, 0);
                cloneCardSelect.transform.localScale = new Vector3(1f, 1f, 1f);
                // Unmatched cards are collected first and removed afterwards, because removing
                // from cardShowList while looping over it would skip entries.
                List<Card> removeCardList = new List<Card>(); 
                for (int i = 0,count = cardShowList.Count; i < count; i++)
                {
                    if (!(ConfigManager.Instance.CardAttributeDic.ContainsKey(cardShowList[i].cardID)))
                    {
                        Debug.LogError("card.xml not exists cardid :" + cardShowList[i].cardID);               
                        removeCardList.Add(cardShowList[i]);
                    }
                }
                foreach (Card card in removeCardList)
                {
                    cardShowList.Remove(card);
                } 
                removeCardList.Clear();
                // ImgResouseLoad finishes the first show after the textures load.
                StartCoroutine(ImgResouseLoad());
            }
            else
            {
                // Later shows reuse the clone and pass the filter state held by
                // CardSelect.Instance, so the previous filters persist.
                SetCardStrengthenShow(false);
                cloneCardSelect.SetActive(true);
                // Mode 2 comes from the material button and turns on the top panel. Modes 0 and 1
                // turn it off.
                if (remarkCardChoose == 2)
                {                
					cloneCardSelect.GetComponent<CardSelect>().SetTopPanel(true);
                }
                else 
                {
                     cloneCardSelect.GetComponent<CardSelect>().SetTopPanel(false);
                }
				
				cloneCardSelect.GetComponent<CardSelect>().CardPanelInit(
				                                                            CardSelect.Instance.isCheckBoxActivate,
				                                                            CardSelect.Instance.currentAttributeItem,
				                                                            CardSelect.Instance.currentStarItem,
				                                                            CardSelect.Instance.currentCampItem);
            }
        }
    }

    //列表武将界面初始化
    IEnumerator ImgResouseLoad()
    {
        // The count is captured once. Each iteration loads one texture and yields, so 100 cards
        // take about 100 frames before the screen appears.
        int counts = cardShowList.Count;
        int i = 0;

        while (i < counts)
        {
            // This lookup relies on ShowCardSelect having already removed cards without config
            // entries.
            string picId = ConfigManager.Instance.CardAttributeDic[cardShowList[i].cardID].pic;
            Texture2D mainTexture = Resources.Load("CardImgSimple/" + picId, typeof(Texture2D)) as Texture2D;
            // Cards that share a pic id share one cache entry.
            if (!cardPicDic.ContainsKey(picId))
            {
                cardPicDic.Add(picId, mainTexture);
            }
            yield return 0;
            i++;
        }
        // Shows the selection screen for the first time with its top panel off and no filters.
        SetCardStrengthenShow(false);
        cloneCardSelect.SetActive(true);
		cloneCardSelect.GetComponent<CardSelect>().SetTopPanel(false);
		cloneCardSelect.GetComponent<CardSelect>().CardPanelInit(false,SelectItemType.None,SelectItemType.NoneStar,SelectItemType.NoneCamp);
	}
    #endregion 武将选择界面显示、初始化

    #region 武将选择界面按钮操作
    /// <summary>
    /// 武将选择界面下方按钮操作
    /// </summary>
    /// <param name="show">ture设置为亮色，false设置为灰色</param>
    public void ShowSucaiSelect(bool show)
    {
        // Expects whenNotSelSucai's first three children to each have a BoxCollider and a
        // SucaiCardOnClick. True brightens them and enables clicks.
        if (show)
        {            
            for (int i = 0; i < 3; i++)
            {
                BoxCollider boxCollider = this.whenNotSelSucai.transform.GetChild(i).gameObject.GetComponent<BoxCollider>();
                this.whenNotSelSucai.transform.GetChild(i).gameObject.GetComponent<SucaiCardOnClick>().TurnNormal();
                boxCollider.enabled = true;
            }
            buttonSucaiSelect.color = Color.white;
            buttonSucaiBox.enabled = true;
            return;
        }
        else if (!show)
        {
            // False greys the same three children and the add-material button and disables their
            // colliders, so clicks are ignored until a target is chosen.
            for (int i = 0; i < 3; i++)
            {
                BoxCollider boxCollider = this.whenNotSelSucai.transform.GetChild(i).gameObject.GetComponent<BoxCollider>();
                this.whenNotSelSucai.transform.GetChild(i).gameObject.GetComponent<SucaiCardOnClick>().TurnGray();
                boxCollider.enabled = false;
            }
            buttonSucaiSelect.color = Color.gray;
            buttonSucaiBox.enabled = false;
            return;
        }
    }

    //显示武将选择界面【强化、升星、领悟、转生】
    public void OnShowCardSelect()
    {
        // Shows the loading circle and hides the drag menu before opening the selection screen.
        main.Instance.LoadingCircle(true);
        DragMenuMain.Instance.ShowDragMenu(false);
        // Only the upgrade interface sets 1. The other interfaces reset it to 0.
        if (currentShowInterface == ShowInterface.ShowUpgrade)
        {
            // Mode 1 marks a target pick on the upgrade interface. Mode 0 covers the other
            // interfaces.
            remarkCardChoose = 1;      
        }
        else
        {
            remarkCardChoose = 0;
        }
        ShowCardSelect(true);
    }

    //武将强化界面下【添加材料武将】按钮显示武将选择界面
    public void OnShowCardSucaiSelect()
    {
        // Mode 2 marks a material pick, which turns on the top panel in ShowCardSelect.
        DragMenuMain.Instance.ShowDragMenu(false);
        remarkCardChoose = 2;
        // The strengthen panel is hidden after the show call. For a first show this takes effect
        // immediately instead of after the textures load.
        ShowCardSelect(true);
        SetCardStrengthenShow(false);
    }
    #endregion 武将选择界面按钮操作
    /// <summary>
    /// CardStrengthenMain实例（私有化）
    /// </summary>
    public static CardStrengthenMain Instance
    {
        get
        {
            // Returns the instance stored by the constructor, and null if none has been
            // constructed.
            return m_Intsance;
        }
    }
}
