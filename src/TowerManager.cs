/*
 * Drives the tower screen. It takes the tower info sent by the server, shows the layer, the
 * player's card, the enemy card and four camp point counters, and offers fight, buy, refresh,
 * reset and exchange actions behind yes/no prompts. InitTowerInfo is the entry point: it stores
 * the info in NowCmd and either opens the draw-card panel or calls PlayAnim. When the player has
 * climbed past the cached main.Instance.ARiderInfo, FireCard animates the change and ends in
 * campEnd, after which FixedUpdate counts the gained camp's label up. The draw-card part takes
 * clicks from the wipe-off buttons, tracks wiped reward ids in WipeoffCards and sends them when a
 * card is drawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class TowerManager : MonoBehaviour
{
    #region 公开变量
    public GameObject Tower;
    public GameObject ExChange;
    public GameObject TopCount;
    //显示四个阵营的魂值
    public UILabel[] HaveGoupCount;

    #region 左边
    public UITexture Img_MyCardImgBg;                              //选中卡牌的卡牌背景
    public UITexture Img_MyCardImg;                                //选中卡牌的卡牌头像
    public UISprite Img_MyCardBorder;                              //选中卡牌的卡牌边框
    public UILabel Label_MyLevel;                                  //选中卡牌的卡牌等级
    #endregion

    #region 右边
    public UITexture Img_EnemyImgBg;                                //敌方卡牌的卡牌背景
    public UITexture Img_EnemyImg;                                  //敌方卡牌的卡牌头像
    public UISprite Img_EnemyBorder;                                //敌方卡牌的卡牌边框
    public UILabel Label_EnemyLevel;                                //敌方卡牌的卡牌等级
    public UISprite Img_EnemyGroup;                                 //敌方卡牌的验票
    #endregion

    #region 层数显示
    public UILabel Label_OnLevel;                                   //当前层数
    public UILabel Label_NeedLevel;                                 //需要爬N层才能获得秘宝
    public UILabel Label_CanFail;                                   //还有次免费挑战的失败次数
    #endregion
    #endregion

    #region 私有变量

    /// <summary>
    /// RefreshCount and ReSetCount are the day's refresh and reset counts from the server info, set
    /// only in InitTowerInfo. They are read here to pick between the free and the paid prompts.
    /// </summary>
    private uint RefreshCount;
    private uint ReSetCount;
    /// <summary>
    /// Latest server tower info, set by InitTowerInfo. The fight, animation and counter methods all
    /// read it, so InitTowerInfo has to run before any of them.
    /// </summary>
    private stUserReturnYqdqInfoCmd NowCmd;

    public GameObject DarwCardPanel;
    public UILabel CostDiamondValue;
    public WipeoffButtonPanelController[] WipeoffButtonPanels;
    public DarwCardCardPanelController[] DarwCards;
    public GameObject ShuffleButton;//洗牌的按钮
    /// <summary>
    /// Reward ids of the cards marked for wipe-off, in the order they were marked. The list holds
    /// at most four and becomes the data of the draw command.
    /// </summary>
    private List<uint> WipeoffCards = new List<uint>();
    /// <summary>
    /// ChangeCamp is a 0-based camp index (0 to 3, the same order as HaveGoupCount) and ChangeTo is
    /// that counter's target. StartChange tells FixedUpdate to step the label.
    /// </summary>
    private int ChangeCamp = 0;
    private uint ChangeTo = 0;
    private bool StartChange = false;
    private float Timing = 0.0f;
    #endregion

    #region MonoBehaviour类内方法

    /// <summary>
    /// While StartChange is set, each fixed step raises the counter label by one and paints it red.
    /// Once the shown value is at or above ChangeTo, the label is set to exactly ChangeTo in white
    /// and the counting stops. Example: label 5 with target 8 shows 6, 7 and 8 over three steps,
    /// and the fourth step finds 8 &gt;= 8 and ends. A label already above the target jumps
    /// straight down to it.
    /// </summary>
    void FixedUpdate()
    {
        if (StartChange)
        {
            Timing += Time.deltaTime;
         
            if (uint.Parse(HaveGoupCount[ChangeCamp].text) >= ChangeTo)
            {
                HaveGoupCount[ChangeCamp].text =  ChangeTo.ToString();
                HaveGoupCount[ChangeCamp].color = Color.white;
                StartChange = false;
            }
            else
            {
                HaveGoupCount[ChangeCamp].color = Color.red;
                HaveGoupCount[ChangeCamp].text = ((uint.Parse(HaveGoupCount[ChangeCamp].text) + 1)).ToString();
            }
        }
    }

    void OnEnable()
    {
        
    }
    #endregion
    #region 自定义方法


    #region 按键消息处理
    /// <summary>
    /// The bag check must pass first. With three or more failures today the free tries are used up,
    /// so the paid path in TowerBuy takes over. Otherwise, if CheckAction(10) passes, a prompt asks
    /// to spend 10 action points and MessageOkButton runs on yes.
    /// </summary>
    public void TowerFight()
    {
        if (!main.Instance.CheckPackage(1, 0))
        {
            return;
        }
        if (NowCmd.yqdqFailCount >= 3)
        {
            
                TowerBuy();
            
            return;
        }
        if (main.Instance.CheckAction(10))
        {
            // The message panel holds a single handler, so it is assigned just before the panel is
            // shown. The yes button then calls whichever handler was set last.
            main.Instance.MessagePanelManager.handle = MessageOkButton;
            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo,"进入需消耗10点行动力");
        }
    }
    public void MessageOkButton()
    {
        // The battle type is set before the load so that it is already in place when the battle
        // level opens.
        main.Instance.GoBattleInfo.type = BattleType.Tower;
        main.Instance.LoadLeveL(Level.Battle);
    }
    public void TowerBuy()
    {
        // At eight failures the day's tries are over. From three to seven failures, each extra
        // fight is offered for 10 diamonds.
        if (NowCmd.yqdqFailCount >= 8)
        {
            main.Instance.MessageBox("今天挑战次数已达上限!");
            return;
        }
        main.Instance.MessagePanelManager.handle = BuyOk;
        main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "免费挑战次数已用完，进行额外挑战需消耗10元宝");
    }
    public void BuyOk()
    {
        // The buy command is sent and the battle loaded only when CheckDiamond(10) passes;
        // otherwise nothing else happens.
        if (main.Instance.CheckDiamond(10))
        {                                                     
            stUserBuyYqdqCmd cmd = new stUserBuyYqdqCmd();
            Debug.LogError("come!");
            NetworkManager.Instance.Send(cmd);
            main.Instance.GoBattleInfo.type = BattleType.Tower;
            main.Instance.LoadLeveL(Level.Battle);
            
        }

    }
    public void TowerRefresh()
    {
      
      
            // Three refreshes a day are free, and the prompt shows how many remain, e.g.
            // RefreshCount 1 gives 3 - 1 = 2. From the fourth refresh on, the prompt names a cost
            // of 10 diamonds. Both prompts end in RefreshOk.
            if (RefreshCount < 3)
            {
                main.Instance.MessagePanelManager.handle = RefreshOk;
                main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "你今天还有" + (3 - RefreshCount) + "次免费刷新机会,确定刷新吗?");
            }
            else
            {
                main.Instance.MessagePanelManager.handle = RefreshOk;
                main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "一次刷新将消耗10元宝,确定刷新吗?");
            }
        
    }
    public void RefreshOk()
    {
        // Uses the same threshold as TowerRefresh, so the branch taken matches the prompt the
        // player confirmed. The paid branch sends only after CheckDiamond(10) passes.
        if (RefreshCount < 3)
        {
            stUserRefreshFightCampCmd cmd = new stUserRefreshFightCampCmd();
            NetworkManager.Instance.Send(cmd);
        }
        else
        {
            if (main.Instance.CheckDiamond(10))
            { 
                stUserRefreshFightCampCmd cmd = new stUserRefreshFightCampCmd();
                NetworkManager.Instance.Send(cmd);
            }
        }
    }
    public void TowerReSet()
    {
        
        // One reset is free, followed by up to three paid ones (ReSetCount 1 to 3). For example,
        // ReSetCount 2 shows 4 - 2 = 2 paid resets left. At 4 or more no prompt appears and
        // ReSetOk is not hooked.
        if (ReSetCount < 1)
        {
            main.Instance.MessagePanelManager.handle = ReSetOk;
            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "你今天还有" + (1 - ReSetCount) + "次免费重置机会,确定重置吗?");
        }
        else if (ReSetCount < 4)
        {
            main.Instance.MessagePanelManager.handle = ReSetOk;
            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "你今天还有" + (4 - ReSetCount) + "次付费重置机会,一次重置将消耗10元宝,确定重置吗?");
        }
        else
        {
            main.Instance.MessageBox("你今天的重置次数已用完");
        }
     }
    public void ReSetOk()
    {
        // Uses the same free threshold as TowerReSet, and the paid branch needs CheckDiamond(10).
        // The upper limit of four is kept only because TowerReSet stops offering the prompt.
        if (ReSetCount < 1)
        {
            stUserResetFightCmd cmd = new stUserResetFightCmd();
            NetworkManager.Instance.Send(cmd);
        }
        else
        {
            if (main.Instance.CheckDiamond(10))
            {
                stUserResetFightCmd cmd = new stUserResetFightCmd();
                NetworkManager.Instance.Send(cmd);
            }
        }
    }
    /// <summary>
    /// TowerExChange and BackToTower undo each other. The exchange view hides the drag menu, the
    /// tower view and the camp counters, and BackToTower shows them again.
    /// </summary>
    public void TowerExChange()
    {
        DragMenuMain.Instance.ShowDragMenu(false);

        ExChange.SetActive(true);
        Tower.SetActive(false); 
        TopCount.SetActive(false);
    }
    public void BackToTower()
    {
        DragMenuMain.Instance.ShowDragMenu(true);
        Tower.SetActive(true);
        TopCount.SetActive(true);
        ExChange.SetActive(false);
    }

    #endregion
    public void InitTowerInfo(stUserReturnYqdqInfoCmd cmd)
    {
        NowCmd = cmd;
        RefreshCount = cmd.refreshYqdq;
        ReSetCount = cmd.resetYqdq;
        // A non-zero first entry in ck opens the draw-card panel. The ck values are then handed to
        // the draw cards, and the tower animation is skipped.
        if (cmd.ck[0] != 0)//如果是抽卡界面，就显示抽卡界面
        {
            DarwCardPanel.SetActive(true);
            TopCount.SetActive(false);
            Tower.SetActive(false);
            InitDarwCardPanel(cmd.ck);
            DragMenuMain.Instance.ShowDragMenu(false);
        }
        else
        {
            PlayAnim();
        }
    }
   

    public void PlayAnim() 
    {
        // With no cached info, or with a cached layer at or above the new one, the new state is
        // shown at once with the enemy reveal. Otherwise the climb is animated starting from the
        // cached state. In both cases the cache ends up holding NowCmd, set in FireCard for the
        // animated path.
        if (main.Instance.ARiderInfo == null || main.Instance.ARiderInfo.layer >= NowCmd.layer)
        {
            InitTowerPanel(NowCmd);
            // fightCamp is 1-based, so it is lowered by one to index the layer's monsterhead and
            // monsterLevel arrays and HaveGoupCount. The Stamp_ sprite name uses it unchanged.
            StartCoroutine(ShowCard(ConfigManager.Instance.ikkitousenDic[NowCmd.layer].monsterhead[NowCmd.fightCamp - 1]));
            main.Instance.ARiderInfo = NowCmd;
        }
        else 
        {
            // The panel first shows the old layer, the old counters and the old enemy, so that
            // FireCard can animate away from them.
            InitTowerPanel(main.Instance.ARiderInfo);
            uint cardid = ConfigManager.Instance.ikkitousenDic[main.Instance.ARiderInfo.layer].monsterhead[main.Instance.ARiderInfo.fightCamp - 1];
            CardAttribute EnemyCard = ConfigManager.Instance.CardAttributeDic[cardid];
            Img_EnemyImgBg.mainTexture = Resources.Load("CardImgSimple/bg_level" + EnemyCard.quality,
                      typeof(Texture2D)) as Texture2D;
            Img_EnemyImg.mainTexture = Resources.Load("CardImgSimple/" + EnemyCard.pic,
                      typeof(Texture2D)) as Texture2D;
            Img_EnemyGroup.spriteName = "Stamp_" + main.Instance.ARiderInfo.fightCamp;
            Label_EnemyLevel.text = ConfigManager.Instance.ikkitousenDic[main.Instance.ARiderInfo.layer].monsterLevel[main.Instance.ARiderInfo.fightCamp - 1].ToString();
            StartCoroutine(FireCard(cardid));
        }    
    }
    public void InitTowerPanel(stUserReturnYqdqInfoCmd cmd)
    {
        Label_OnLevel.text = cmd.layer.ToString(); 
        ikkitousenData data = ConfigManager.Instance.ikkitousenDic[cmd.layer];

        // typeid is shown as the number of layers left to climb before the merchant appears; 0
        // means the merchant is about to appear.
        if (data.typeid == 0)
        {
            Label_NeedLevel.text = "[0000FF]秘宝商人[-]即将出现!";
        }
        else
        {
            Label_NeedLevel.text = "再上升[FFCC00]" + data.typeid + "[-]层即可遇到[0000FF]秘宝商人[-]";
        }



        // The player's card is looked up with playInfo.head as the card id. Its quality picks both
        // the border sprite and the background texture.
        CardAttribute MyCard = ConfigManager.Instance.CardAttributeDic[main.Instance.playInfo.head];
   
        Img_MyCardBorder.spriteName = "cardborder_" + MyCard.quality;  
        Img_MyCardImgBg.mainTexture = Resources.Load("CardImgSimple/bg_level" + MyCard.quality,
                  typeof(Texture2D)) as Texture2D;
        Img_MyCardImg.mainTexture = Resources.Load("CardImgSimple/" + MyCard.pic,
                  typeof(Texture2D)) as Texture2D;
        Label_MyLevel.text = main.Instance.playInfo.level.ToString();

        // The counter order is fixed as 0 wei, 1 shu, 2 wu and 3 qun. ChangeHunValue, BuyItem's
        // group - 1 and every fightCamp - 1 index rely on this order.
        HaveGoupCount[0].text = (cmd.weiValue).ToString();
        HaveGoupCount[1].text = (cmd.shuValue).ToString();
        HaveGoupCount[2].text = (cmd.wuValue).ToString();
        HaveGoupCount[3].text = (cmd.qunValue).ToString();

                // This branch keeps the shown free-failure count from going below zero: 1 failure
                // shows 2, and 3 or more show 0.
                if (cmd.yqdqFailCount < 3)
        {
            Label_CanFail.text = "免费失败次数:" + (3 - cmd.yqdqFailCount);
        }
        else
        {
            Label_CanFail.text = "免费失败次数:0" ;
        }
    }
    #region PlayAnim需要用到的协程和方法，太紧密不好分割
    /// <summary>
    /// After 0.25 s, a CardShow effect is placed over the enemy slot, the enemy art for cardid is
    /// loaded and the colour tweens restart. The stamp and level come from NowCmd. The border
    /// appears 0.4 s later, and the loading circle is hidden at that point.
    /// </summary>
    IEnumerator ShowCard(uint cardid)
    {
        yield return new WaitForSeconds(0.25f);
        GameObject ShowAnim = Instantiate(Resources.Load("ScenePrefab/Scene6_Map/CardShow", typeof(GameObject))) as GameObject;
        ShowAnim.transform.parent = Img_EnemyImg.transform.parent;
        ShowAnim.transform.localPosition = new Vector3(0,0,0);
        ShowAnim.transform.localScale = new Vector3(201, 289, 1);
        ShowAnim.transform.GetComponent<UISprite>().enabled = true;
        ShowAnim.transform.GetComponent<FrameAnimation>().enabled = true;
        CardAttribute EnemyCard = ConfigManager.Instance.CardAttributeDic[cardid];
        Img_EnemyImgBg.mainTexture = Resources.Load("CardImgSimple/bg_level" + EnemyCard.quality,
                  typeof(Texture2D)) as Texture2D;
        Img_EnemyImg.mainTexture = Resources.Load("CardImgSimple/" + EnemyCard.pic,
                  typeof(Texture2D)) as Texture2D;
        Img_EnemyGroup.spriteName = "Stamp_" + NowCmd.fightCamp;
        Label_EnemyLevel.text = ConfigManager.Instance.ikkitousenDic[NowCmd.layer].monsterLevel[NowCmd.fightCamp - 1].ToString();
        // Calling Reset before Play restarts each tween from its beginning every time a card is
        // revealed.
        Img_EnemyImg.GetComponent<TweenColor>().Reset();
        Img_EnemyImg.GetComponent<TweenColor>().Play();
        Img_EnemyImgBg.GetComponent<TweenColor>().Reset();
        Img_EnemyImgBg.GetComponent<TweenColor>().Play();
       
        Img_EnemyImg.enabled = true;
        Img_EnemyImgBg.enabled = true;
        yield return new WaitForSeconds(0.4f);
        Img_EnemyBorder.spriteName = "cardborder_" + EnemyCard.quality;  
        main.Instance.LoadingCircle(false);
    } 

    /// <summary>
    /// Burns the old enemy card and flies a light ball from it to the counter of the old enemy's
    /// camp. It then reveals the new enemy through ShowCard and spawns a camp effect, and campEnd
    /// is called when that effect finishes.
    /// </summary>
    IEnumerator FireCard(uint cardid)
    {
        yield return new WaitForSeconds(0.25f);
        GameObject FireAnim = Instantiate(Resources.Load("ScenePrefab/Scene6_Map/FireCard", typeof(GameObject))) as GameObject;
        FireAnim.transform.parent = Img_EnemyImg.transform.parent;
        FireAnim.transform.localPosition = new Vector3(0, 0, -1);
        FireAnim.transform.localScale = new Vector3(1, 1, 1);
        yield return new WaitForSeconds(0.5f);
        #region 飞光球
        GameObject Lightball = Instantiate(Resources.Load("ScenePrefab/Scene6_Map/Lightball", typeof(GameObject))) as GameObject;
        Lightball.transform.parent = Img_EnemyImg.transform.parent.parent;
        Lightball.transform.localPosition = new Vector3(147, 17, 0);
        Lightball.transform.localScale = new Vector3(100, 100, 1);
        // The camp is read here, before ARiderInfo is replaced below. The ball's name carries the
        // 0-based index to the later int.Parse into ChangeCamp, e.g. fightCamp 3 gives the name
        // "2", which is the wu counter.
        byte FlyCamp = main.Instance.ARiderInfo.fightCamp;
        Lightball.name = (FlyCamp - 1).ToString();
        TweenPosition.Begin(Lightball, 0.5f, HaveGoupCount[FlyCamp-1].transform.localPosition);
        Img_EnemyImg.enabled = false;
        Img_EnemyImgBg.enabled = false;
        // From this point the cache holds the new state, so a later PlayAnim for the same layer
        // takes the direct path.
        main.Instance.ARiderInfo = NowCmd;
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(ShowCard(ConfigManager.Instance.ikkitousenDic[NowCmd.layer].monsterhead[NowCmd.fightCamp - 1]));
        #endregion

        yield return new WaitForSeconds(0.3f);
        GameObject camp = Instantiate(Resources.Load("ScenePrefab/Scene6_Map/camp", typeof(GameObject))) as GameObject;
        camp.transform.parent = TopCount.transform;
        camp.transform.localPosition = Lightball.transform.localPosition + new Vector3(0f, 0f, -2f);
        ChangeCamp = int.Parse(Lightball.name);
        camp.transform.localScale = new Vector3(80, 80, 1);
        // FrameAnimation is given this object and the method name campEnd to call when it
        // finishes. Renaming campEnd would therefore stop the layer text and counter update.
        camp.transform.GetComponent<FrameAnimation>().EventObject = gameObject;
        camp.transform.GetComponent<FrameAnimation>().EventFunction = "campEnd";

        // The ball can be destroyed here because ChangeCamp has already been taken from its name.
        DestroyObject(Lightball);

    }

    /// <summary>
    /// Runs when the camp effect ends. It shows the new layer and the merchant distance from
    /// NowCmd, then starts the counter roll.
    /// </summary>
    public void campEnd()
    {
        Label_OnLevel.text = NowCmd.layer.ToString();
        ikkitousenData data = ConfigManager.Instance.ikkitousenDic[NowCmd.layer];
        if (data.typeid == 0)
        {
            Label_NeedLevel.text = "[0000FF]秘宝商人[-]即将出现!";
        }
        else
        {
            Label_NeedLevel.text = "再上升[FFCC00]" + data.typeid + "[-]层即可遇到[0000FF]秘宝商人[-]";
        }
        ChangeHunValue();
        main.Instance.LoadingCircle(false);
    }
    /// <summary>
    /// Takes the target for counter ChangeCamp from NowCmd and switches FixedUpdate's counting on.
    /// An index outside 0 to 3 leaves ChangeTo at its previous value.
    /// </summary>
    public void ChangeHunValue()
    {
      
        switch (ChangeCamp)
        {
            
            case 0:
                ChangeTo = NowCmd.weiValue;
                break;
            case 1:
                ChangeTo = NowCmd.shuValue;
                break;
            case 2:
                ChangeTo = NowCmd.wuValue;
                break;
            case 3:
                ChangeTo = NowCmd.qunValue;
                break;
        }
        Timing = 0.0f;
        StartChange = true;

     }

    #endregion
    #endregion
    #region 抽卡需要用到的方法，太紧密不好拆分
    /// <summary>
    /// ck needs at least as many entries as there are DarwCards. Every wipe-off button starts in
    /// Wipeoff mode, priced with the first cost entry, and the total reads 0000.
    /// </summary>
    public void InitDarwCardPanel(uint[] ck)
    {
        CostDiamondValue.text = "0000";
        for (int i = 0; i < DarwCards.Length; i++)
        {                                   
            DarwCards[i].Init(ck[i]);
        }
        for (int i = 0; i < WipeoffButtonPanels.Length; i++)
        {
            WipeoffButtonPanels[i].Init();
        }
        ShuffleButton.SetActive(true); 
        main.Instance.LoadingCircle(false);
    }

    public void WipeButtonOnClick(wipeoffbuttontype type, byte index)
    {
        main.Instance.LoadingCircle(true);
        switch (type)
        {
            case wipeoffbuttontype.Wipeoff:
                // No more than four cards can be wiped; past that limit the message returns
                // without changing any state.
                if (WipeoffCards.Count >= 4)
                {
                    main.Instance.MessageBox("最多消除4张卡牌");
                    main.Instance.LoadingCircle(false);
                    return;
                }
                // Entry n of yqdqdarwcardcostDic belongs to the n-th wipe-off. Its CostCount is
                // checked against the player's diamonds and shown as the total, and its Cost is
                // printed on the remaining buttons. With one card already wiped, this click uses
                // entry 2.
                uint cost = ConfigManager.Instance.yqdqdarwcardcostDic[(uint)(WipeoffCards.Count + 1)].CostCount;
                if (!main.Instance.CheckDiamond(cost))
                {
                    main.Instance.LoadingCircle(false);
                    return; 
                }
                WipeoffCards.Add(DarwCards[index].Rewardid);
                DarwCards[index].isWipeoff = true;
                for (int i = 0; i < WipeoffButtonPanels.Length; i++)
                {
                    // Wiped cards show 0, and once four cards are wiped every button shows 0,
                    // which also avoids looking up a fifth cost entry. The two arrays are indexed
                    // together, so DarwCards must be at least as long as WipeoffButtonPanels.
                    if (DarwCards[i].isWipeoff || WipeoffCards.Count == 4)
                    {                   
                        WipeoffButtonPanels[i].SetCost(0);
                    }
                    else
                    {
                        WipeoffButtonPanels[i].SetCost(ConfigManager.Instance.yqdqdarwcardcostDic[(uint)(WipeoffCards.Count + 1)].Cost);
                    }
                }
                CostDiamondValue.text =cost.ToString();
                DarwCards[index].SetWipeoffCard(true);
                WipeoffButtonPanels[index].button.SetButtonType(wipeoffbuttontype.Cancel);
                break;
            case wipeoffbuttontype.Cancel:
                // List.Remove drops the first entry equal to this card's reward id.
                WipeoffCards.Remove(DarwCards[index].Rewardid);
                DarwCards[index].isWipeoff = false;
                for (int i = 0; i < WipeoffButtonPanels.Length; i++)
                {
                    if (DarwCards[i].isWipeoff)
                    {
                        WipeoffButtonPanels[i].SetCost(0);
                    }
                    else
                    {
                        // After a removal the count is between 0 and 3, so Count + 1 stays within
                        // entries 1 to 4.
                        WipeoffButtonPanels[i].SetCost(ConfigManager.Instance.yqdqdarwcardcostDic[(uint)(WipeoffCards.Count + 1)].Cost);
                    }
                }
                if (WipeoffCards.Count == 0)
                {
                    CostDiamondValue.text ="0000";
                }
                else
                {
                    // The total goes back to the entry for the number of cards still wiped, e.g.
                    // with two left it shows entry 2's CostCount.
                    CostDiamondValue.text = ConfigManager.Instance.yqdqdarwcardcostDic[(uint)WipeoffCards.Count].CostCount.ToString();
                }
                DarwCards[index].SetWipeoffCard(false);
                WipeoffButtonPanels[index].button.SetButtonType(wipeoffbuttontype.Wipeoff);
                break;
            case wipeoffbuttontype.Darw:
                // A wiped card cannot be drawn. Otherwise the draw command carries every wiped
                // reward id, with dwSize giving how many there are.
                if (DarwCards[index].isWipeoff)
                {
                    main.Instance.LoadingCircle(false);
                    return;
                }
                stUserYqdqCkCmd cmd = new stUserYqdqCkCmd();
                cmd.dwSize = (uint)WipeoffCards.Count;
                cmd.data = new uint[cmd.dwSize];
                for (int i = 0; i < WipeoffCards.Count; i++)
                {
                    cmd.data[i] = WipeoffCards[i];
                }
                NetworkManager.Instance.Send(cmd);
                main.Instance.LoadingCircle(true);   
                break;
            case wipeoffbuttontype.Unenable:
                break;
        }
        main.Instance.LoadingCircle(false);
    }
    /// <summary>
    /// Cards still in play run their colour and move animations, while wiped cards get disabled
    /// buttons. The loading circle turned on here is turned off by CardMoveEnd.
    /// </summary>
    public void Shuffle()
    {
        main.Instance.LoadingCircle(true);
        for (int i = 0; i < DarwCards.Length; i++)
        {
            if(!DarwCards[i].isWipeoff)
            {
                DarwCards[i].ColorAnim();
                DarwCards[i].MoveAnim(true);
            }
            else
            {
                WipeoffButtonPanels[i].button.SetButtonType(wipeoffbuttontype.Unenable);
            }
        }
    }

    #region 动画播放完毕的接口
    /// <summary>
    /// Called when a card's move ends. That card's button becomes a draw button, and so does button
    /// 2, whatever index arrives.
    /// </summary>
    public void CardMoveEnd(byte index)
    {       
        if (WipeoffButtonPanels[2].button.GetbuttonType() != wipeoffbuttontype.Darw)
        {
            WipeoffButtonPanels[2].button.SetButtonType(wipeoffbuttontype.Darw);
        }
        WipeoffButtonPanels[index].button.SetButtonType(wipeoffbuttontype.Darw);
        main.Instance.LoadingCircle(false);
    }
    #endregion
    /// <summary>
    /// Plays the new-card animation only if the card id exists in the card table. After that, the
    /// draw panel always closes and the tower view and menu are restored.
    /// </summary>
    public void DarwcardCmd(uint cardid)
    {
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardid))
        {
            CardAttribute[] NewCard = new CardAttribute[1];
            NewCard[0] = ConfigManager.Instance.CardAttributeDic[cardid];
            main.Instance.PlayGetNewCardAnimation(NewCard, 3);
        }
        DarwCardPanel.SetActive(false);
        TopCount.SetActive(true);
        Tower.SetActive(true);
        DragMenuMain.Instance.RefreshMenu();
        main.Instance.LoadingCircle(false);

    }
    /// <summary>
    /// While ShuffleButton is active, clicking a card opens the card view for the reward's ItemID.
    /// Otherwise the click works like the Darw button at that index.
    /// </summary>
    public void ClickCard(uint rewardid,byte index)
    {
        if (ShuffleButton.activeSelf)
        {
            main.Instance.CheckCardView(ConfigManager.Instance.CardAttributeDic[ConfigManager.Instance.RewardDataDic[rewardid].ItemID]);
        }
        else
        {
            WipeButtonOnClick(wipeoffbuttontype.Darw, index);
        }
    }
    #endregion
}
