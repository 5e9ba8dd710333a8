using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Reward icons under the parent (IconManager: icon, frame and amount), hidden until a panel
    /// sets one.
    /// </summary>
    static IconManager[] Icons(GameObject parent, int count)
    {
        IconManager[] icons = new IconManager[count];
        for (int i = 0; i < count; i++)
        {
            icons[i] = Fill(Child<IconManager>(parent, "Icon" + (i + 1)));
            icons[i].gameObject.SetActive(false);
        }
        return icons;
    }

    /// <summary>
    /// The task panel that the Achievement button opens: a tab per task type with its background
    /// and word, the scrolled grid of task rows, and return.
    /// </summary>
    static void HubAchievements(InterfaceMain hub)
    {
        AchievementControler tasks = Child<AchievementControler>(hub.gameObject, "AchievementControler");
        hub.AchievementControler = tasks;
        foreach (TaskType type in System.Enum.GetValues(typeof(TaskType)))
        {
            AchievementButton tab = Child<AchievementButton>(tasks.gameObject, type.ToString());
            tab.type = type;
            tab.achievementController = tasks;
            tasks.buttonBgList.Add(Child<UISprite>(tab.gameObject, "Bg"));
            tasks.buttonWord.Add(Child<UISprite>(tab.gameObject, "Word"));
        }
        tasks.taskPanel = Child<UIPanel>(tasks.gameObject, "taskPanel");
        tasks.itemGrid = Child<UIGrid>(tasks.taskPanel.gameObject, "itemGrid").gameObject;
        tasks.achievementPrefab = Prefab("Task", delegate (GameObject row)
        {
            Fill(row.AddComponent<presentInfoManager>()).Anim.SetActive(false);
        });
        Child<AchievementReturn>(tasks.gameObject, "Return");
    }

    /// <summary>
    /// A reward row of the level and login lists (LevelRewardObjManager): its title, gift icons,
    /// the taken mark, and the get button, which takes no tap while it is off.
    /// </summary>
    static void RewardRow(GameObject row)
    {
        row.AddComponent<UIDragPanelContents>();
        LevelRewardObjManager manager = row.AddComponent<LevelRewardObjManager>();
        manager.title = new UISprite[] { Child<UISprite>(row, "Title1"), Child<UISprite>(row, "Title2") };
        manager.Icon = Icons(row, 4);
        manager.GetButton = Button(Child(row, "GetButton"));
        manager.GetButton.gameObject.AddComponent<LevelRewardGetButton>().manager = manager;
        Fill(manager).Tip.gameObject.SetActive(false);
    }

    /// <summary>
    /// The reward centre that the GameReward button opens: a button per reward panel (the online
    /// one with its badge and countdown, the level one with the count to take, the others with
    /// their badges), the panels, and return; the GameReward button's badge lights when anything
    /// is to be taken.
    /// </summary>
    static void HubGameReward(InterfaceMain hub)
    {
        GameRewardController rewards = Child<GameRewardController>(hub.gameObject, "GameRewardManager");
        hub.GameRewardManager = rewards;
        GameObject[] buttons = new GameObject[6];
        foreach (RewardButtonType type in System.Enum.GetValues(typeof(RewardButtonType)))
        {
            RewardButton button = Child<RewardButton>(rewards.gameObject, type.ToString());
            button.type = type;
            buttons[(int)type] = button.gameObject;
        }
        rewards.OnlineRewardButton = buttons[(int)RewardButtonType.TimeReward].AddComponent<UIButton>();
        rewards.OnlineRewardNotice = Child<UISprite>(buttons[(int)RewardButtonType.TimeReward], "Notice");
        rewards.OnlineRewardTiming = Child<UILabel>(buttons[(int)RewardButtonType.TimeReward], "Timing");
        rewards.LevelRewardCount = Child<UILabel>(buttons[(int)RewardButtonType.LevelReward], "Count");
        rewards.loginRewardNotice = Child<UISprite>(buttons[(int)RewardButtonType.LoginReward], "Notice");
        rewards.actRewardNotice = Child<UISprite>(buttons[(int)RewardButtonType.ActReward], "Notice");
        rewards.keyExchangeNotice = Child<UISprite>(buttons[(int)RewardButtonType.KeyExchange], "Notice");
        rewards.keyRewardNotice = Child<UISprite>(buttons[(int)RewardButtonType.KeyReward], "Notice");
        rewards.gameRewardNotice = Child<UISprite>(hub.transform.FindChild("GameReward").gameObject, "Notice");
        CloseButton(rewards, "Close");

        // The online reward: minutes, gift icons and get (a tap on the panel closes it).
        TimeRewardPanel time = Child<TimeRewardPanel>(rewards.gameObject, "TimeRewardPanel");
        time.Icon = Icons(time.gameObject, 4);
        Fill(time).GetButton.gameObject.AddComponent<TimeRewardGetButton>();
        rewards.TimeRewardManager = time;

        GameObject row = Prefab("LevelRewardObj", RewardRow);
        LevelRewardPanel level = Child<LevelRewardPanel>(rewards.gameObject, "LevelRewardPanel");
        level.LevelRewardObj = row;
        Fill(level).DargPanel.gameObject.AddComponent<UIPanel>();
        CloseButton(level, "Close");
        rewards.LevelRewardManager = level;

        // The daily login list, below the row of the month's login total.
        LoginRewardPanel login = Child<LoginRewardPanel>(rewards.gameObject, "LoginRewardPanel");
        login.LevelRewardObj = row;
        GameObject month = Child(login.gameObject, "LoginMonReward");
        RewardRow(month);
        login.LoginMonReward = month.GetComponent<LevelRewardObjManager>();
        Fill(login).DargPanel.gameObject.AddComponent<UIPanel>();
        CloseButton(login, "Close");
        rewards.LoginRewardManager = login;

        // The gift code: its input and get (a tap on the panel closes it); the code rewards'
        // preview.
        KeyExchangePanel exchange = Fill(Child<KeyExchangePanel>(rewards.gameObject, "KeyExchangePanel"));
        Child<KeyExchangeGetButton>(exchange.gameObject, "GetButton").manager = exchange;
        rewards.KeyExchangeManager = exchange;
        KeyRewardPanel key = Child<KeyRewardPanel>(rewards.gameObject, "KeyRewardPanel");
        key.Icon = Icons(key.gameObject, 3);
        rewards.KeyRewardManager = Fill(key);

        rewards.ActRewardManager = ActRewardPanel(rewards);
        foreach (InterfacePanelBasic panel in new InterfacePanelBasic[] { time, level, login, exchange, key, rewards.ActRewardManager })
        {
            panel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The activity points: the bar and points, the four tier rewards and the month's reward
    /// (the fifth of ActReward), and for each activity its count and its "go do" button.
    /// </summary>
    static ActRewardPanel ActRewardPanel(GameRewardController rewards)
    {
        ActRewardPanel act = Child<ActRewardPanel>(rewards.gameObject, "ActRewardPanel");
        act.ActReward = new UIButton[5];
        for (int i = 0; i < act.ActReward.Length; i++)
        {
            ActRewardButton button = Child<ActRewardButton>(act.gameObject, i < 4 ? "ActReward" + (i + 1) : "MonReward");
            button.type = (byte)i;
            button.Manager = act;
            act.ActReward[i] = button.gameObject.AddComponent<UIButton>();
        }
        act.MonReward = act.ActReward[4];
        act.ActValue = new UILabel[6];
        act.ActDoButton = new UIButton[6];
        act.ActDoButtonScript = new ActRewardDoButton[6];
        act.ActDoButtonSpr = new UISprite[6];
        foreach (ActType type in System.Enum.GetValues(typeof(ActType)))
        {
            int i = (int)type;
            GameObject activity = Child(act.gameObject, type.ToString());
            act.ActValue[i] = Child<UILabel>(activity, "Count");
            act.ActDoButtonScript[i] = activity.AddComponent<ActRewardDoButton>();
            act.ActDoButtonScript[i].type = type;
            act.ActDoButton[i] = activity.AddComponent<UIButton>();
            act.ActDoButtonSpr[i] = act.ActDoButtonScript[i].spr_char = Child<UISprite>(activity, "Sprite");
        }
        CloseButton(act, "Close");
        return Fill(act);
    }

    /// <summary>
    /// The hot activities that the HotAct button opens: a tab per activity (Menu/...) and a page
    /// for each, in HotActType's order, and return.
    /// </summary>
    static void HubHotAct(InterfaceMain hub)
    {
        HotActManager hot = Child<HotActManager>(hub.gameObject, "HotactManager");
        hub.HotactManager = hot;
        GameObject menu = Child(hot.gameObject, "Menu");
        hot.ActPanel = new GameObject[5];
        foreach (HotActType type in System.Enum.GetValues(typeof(HotActType)))
        {
            Child<HotActMenuButton>(menu, type.ToString()).buttontype = type;
            hot.ActPanel[(int)type] = Child(hot.gameObject, type.ToString());
        }
        hot.DoubleButton = Child(hot.ActPanel[(int)HotActType.FirstRecharge], "DoubleButton");

        // The recharge stages: the stage reached, the bar to the next one with what it still
        // needs, and a row per stage with its gift and get button.
        RechargePanelManager stages = Child<RechargePanelManager>(hot.ActPanel[(int)HotActType.RechargeReward], "RechargeRewardManager");
        stages.RechargeRewardObj = Prefab("RechargeRewardObj", delegate (GameObject row)
        {
            row.AddComponent<UIDragPanelContents>();
            RechargeRewardObjManager stage = row.AddComponent<RechargeRewardObjManager>();
            stage.Icon = Icons(row, 4);
            stage.GetButton = Button(Child(row, "GetButton"));
            stage.GetButton.gameObject.AddComponent<RechargeRewardGetButton>().manager = stage;
            Fill(stage).HadGet.gameObject.SetActive(false);
        });
        Fill(stages).DargPanel.gameObject.AddComponent<UIPanel>();
        hot.RechargeRewardManager = stages;

        hot.OnlinePowerButton = Child<HotActDoButton>(hot.ActPanel[(int)HotActType.OnlinePower], "OnlinePowerButton").gameObject;
        hot.OnlinePowerButton.GetComponent<HotActDoButton>().type = HotActType.OnlinePower;
        hot.MonCardLastCount = Child<UILabel>(hot.ActPanel[(int)HotActType.MonCardReward], "MonCardLastCount");
        hot.MonCardGetBtn = Child<HotActDoButton>(hot.ActPanel[(int)HotActType.MonCardReward], "MonCardGetBtn").gameObject;
        hot.MonCardGetBtn.GetComponent<HotActDoButton>().type = HotActType.MonCardReward;
        hot.MonCardGetSpr = Child<UISprite>(hot.MonCardGetBtn, "Sprite");
        hot.GoldExchangeButton = Child<HotActDoButton>(hot.ActPanel[(int)HotActType.GoldExchange], "GoldExchangeButton").gameObject;
        hot.GoldExchangeButton.GetComponent<HotActDoButton>().type = HotActType.GoldExchange;
        hot.Hadcount_label = Child<UILabel>(hot.ActPanel[(int)HotActType.GoldExchange], "Hadcount_label");
        Child<HotActRetrunButton>(hot.gameObject, "Return");
    }

    /// <summary>
    /// The gift box: the list of boxes (a tap on a row's icon shows a card or spell), take all,
    /// and return; the present button, shown while boxes wait, opens it.
    /// </summary>
    static void HubPresent(InterfaceMain hub)
    {
        presentController box = Child<presentController>(hub.gameObject, "presentController");
        hub.presentController = box;
        box.itemGrid = Child<UIGrid>(box.gameObject, "itemGrid").gameObject;
        box.presentPrefab = Prefab("Present", delegate (GameObject row)
        {
            UIButtonMessage icon = Fill(row.AddComponent<presentInfoManager>()).Img_Head.gameObject.AddComponent<UIButtonMessage>();
            icon.target = row;
            icon.functionName = "HeadOnClick";
        });
        UIButtonMessage take = Child<UIButtonMessage>(box.gameObject, "Take");
        take.target = box.gameObject;
        take.functionName = "TakeAll";
        CloseButton(box, "Close");
        hub.presentButton = Child(hub.gameObject, "presentButton");
        hub.presentButton.AddComponent<UIButtonActivate>().target = box.gameObject;
    }

    /// <summary>
    /// ScenePrefab/Scene4_Interface/LoginReward: the day's lottery: nine reward boxes (a tap on
    /// one shows its card or spell), the month's card (a tap shows it) with the days still to log
    /// in, the draw button with its running frame, and the tip; a tap on the panel closes it once
    /// the draw is over.
    /// </summary>
    static GameObject LoginRewardPrefab()
    {
        GameObject prefab = new GameObject("LoginReward");
        LoginRewardManager lottery = prefab.AddComponent<LoginRewardManager>();
        TweenScale scale = prefab.AddComponent<TweenScale>();
        scale.duration = 0.25f;
        scale.enabled = false;
        prefab.AddComponent<LoginRewardClickScene>().Manger = lottery;
        lottery.RewardBoxes = new GameObject[9];
        for (int i = 0; i < lottery.RewardBoxes.Length; i++)
        {
            LoginRewardGetButton box = Child<LoginRewardGetButton>(prefab, "Box" + (i + 1));
            box.Manager = lottery;
            box.index = (byte)i;
            Fill(box.gameObject.AddComponent<LoginRewardSetIcon>());
            lottery.RewardBoxes[i] = box.gameObject;
        }
        Fill(lottery).CardPanel.AddComponent<LoginRewardCheckCard>().manager = lottery;
        LoginRewardBtn draw = lottery.loginRewardBtn.gameObject.AddComponent<LoginRewardBtn>();
        draw.Manager = lottery;
        draw.kuang = lottery.kuang;
        return prefab;
    }

    /// <summary>
    /// The shop that the Store button opens: a row per goods (name, price and buy), the player's
    /// ingots and gold, and return.
    /// </summary>
    static void HubShop(InterfaceMain hub)
    {
        ShopControler shop = Child<ShopControler>(hub.gameObject, "ShopControler");
        hub.ShopControler = shop;
        shop.itemGrid = Child<UIGrid>(shop.gameObject, "itemGrid").gameObject;
        shop.shopItemPrefab = Prefab("ShopItem", delegate (GameObject row)
        {
            Fill(row.AddComponent<ShopItem>());
            Child<BuyBtn>(row, "Buy").currentType = BuyBtn.BuyType.shop;
        });
        CloseButton(Fill(shop), "Close");
    }

    /// <summary>
    /// The handbook: its menu (card or spell handbook, and return), which the menu panel's
    /// HandBook button shows; the handbook panel with a tab per camp or element (its background
    /// and selection), the table of items (a star strip and an icon each, the first the one the
    /// others copy) in its scrolled panel, and return; and the player information's button that
    /// opens it to choose the avatar.
    /// </summary>
    static void HubHandBook(InterfaceMain hub)
    {
        hub.HandBookMenu = Child(hub.gameObject, "HandBookMenu");
        Child<HandBookButton>(hub.HandBookMenu, "Card").handBookStyle = HandBookControler.HandBookStyle.cardHandBook;
        Child<HandBookButton>(hub.HandBookMenu, "Magic").handBookStyle = HandBookControler.HandBookStyle.magicHandBook;
        Child<HandBookMenuReturn>(hub.HandBookMenu, "Return");
        Child<UIButtonActivate>(hub.MenuControler.gameObject, "HandBook").target = hub.HandBookMenu;

        HandBookControler book = Child<HandBookControler>(hub.gameObject, "HandBookControler");
        hub.HandBookControler = book;
        book.handBookGroup = new HandBookGroup[4];
        for (int i = 0; i < book.handBookGroup.Length; i++)
        {
            HandBookGroup.HandBookGroupType type = (HandBookGroup.HandBookGroupType)i;
            book.handBookGroup[i] = Child<HandBookGroup>(book.gameObject, type.ToString());
            book.handBookGroup[i].handBookGroupType = type;
            Child<UISprite>(book.handBookGroup[i].gameObject, "Background");
            Child<UISprite>(book.handBookGroup[i].gameObject, "Selecting");
        }
        book.table = Child<UITable>(Child<UIPanel>(book.gameObject, "Panel").gameObject, "table").gameObject;
        GameObject item = Child<HandBookItem>(book.table, "HandBookItem").gameObject;
        Child<UISprite>(item, "Img_CardStar");
        Child<UISprite>(item, "headIcon");
        Child<HandBookPanelReturn>(book.gameObject, "Return");
        Child<ChangePlayerHead>(hub.playerInformation.gameObject, "ChangeHead");
    }
}
