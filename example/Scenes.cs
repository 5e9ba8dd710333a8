using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part for the scenes and prefabs: the objects each holds, with the inspector values
/// their scripts are given. The scripts do everything else. The boot scene is here; each scene
/// the code loads, and the prefabs, are in a file of their own.
/// </summary>
public static partial class Scenes
{
    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    /// <summary>
    /// Gives each of the script's object fields that is still empty a child named after the
    /// field: a plain object for a GameObject or Transform field, else one holding a script of
    /// the field's type. Lists, prefabs and values are the scene's to set.
    /// </summary>
    static T Fill<T>(T script) where T : Component
    {
        for (System.Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true) || f.IsDefined(typeof(HideInInspector), true))
                    continue;
                if (f.GetValue(script) as Object != null)
                    continue;
                if (f.FieldType == typeof(GameObject))
                    f.SetValue(script, Child(script.gameObject, f.Name));
                else if (f.FieldType == typeof(Transform))
                    f.SetValue(script, Child(script.gameObject, f.Name).transform);
                else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                    f.SetValue(script, Child(script.gameObject, f.Name).AddComponent(f.FieldType));
            }
        }
        return script;
    }

    /// <summary>
    /// A prefab that an inspector field names: outside the scene, running no scripts.
    /// </summary>
    static GameObject Prefab(string name, System.Action<GameObject> build)
    {
        return FrameLoop.BuildAsset(delegate
        {
            GameObject prefab = new GameObject(name);
            build(prefab);
            return prefab;
        });
    }

    /// <summary>
    /// The boot scene: main, the objects its inspector fields name, and the side menu that every
    /// level load hides. main's inspector values pick the ipay build and the server list's first
    /// entry. Scenes the code loads later are added by LoadLevel.
    /// </summary>
    public static main BuildBoot()
    {
        FrameLoop.LevelLoader = LoadLevel;
        FrameLoop.PrefabLoader = LoadPrefab;
        GameObject root = new GameObject("main");
        root.SetActive(false);
        main game = root.AddComponent<main>();
        game.servertype = ServerType.EightOut;
        game.ThisVersion = SDKVersion.ipay;

        GameObject ui = Child(root, "Camera");
        ui.AddComponent<Camera>().orthographic = true;

        // The toast: its background and text fade to clear, and a fade that ends closes it.
        game.MessageBoxPanel = Child(ui, "MessageBox");
        game.MessageBoxPanel.AddComponent<MessageBox>();
        foreach (UIWidget widget in new UIWidget[] { Child<UISprite>(game.MessageBoxPanel, "Bg"), Child<UILabel>(game.MessageBoxPanel, "Label") })
        {
            TweenColor fade = widget.gameObject.AddComponent<TweenColor>();
            fade.to = new Color(1f, 1f, 1f, 0f);
            fade.duration = 3f;
            fade.eventReceiver = game.MessageBoxPanel;
            fade.callWhenFinished = "CloseMessageBox";
        }
        game.MessageBoxPanel.SetActive(false);
        game.LoadingCirclePanel = Child(ui, "LoadingCircle");
        game.LoadingCirclePanel.SetActive(false);
        // The confirm panel: its message, three buttons (left, middle, right) and the
        // "don't show again" tick.
        MessagePanelManager confirm = Child<MessagePanelManager>(ui, "MessagePanel");
        game.MessagePanelManager = confirm;
        confirm.MessageLabel = Child<UILabel>(confirm.gameObject, "Label");
        confirm.buttons = new MessagePanelButton[3];
        for (int i = 0; i < 3; i++)
        {
            confirm.buttons[i] = Child<MessagePanelButton>(confirm.gameObject, "Button" + (i + 1));
            confirm.buttons[i].Manager = confirm;
            confirm.buttons[i].ButtonImg = Child<UISprite>(confirm.buttons[i].gameObject, "Img");
        }
        MessagePanelTip tick = Child<MessagePanelTip>(confirm.gameObject, "TipCheck");
        tick.Manager = confirm;
        tick.TipS = Child<UISprite>(tick.gameObject, "Tick");
        tick.TipS.spriteName = "tick";
        tick.TipS.enabled = false;
        confirm.TipCheck = tick.gameObject;
        confirm.TipCheck.SetActive(false);
        confirm.gameObject.SetActive(false);

        // The tutorial: its arrow, dialog box, and the mask with a button for each masked step
        // (Config/newplayer names the mask by the button's number).
        NewHelperManager helper = Child<NewHelperManager>(ui, "NewHelper");
        game.HelperManager = helper;
        helper.ArrowCon = Child<ArrowController>(helper.gameObject, "Arrow");
        helper.ArrowCon.Img = Child<TweenPosition>(helper.ArrowCon.gameObject, "Img");
        helper.ArrowCon.Img.enabled = false;
        helper.HelperBoxCon = Child<HelperBoxController>(helper.gameObject, "HelperBox");
        helper.HelperBoxCon.Manager = helper;
        Fill(helper.HelperBoxCon);
        helper.HelperBoxCon.gameObject.AddComponent<BoxCollider>();
        helper.HelperBoxCon.SKipLabel.AddComponent<TweenPosition>().enabled = false;
        helper.HeiMuCon = Child<HeiMuController>(helper.gameObject, "HeiMu");
        helper.HeiMuCon.img = Child<UISprite>(helper.HeiMuCon.gameObject, "Img");
        helper.HeiMuCon.HeimuButton = new GameObject[60];
        for (int i = 0; i < helper.HeiMuCon.HeimuButton.Length; i++)
        {
            HeiMuButton button = Child<HeiMuButton>(helper.HeiMuCon.gameObject, "Button" + (i + 1));
            button.Heimuindex = i + 1;
            helper.HeiMuCon.HeimuButton[i] = button.gameObject;
        }
        helper.Bg = Child(helper.gameObject, "Bg");
        helper.ArrowCon.gameObject.SetActive(false);
        helper.HelperBoxCon.gameObject.SetActive(false);
        helper.HeiMuCon.gameObject.SetActive(false);
        helper.gameObject.SetActive(false);

        game.LevelAnimTexture = Child<UITexture>(ui, "LevelAnim");
        game.LevelAnimTexture.material = new Material();
        game.LevelAnimTexture.gameObject.AddComponent<TweenColor>().enabled = false;
        game.LevelAnimTexture.gameObject.AddComponent<TweenScale>().enabled = false;

        game.SoundManager = Child<PlaySound>(ui, "Sound");
        game.SoundManager.audioClipList = new List<AudioClip>();
        foreach (SoundName sound in System.Enum.GetValues(typeof(SoundName)))
        {
            AudioClip clip = new AudioClip();
            clip.name = sound.ToString();
            game.SoundManager.audioClipList.Add(clip);
        }
        game.SoundManager.BGM = game.SoundManager.gameObject.AddComponent<AudioSource>();
        game.SoundManager.BGM.clip = game.SoundManager.audioClipList[0];

        LoseConnect lose = Child<LoseConnect>(ui, "LoseConnect");
        lose.Mes = Child<UILabel>(lose.gameObject, "Label");
        game.LoseConnect = lose.gameObject;
        game.LoseConnect.SetActive(false);
        game.Tips = Child<ShowTips>(ui, "Tips");
        game.Tips.Label = Child<UILabel>(game.Tips.gameObject, "Label");
        game.Tips.Bg = Child<UISprite>(game.Tips.gameObject, "Bg");
        game.Tips.LabelColor = game.Tips.Label.gameObject.AddComponent<TweenColor>();
        game.Tips.BgColor = game.Tips.Bg.gameObject.AddComponent<TweenColor>();
        game.UpLevelAnim = Prefab("UpLevelAnim", delegate { });
        game.GetRewardController = Child<GetRewardManager>(ui, "GetReward");
        game.GetRewardController.RewardManagerList = new IconManager[4];
        for (int i = 0; i < 4; i++)
            game.GetRewardController.RewardManagerList[i] = Fill(Child<IconManager>(game.GetRewardController.gameObject, "Reward" + (i + 1)));
        Child<InterfacePanelRetrunButton>(game.GetRewardController.gameObject, "Close").Manager = game.GetRewardController;
        game.GetRewardController.gameObject.SetActive(false);
        game.SdkBindObj = Child(root, "SdkBind");
        // The card and spell detail view: name, camp, level, exp and four skills with their
        // descriptions (labels 0 to 12), and the unload button of the Group scene.
        CheckCard detail = Child<CheckCard>(ui, "CardDetail");
        for (int i = 0; i < 13; i++)
            detail.labelsList.Add(Child<UILabel>(detail.gameObject, "Label" + i));
        Fill(detail);
        detail.expBar.foreground = Child(detail.expBar.gameObject, "Foreground").transform;
        detail.TipWord.SetActive(false);
        detail.unLoadButton.SetActive(false);
        game.cardDetailView = detail.gameObject;
        game.cardDetailView.SetActive(false);

        DragMenuMain menu = Child<DragMenuMain>(ui, "DragMenu");
        menu.DragMenuControler = Child(menu.gameObject, "Controler");
        menu.DragMenuControler.AddComponent<UIPanel>();
        menu.MenuPos = menu.DragMenuControler.AddComponent<TweenPosition>();
        menu.MenuPos.enabled = false;
        menu.ButtonRetrun = Child<DrawCardBackBtn>(menu.gameObject, "Return").gameObject;
        menu.SecondaryController = Child<SecondaryControler>(menu.gameObject, "Secondary");
        menu.SecondaryController.StrengthenMenu = Page(menu.SecondaryController, "Strengthen", SecondaryButton.RoleStreng, SecondaryButton.MagicStreng, SecondaryButton.Sell);
        menu.SecondaryController.TempleMenu = Page(menu.SecondaryController, "Temple", SecondaryButton.Soul, SecondaryButton.Altar, SecondaryButton.Wardrum);
        menu.SecondaryController.BattleMenu = Page(menu.SecondaryController, "Battle", SecondaryButton.Battle, SecondaryButton.ARide, SecondaryButton.Tavern, SecondaryButton.ZhenTu);
        menu.SecondaryController.GambleMenu = Page(menu.SecondaryController, "Gamble", SecondaryButton.Tavern, SecondaryButton.ZhenTu);
        Child<InterfacePanelRetrunButton>(menu.SecondaryController.gameObject, "Return").Manager = menu.SecondaryController;
        menu.SecondaryController.gameObject.SetActive(false);
        foreach (DragMenuType type in System.Enum.GetValues(typeof(DragMenuType)))
        {
            DragMenuButton button = Child<DragMenuButton>(menu.DragMenuControler, type.ToString());
            button.ButtonType = type;
            menu.MenuButtonObj.Add(button.gameObject);
        }

        root.SetActive(true);
        return game;
    }

    /// <summary>
    /// One page of the side menu's sub-menu: a button for each sub-screen it leads to.
    /// </summary>
    static GameObject Page(SecondaryControler menu, string name, params SecondaryButton[] buttons)
    {
        GameObject page = Child(menu.gameObject, name);
        foreach (SecondaryButton type in buttons)
        {
            Child<SecondaryMenuButton>(page, type.ToString()).ButtonType = type;
        }
        return page;
    }

    /// <summary>
    /// Called by the engine when the code has loaded a level: adds that scene's root objects.
    /// </summary>
    static void LoadLevel(string name)
    {
        Debug.Log("Level loaded: " + name);
        switch (name)
        {
        case "Scene1_Login":
            BuildLogin();
            break;
        case "Scene3_Card":
            BuildCard();
            break;
        case "Scene4_Interface":
            BuildInterface();
            break;
        case "Scene5_Group":
            BuildGroup();
            break;
        case "Scene6_Map":
            BuildMap();
            break;
        case "Scene7_PvP":
            BuildPvP();
            break;
        case "Scene8_HuntingFate":
            BuildHuntingFate();
            break;
        case "Scene9_Magic":
            BuildMagic();
            break;
        case "Scene10_DrawCard":
            BuildDrawCard();
            break;
        case "Scene11_Fane":
            BuildFane();
            break;
        case "Scene12_CardSell":
            BuildCardSell();
            break;
        case "Scene13_Battle3D":
            BuildBattle3D();
            break;
        }
    }

    /// <summary>
    /// Called by the engine when the code loads a prefab from Resources: its objects, or null for
    /// one whose scripts look nothing up (a blank placeholder then).
    /// </summary>
    static GameObject LoadPrefab(string path)
    {
        switch (path)
        {
        case "ScenePrefab/Public/Card":
            return CardPrefab();
        case "ScenePrefab/Public/Recharge":
            return RechargePrefab();
        case "ScenePrefab/Scene6_Map/MuPanel":
            return MuPanelPrefab();
        case "ScenePrefab/Scene6_Map/MapPanel":
            return MapPanelPrefab();
        case "ScenePrefab/Scene6_Map/CardShow":
        case "ScenePrefab/Scene6_Map/camp":
            return FramePrefab(path.Substring(path.LastIndexOf('/') + 1));
        case "ScenePrefab/Scene2_Battle/StartObj":
            return StartObjPrefab();
        case "ScenePrefab/Scene2_Battle/HPDamageValue":
        case "ScenePrefab/Scene2_Battle/HPAddValue":
        case "ScenePrefab/Scene13_Battle3D/SkillName":
            return LabelPrefab(path.Substring(path.LastIndexOf('/') + 1));
        case "ScenePrefab/Scene4_Interface/ChatItem":
            return ChatItemPrefab();
        case "ScenePrefab/Scene4_Interface/LoginReward":
            return LoginRewardPrefab();
        case "ScenePrefab/Public/UpgradeAnim":
            return UpgradeAnimPrefab();
        case "ScenePrefab/Public/GetNewCardAniamtion":
            return GetNewCardPrefab();
        case "ScenePrefab/Public/CardListView":
            return CardListViewPrefab();
        case "ScenePrefab/Scene3_Card/SucaiCard":
            return SucaiCardPrefab();
        }
        return null;
    }
}
