using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The Map scene: MapMain with the stage map (the chapter and stage lists, and the normal, hard
    /// and event buttons), the tower and the mop-up panel, each hidden until MapMain or a stage's
    /// mop-up button shows it.
    /// </summary>
    static void BuildMap()
    {
        GameObject root = new GameObject("Map");
        root.SetActive(false);
        MapMain map = root.AddComponent<MapMain>();
        map.MapManager = Child(root, "MapManager");
        map.MuDargPanel = ScrollView(map.MapManager, "MuPanel").gameObject;
        map.MapDargPanel = ScrollView(map.MapManager, "MapPanel").gameObject;
        map.LevelManager = Child<ChooseLevelManager>(map.MapManager, "ChooseLevel");
        map.LevelManager.Buttons = new GameObject[3];
        foreach (BattleMapLevelType type in System.Enum.GetValues(typeof(BattleMapLevelType)))
        {
            ChooseLevelButton button = Child<ChooseLevelButton>(map.LevelManager.gameObject, type.ToString());
            button.Type = type;
            map.LevelManager.Buttons[(int)type - 1] = button.gameObject;
        }
        map.MapManager.SetActive(false);
        map.TowerManager = Tower(root);
        map.MopUpManager = MopUp(root);
        Fill(map);
        root.SetActive(true);
    }

    static UIDraggablePanel ScrollView(GameObject parent, string name)
    {
        UIDraggablePanel view = Child<UIDraggablePanel>(parent, name);
        view.gameObject.AddComponent<UIPanel>();
        return view;
    }

    /// <summary>
    /// ScenePrefab/Scene6_Map/MuPanel: a chapter of the map, with its stars and its thief value.
    /// </summary>
    static GameObject MuPanelPrefab()
    {
        GameObject prefab = new GameObject("MuPanel");
        Fill(prefab.AddComponent<MuController>());
        prefab.AddComponent<UIDragPanelContents>();
        return prefab;
    }

    /// <summary>
    /// ScenePrefab/Scene6_Map/CardShow and camp: the tower's frame animations, the enemy card's
    /// reveal and a camp's points going up (whose end the tower hears of).
    /// </summary>
    static GameObject FramePrefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<UISprite>();
        prefab.AddComponent<FrameAnimation>();
        return prefab;
    }

    /// <summary>
    /// ScenePrefab/Scene6_Map/MapPanel: a stage of the open chapter, its stars, tries and stamina,
    /// and its battle and mop-up buttons.
    /// </summary>
    static GameObject MapPanelPrefab()
    {
        GameObject prefab = new GameObject("MapPanel");
        MapDargController stage = prefab.AddComponent<MapDargController>();
        stage.Img_Star = Enumerable.Range(0, 3).Select(i => Child<UISprite>(prefab, "Star" + i)).ToArray();
        Child<Mapbuttondrop>(prefab, "Battle").manager = stage;
        stage.MopUpButton = Child<UIButton>(prefab, "MopUp");
        stage.MopUpButton.gameObject.AddComponent<Mapbuttonmopup>().manager = stage;
        Fill(stage);
        prefab.AddComponent<UIDragPanelContents>();
        return prefab;
    }

    /// <summary>
    /// The mop-up panel: the count with its left and right buttons, start (and stop), close, the
    /// cool-down, and a result panel per round in a scroll view.
    /// </summary>
    static MopUpMain MopUp(GameObject root)
    {
        MopUpMain mopUp = Child<MopUpMain>(root, "MopUp");
        mopUp.ResultPanel = Prefab("Result", delegate (GameObject result)
        {
            ResultPanelManager panel = result.AddComponent<ResultPanelManager>();
            panel.Rewards = Child<MopUpReward>(Child(result, "Reward"), "Icon");
            panel.ItemRewards = Child<MopUpReward>(Child(result, "Item"), "Icon");
            foreach (MopUpReward icon in new MopUpReward[] { panel.Rewards, panel.ItemRewards })
            {
                icon.gameObject.AddComponent<UISprite>();
                icon.transform.parent.gameObject.SetActive(false);
            }
            Fill(panel).ResultPanel.SetActive(false);
            result.AddComponent<UIDragPanelContents>();
        });
        mopUp.DragPanel = ScrollView(mopUp.gameObject, "DragPanel");
        mopUp.ResultPanelShow = Child<TweenPosition>(mopUp.DragPanel.gameObject, "Results").gameObject;
        mopUp.ResultPanelShow.GetComponent<TweenPosition>().enabled = false;
        MopUpButton.MopUpButtonType[] types = { MopUpButton.MopUpButtonType.Colse, MopUpButton.MopUpButtonType.Left, MopUpButton.MopUpButtonType.Right };
        UIButton[] buttons = types.Select(t => MopUpButtonOf<UIButton>(mopUp, t)).ToArray();
        mopUp.closeButton = buttons[0];
        mopUp.leftButton = buttons[1];
        mopUp.rightButton = buttons[2];
        mopUp.startButton = MopUpButtonOf<UISprite>(mopUp, MopUpButton.MopUpButtonType.Start);
        Fill(mopUp).MopUpLabel.text = "1";
        mopUp.CoolTimeLabel.enabled = false;
        mopUp.gameObject.SetActive(false);
        return mopUp;
    }

    static T MopUpButtonOf<T>(MopUpMain mopUp, MopUpButton.MopUpButtonType type) where T : Component
    {
        MopUpButton button = Child<MopUpButton>(mopUp.gameObject, type.ToString());
        button.Manager = mopUp;
        button.Type = type;
        return button.gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The tower (一骑当千): the floor, the merchant's distance and the free failures left, the
    /// player's and the enemy's cards, the camps' points, the camps' shop, the merchant's five
    /// cards with their discard buttons, and the help. Hidden until MapMain opens it.
    /// </summary>
    static TowerManager Tower(GameObject root)
    {
        TowerManager tower = Child<TowerManager>(root, "TowerManager");
        tower.TopCount = Child(tower.gameObject, "TopCount");
        tower.HaveGoupCount = new string[] { "Wei", "Shu", "Wu", "Qun" }.Select(n => Child<UILabel>(tower.TopCount, n)).ToArray();
        tower.Img_EnemyImgBg = Child<UITexture>(tower.gameObject, "Img_EnemyImgBg");
        tower.Img_EnemyImg = Child<UITexture>(tower.gameObject, "Img_EnemyImg");
        tower.Img_EnemyImgBg.gameObject.AddComponent<TweenColor>().enabled = false;
        tower.Img_EnemyImg.gameObject.AddComponent<TweenColor>().enabled = false;
        tower.DarwCardPanel = Child(tower.gameObject, "DarwCardPanel");
        tower.DarwCards = new DarwCardCardPanelController[5];
        tower.WipeoffButtonPanels = new WipeoffButtonPanelController[5];
        for (byte i = 0; i < 5; i++)
        {
            DarwCardCardPanelController card = Child<DarwCardCardPanelController>(tower.DarwCardPanel, "Card" + i);
            card.Index = i;
            card.Card = CardView(Child(card.gameObject, "Card"));
            card.CardPos = card.gameObject.AddComponent<TweenPosition>();
            card.CardPos.enabled = false;
            Fill(card).WipeoffImg.SetActive(false);
            tower.DarwCards[i] = card;
            WipeoffButtonPanelController panel = Child<WipeoffButtonPanelController>(tower.DarwCardPanel, "Wipeoff" + i);
            panel.button = Child<WipeoffButton>(panel.gameObject, "Button");
            panel.button.Buttonindex = i;
            panel.button.gameObject.AddComponent<BoxCollider>();
            panel.button.gameObject.AddComponent<UIButton>();
            panel.button.ButtonImg = Child<UISprite>(panel.button.gameObject, "Img");
            tower.WipeoffButtonPanels[i] = Fill(panel);
        }
        tower.CostDiamondValue = Child<UILabel>(tower.DarwCardPanel, "CostDiamondValue");
        tower.ShuffleButton = Child<ShuffleButton>(tower.DarwCardPanel, "Shuffle").gameObject;
        tower.DarwCardPanel.SetActive(false);

        TowerExChangeManager shop = Child<TowerExChangeManager>(tower.gameObject, "ExChange");
        tower.ExChange = shop.gameObject;
        shop.groupicon = new UISprite[] { Child<UISprite>(shop.gameObject, "GroupIcon") };
        shop.itemmanager = Enumerable.Range(0, 4).Select(i => Fill(Child<TowerExchangeItem>(shop.gameObject, "Item" + i))).ToArray();
        foreach (TowerExchangeItem item in shop.itemmanager)
            Child<TowerExchangeBuyBtn>(item.gameObject, "Buy").manager = item;
        for (int group = 1; group <= 4; group++)
        {
            TowerExchangeGroupBtn button = Child<TowerExchangeGroupBtn>(shop.gameObject, "Group" + group);
            button.group = group;
            button.manager = shop;
        }
        Child<TowerExchangeBack>(shop.gameObject, "Back").Manager = tower;
        shop.gameObject.SetActive(false);

        GameObject help = Child<TowerTipsClose>(tower.gameObject, "TipsPanel").gameObject;
        Child<TowerTipsButton>(tower.gameObject, "TipsButton").towerTipsPanel = help;
        help.SetActive(false);
        Child<TowerUpdatePrompt>(tower.gameObject, "UpdatePrompt");
        Fill(tower).gameObject.SetActive(false);
        return tower;
    }
}
