/*
 * Root controller of the main interface scene: it exposes itself through the static Instance,
 * holds the scene's panel controllers, and routes server replies and button requests to them.
 * InitScene, run from Start, marks the level, sends a batch of info requests and hooks the wall
 * texture's TweenScale so that TweenMunu runs when that intro animation ends. TweenMunu then
 * notifies the registered menu objects, hides the loading circle and, unless the helper is
 * running, requests reward boxes and checks level tips. Most Show methods either activate a panel
 * and hide the drag menu, or leave hiding to the panel's own ClosePanel.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class InterfaceMain : MonoBehaviour
{
    private static InterfaceMain Instance_;
    public bool isSamePlayer = false;
    public AchievementControler AchievementControler;
    public HeadControler HeadControler;
    public ActControler ActControler;
    public ChatControler ChatControler;
    public MenuControler MenuControler;
    public ShopControler ShopControler;
    public presentController presentController;
    public FriendController FriendController;
    public GameObject presentButton;
    /// <summary>
    /// Last reward box reply with a nonzero dwSize; PresentCmdRetrun compares each new reply
    /// against it to count how many rewards were claimed.
    /// </summary>
    public stUserReturnRewardBoxCmd boxdata;
    public HandBookControler HandBookControler;
    public GameObject HandBookMenu;
    public PlayerInformation playerInformation;
    /// <summary>
    /// Created lazily from a Resources prefab by LoginRewardRetrun and set back to null by
    /// RecycleLoginReward, so GetLoginRewardRetrun depends on a login reply having arrived since
    /// the last recycle.
    /// </summary>
    LoginRewardManager LoginReward;
    public Transform Layer3Anchor;
    public ChatCountButton chatButton;
    public ComplainController complainController;
    public SystemSettingController systemSet;
    public UISprite Img_isdouble;
    public PlayerInfoTipManager PlayerTipManager;
    public SysWordMsgManager SysMsgManager;
    public UIPanel DargBgPanel;
    public GameRewardController GameRewardManager;
    public MonCardController MonCardManger;
    public HotActManager HotactManager;
    public ItemsController ItemsController;

    /// <summary>
    /// Objects waiting for the end of the intro tween; TweenMunu empties the list after notifying
    /// them, so each registration is served once.
    /// </summary>
    List<GameObject> TweenMunuList = new List<GameObject>();

    public InterfaceMain()
    {
        // Assigns the static instance as soon as the component is constructed, before Start or any
        // InitScene work.
        Instance_ = this;
    }

	void Start ()
    {		
        InitScene();
	}

    /// <summary>
    ///  界面初始化
    /// </summary>
    public void InitScene()
    {
        LeveLManager.Instance.CurrentLevel = Level.Interface;

        //摘了助手任务
        if (main.Instance.HelperManager.WaitTotyroID8 && main.Instance.CheckPackage(5, 0))
        {
            stUserRequestReturnAddTyroCmd nc = new stUserRequestReturnAddTyroCmd();
            NetworkManager.Instance.Send(nc);
            main.Instance.HelperManager.WaitTotyroID8 = false;
        }

        // Drum info is requested only when no buff is cached, while the requests after it are sent
        // on every InitScene.
        if (main.Instance.wardrumBuff == null)
        {
            stUserRequestDrumInfoCmd NewsC = new stUserRequestDrumInfoCmd();
            NetworkManager.Instance.Send(NewsC);
        }
        stUserRequestPayDoubleInfoCmd pC = new stUserRequestPayDoubleInfoCmd();
        NetworkManager.Instance.Send(pC);

        stUserRequestMonCardInfoCmd mC = new stUserRequestMonCardInfoCmd();
        NetworkManager.Instance.Send(mC);

        stUserRequestWorldChatCountCmd chatcountcmd = new stUserRequestWorldChatCountCmd();
        NetworkManager.Instance.Send(chatcountcmd);

        stUserRequestEncourageInfoCmd eC = new stUserRequestEncourageInfoCmd();
        NetworkManager.Instance.Send(eC);

        TweenScale wallTween = main.Instance.LevelAnimTexture.GetComponent<TweenScale>();
        // callWhenFinished names a method sent as a message to eventReceiver, so TweenMunu is
        // reached from here only when the wall texture has a TweenScale.
        if (wallTween != null)
        {
            wallTween.eventReceiver = this.gameObject;
            wallTween.callWhenFinished = "TweenMunu";
        }
        RefreshPlayerInfo();
    }

    /// <summary>
    ///  界面刷新玩家信息
    /// </summary>
    public void RefreshPlayerInfo()
    {
        main.Instance.SetHeadIcon(HeadControler.head,main.Instance.playInfo.head);

        HeadControler.name = main.Instance.playInfo.name;
        HeadControler.diamond.text = main.Instance.playInfo.diamond.ToString();
        HeadControler.gold.text = main.Instance.playInfo.gold.ToString();

        HeadControler.level = main.Instance.playInfo.level.ToString();
        UInt64 curLevelValue = main.Instance.playInfo.exp;
        // The HeroDic indexer requires an entry for the current level. The bar fraction is exp
        // over that entry's experience, e.g. exp 150 against 600 fills a quarter of the bar.
        UInt64 nextLevelValue = ConfigManager.Instance.HeroDic[main.Instance.playInfo.level].experience;
        HeadControler.ExpBar.sliderValue = (float)curLevelValue / (float)nextLevelValue;


        // Shown as the current action over a fixed 250, e.g. "120/250".
        ActControler.actValue = main.Instance.playInfo.action + "/250";

        // Only panels currently on screen are refreshed; hidden ones keep their old values.
        if (playerInformation.IsShow())
        {
            playerInformation.RefreshInformation();
        }

        if (ShopControler.gameObject.activeSelf)
        {
            ShopControler.RefreshInfo();
        }
    }

    public void RegistTweenMunu(GameObject g)
    {
        // Registration has to happen before the intro tween ends, because TweenMunu clears the
        // list after its one pass.
        TweenMunuList.Add(g);
    }

    public void TweenMunu()
    {
        foreach (GameObject go in TweenMunuList)
        {
            // DontRequireReceiver lets objects without a TweenMunu method be skipped without an
            // error.
            go.SendMessage("TweenMunu", go, SendMessageOptions.DontRequireReceiver);
        }
        TweenMunuList.Clear();
        main.Instance.LoadingCircle(false);

        // While the helper runs, neither the reward box request nor the level tip check happens.
        if (main.Instance.HelperManager.StartHelper)
        {
            return;
        }
        stUserRequestRewardBoxCmd cmd = new stUserRequestRewardBoxCmd();
        NetworkManager.Instance.Send(cmd);

        CheckTips();
    }

    // 销毁场景类对象
    void OnDestroy()
    {
        Release();
    }

    public static InterfaceMain Instance
    {
        get
        {
            return Instance_;
        }
    }

    /// <summary>
    /// 显示隐藏menu
    /// </summary>
    public void ShowMenu(bool show)
    {
        if (show)
        {
            MenuControler.gameObject.SetActive(true);
            DragMenuMain.Instance.ShowDragMenu(false);
        }
        else
        {
            // Hiding goes through the controller's ClosePanel instead of deactivating the object
            // here.
            MenuControler.ClosePanel();
        }
    }

    public void ShowShop(bool show)
    {
        if (show)
        {
            ShopControler.gameObject.SetActive(true);
            DragMenuMain.Instance.ShowDragMenu(false);
        }
        else
        {
            ShopControler.ClosePanel();
        }
    }

    public void PresentCmdRetrun(stUserReturnRewardBoxCmd cmd)
    {
        if (boxdata != null)
        {
            // Messages appear only when the present panel is open and the stored reply held
            // rewards. The claimed count is the old dwSize minus the new one. With old 5 and new 2
            // it reports 3 rewards. With new 0 it reports all 5 and closes the panel. An unchanged
            // size is reported as a failed claim that asks the player to check for a full bag.
            if (presentController.gameObject.activeSelf && boxdata.dwSize > 0)
            {
                if (cmd.dwSize == boxdata.dwSize)
                {
                    main.Instance.MessageBox("领取失败,请检查背包是否已满!");
                }
                else if (cmd.dwSize == 0)
                {
                    main.Instance.MessageBox("成功领取全部" + (boxdata.dwSize - cmd.dwSize) + "份奖励");
                    
                    presentController.ClosePanel();
                }
                else
                {
                    main.Instance.MessageBox("成功领取" + (boxdata.dwSize - cmd.dwSize) + "份奖励");
                }
            }
        }
        // Only nonzero replies are stored; a zero reply hides the button and leaves boxdata as it
        // was.
        if (cmd.dwSize > 0)
        {
            if (boxdata == null)
            {
                // The button is moved to this fixed position only the first time boxdata is
                // filled.
                presentButton.transform.localPosition = new Vector3(234, 473, 0);
            }
            presentButton.SetActive(true);
            boxdata = cmd;
            presentController.RefreshList();
        }
        else
        {
            presentButton.SetActive(false);
        }
    }

    public void ShowPresent(bool show)
    {
        // Nothing happens when the panel is already in the requested state.
        if (presentController.gameObject.activeSelf != show)
        {
            if (show == true)
            {
                presentController.gameObject.SetActive(show);
                DragMenuMain.Instance.ShowDragMenu(!show);
            }
            else
            {
                presentController.ClosePanel();
            }
        }
    }

    public void ShowFriend(bool show)
    {
        if (FriendController.gameObject.activeSelf != show)
        {
            if (show)
            {
                FriendController.gameObject.SetActive(show);
                DragMenuMain.Instance.ShowDragMenu(!show);

                // The friend main list is shown first, then the friend list request is sent.
                FriendController.showFriendMainList();

                stUserRequestFriendListCmd nc = new stUserRequestFriendListCmd();
                NetworkManager.Instance.Send(nc);
            }
            else
            {
                FriendController.ClosePanel();
            }
        }
    }

    /// <summary>
    /// 物品栏
    /// </summary>
    public void ShowItemPanel(bool show)
    {
        if (ItemsController.gameObject.activeSelf != show)
        {
            if (show)
            {
                ItemsController.gameObject.SetActive(show);
                DragMenuMain.Instance.ShowDragMenu(!show);

                // Opening resets the selection and loads the list with -1, while ConsumItemBtn
                // loads it with 1.
                ItemsController.selectN = -1;
                ItemsController.selectedNumLabel.text = "0";
                ItemsController.setItemList(-1);
            }
            else
            {
                ItemsController.ClosePanel();
                // Closing also hides both tip panels, which otherwise could stay visible over the
                // closed bag.
                ItemsController.TreasureTipPanel.gameObject.SetActive(false);
                ItemsController.lackTipPanel.gameObject.SetActive(false);
            }
        }
    }

    public void LoginRewardRetrun(stUserReturnLoginInfoCmd cmd)
    {
        // While the helper runs, the reply is ignored and no panel is created.
        if (main.Instance.HelperManager.StartHelper)
        {
            return;
        }
        if (LoginReward == null)
        {
            GameObject loginReward = Instantiate(Resources.Load("ScenePrefab/Scene4_Interface/LoginReward", typeof(GameObject))) as GameObject;
            loginReward.transform.parent = Layer3Anchor;
            loginReward.transform.localScale = Vector3.one;
            loginReward.transform.localPosition = Vector3.one;
            LoginReward = loginReward.GetComponent<LoginRewardManager>();
        }
        LoginReward.RefreshPanel(cmd);
        LoginReward.gameObject.SetActive(true);
        // Play(true) runs the scale tween forward as the panel appears.
        LoginReward.GetComponent<TweenScale>().Play(true);
        DragMenuMain.Instance.ShowDragMenu(false);
    }

    public void GetLoginRewardRetrun(uint Rewardid)
    {
        // LoginReward is null before the first login reply and after RecycleLoginReward, so this
        // call relies on the panel being live.
        LoginReward.RewardRetrun(Rewardid);
    }

    public void RecycleLoginReward()
    {
        LoginReward.gameObject.SetActive(false);
        LoginReward = null;
        // The level tip check deferred by the login reward panel runs once that panel is gone.
        CheckTips();
    }

    public void ShowHandBookMenu(bool show)
    {
        HandBookMenu.SetActive(show);
    }

    public void ShowHandBookPanel(bool show, HandBookControler.HandBookStyle style)
    {
        HandBookControler.ShowHandBookPanel(show, style);
    }

    public void SetHandBookData(uint[] card,uint[] magic)
    {
        HandBookControler.SetHandBook(card,magic);
    }

    public void ChangeHandBookGroup(HandBookGroup.HandBookGroupType type)
    {
        HandBookControler.ChangeHandBookGroup(type);
    }

    /// <summary>
    /// 商店购买返回
    /// </summary>
    /// <param name="shop">返回的商品列表</param>
    /// <param name="type">商品类型 卡牌包0 卡牌1 物品2</param>
    public void ShopBuyReturn(uint[] shop,byte type)
    {
        main.Instance.LoadingCircle(false);
        // For type 1 each nonzero id found in RewardDataDic with Type 1 and a CardAttributeDic
        // entry becomes a new card. The first id of any other Type stops the loop with a message
        // quoting PackCount, and no animation plays. Type 0 only hides the loading circle.
        if (type == 1)
        {
            List<CardAttribute> newcards = new List<CardAttribute>();
            for (int i = 0; i < shop.Length; i++)
            {
                if (shop[i] == 0)
                {
                    continue;
                }
                if (!ConfigManager.Instance.RewardDataDic.ContainsKey(shop[i]))
                {
                    continue;
                }
                if (ConfigManager.Instance.RewardDataDic[shop[i]].Type == 1)
                {
                    if (ConfigManager.Instance.CardAttributeDic.ContainsKey(ConfigManager.Instance.RewardDataDic[shop[i]].ItemID))
                    {
                        newcards.Add(ConfigManager.Instance.CardAttributeDic[ConfigManager.Instance.RewardDataDic[shop[i]].ItemID]);
                    }
                }
                else
                {
                    main.Instance.MessageBox("购买成功,当前携带卡牌数量上限为" + main.Instance.PackCount);
                    return;
                }
            }
            // If no id produced a card, a failure message replaces the new card animation.
            if (newcards.Count > 0)
            {
                main.Instance.PlayGetNewCardAnimation(newcards.ToArray(), CommonEnum.GetNewCardFrom.Shop);
            }
            else
            {
                main.Instance.MessageBox("购买失败");
            }
        }
        else if (type == 2)
        {
            main.Instance.MessageBox("购买成功,请到背包中查看");
        }
    }

    public void ShowAchievementPanel(bool show)
    {
        AchievementControler.Show(show);
    }

    public void RefreshInitAchievement(TaskInfo[] data)
    {
        AchievementControler.InitAchievement(data, AchievementControler.currentTaskType);
    }

    public void ShowPlayerInformation(bool show)
    {
        playerInformation.ShowPlayerInformation(show);
    }

    void Release()
    {
        // Clears references to the scene's panels when the object is destroyed; ItemsController,
        // FriendController and the other fields not listed keep their values.
        AchievementControler = null;
        HeadControler = null;
        ActControler = null;
        ChatControler = null;
        MenuControler = null;
        ShopControler = null;
        presentController = null;
        presentButton = null;
        boxdata = null;

        HandBookControler = null;
        HandBookMenu = null;
        playerInformation = null;
    }

    public void RefreshChat()
    {
        // An open chat panel refreshes its text; otherwise only the chat button's new message
        // count updates.
        if (ChatControler.gameObject.activeSelf)
        {
            ChatControler.RefreshChatText();
        }
        else
        {
            chatButton.SetNewChatNum();
        }
    }

    public void ShowChat(bool show)
    {
        ChatControler.gameObject.SetActive(show);
        DragMenuMain.Instance.ShowDragMenu(!show);
    }

    public void ShowComplainPanel(bool show)
    {
        complainController.Show(show);
    }

    public void ShowSystemSet(bool show)
    {
        systemSet.Show(show);
    }

    public void Setdouble(byte isdouble)
    {
        // A value of 1 selects the "chongzhi" sprite and anything else "DoubleReward";
        // MakePixelPerfect then resizes the sprite to its native size.
        if (isdouble == 1)
        {
            Img_isdouble.spriteName = "chongzhi";
        }
        else
        {
            Img_isdouble.spriteName = "DoubleReward";
        }
        Img_isdouble.MakePixelPerfect();
    }

    public void CheckTips()
    {
        // A tip is shown only when the computed tip level differs from the stored one and the
        // helper is not running. The new level is stored before showing, so each change shows one
        // tip.
        if (GetPlyaerTipLevel() != main.Instance.HadShowPlayerTip)
        {
            if (!main.Instance.HelperManager.StartHelper)
            {
                main.Instance.HadShowPlayerTip = GetPlyaerTipLevel();
                ShowPlayerInfoTip(main.Instance.HadShowPlayerTip);
            }
        }
    }

    public byte GetPlyaerTipLevel()
    {
        // Maps player level to a tip index. Below 4 gives 0, 4 and 5 give 1, 6 gives 2, 7 gives 3,
        // and 8 and 9 give 4. Each level from 10 to 15 gives 5 to 10, and 16 or above gives 11.
        short PlayerLevel = main.Instance.playInfo.level;
        if (PlayerLevel < 4)
        {
            return 0;
        }
        else if (PlayerLevel < 6)
        {
            return 1;
        }
        else if (PlayerLevel < 7)
        {
            return 2;
        }
        else if (PlayerLevel < 8)
        {
            return 3;
        }
        else if (PlayerLevel < 10)
        {
            return 4;
        }
        else if (PlayerLevel < 11)
        {
            return 5;
        }
        else if (PlayerLevel < 12)
        {
            return 6;
        }
        else if (PlayerLevel < 13)
        {
            return 7;
        }
        else if (PlayerLevel < 14)
        {
            return 8;
        }
        else if (PlayerLevel < 15)
        {
            return 9;
        }
        else if (PlayerLevel < 16)
        {
            return 10;
        }
        else
        {
            return 11;
        }
    }

    public void ShowPlayerInfoTip(byte level)
    {
        PlayerTipManager.ShowTip(level);
    }

    public void ShowSysMsg(string msg)
    {
        SysMsgManager.InputMsg(msg);
    }

    public void SetBgPos(bool isleft)
    {
        // The panel x offset and the clip centre x are opposite in both branches. Their sum stays
        // 0, so the 1440 by 640 clip window holds its place while the content shifts 480 between
        // sides.
        if (isleft)
        {
            DargBgPanel.transform.localPosition = new Vector3(240, 0, 3);
            DargBgPanel.clipRange = new Vector4(-240, 0, 1440, 640);
        }
        else
        {
            DargBgPanel.transform.localPosition = new Vector3(-240, 0, 3);
            DargBgPanel.clipRange = new Vector4(240, 0, 1440, 640);
        }
    }

    public void ShowGameRewardPanel(bool show)
    {
        GameRewardManager.Show(show);
    }

    //月卡
    public void RefreshMonCard()
    {
        // A zero end time hides the month card. Otherwise the remaining seconds are divided by
        // 86400 into whole days, e.g. 200000 seconds left shows 2.
        if (main.Instance.MonCardEndTime == 0)
        {
            MonCardManger.gameObject.SetActive(false);
        }
        else
        {
            MonCardManger.gameObject.SetActive(true);
            uint lefttime = main.Instance.MonCardEndTime - (uint)main.Instance.NowServerTime;
            uint time = lefttime / 86400;
            MonCardManger.SetEndTime(time);
            // The hot activity panel is refreshed only when it is open.
            if (HotactManager.gameObject.activeSelf)
            {
                HotactManager.RefreshPanel(HotActType.MonCardReward);
            }
        }
    }


    public void ShowHotActPanel(bool show,stUserReturnHotInfoCmd cmd)
    {
        // InitPanel runs before Show on every call, including when hiding.
        HotactManager.InitPanel(cmd);
        HotactManager.Show(show);
    }
}
