using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's part for the scenes: the objects the boot scene and the Login scene hold, with the
/// inspector values their scripts are given. The scripts do everything else.
/// </summary>
public static class Scenes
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
    /// The boot scene: main, the objects its inspector fields name, and the side menu that every
    /// level load hides. main's inspector values pick the ipay build and the server list's first
    /// entry. Scenes the code loads later are added by LoadLevel.
    /// </summary>
    public static main BuildBoot()
    {
        FrameLoop.LevelLoader = LoadLevel;
        GameObject root = new GameObject("main");
        root.SetActive(false);
        main game = root.AddComponent<main>();
        game.servertype = ServerType.EightOut;
        game.ThisVersion = SDKVersion.ipay;

        GameObject ui = Child(root, "Camera");
        ui.AddComponent<Camera>().orthographic = true;

        game.MessageBoxPanel = Child(ui, "MessageBox");
        Child<UISprite>(game.MessageBoxPanel, "Bg").gameObject.AddComponent<TweenColor>();
        Child<UILabel>(game.MessageBoxPanel, "Label").gameObject.AddComponent<TweenColor>();
        game.MessageBoxPanel.SetActive(false);
        game.LoadingCirclePanel = Child(ui, "LoadingCircle");
        game.LoadingCirclePanel.SetActive(false);
        game.MessagePanelManager = Child<MessagePanelManager>(ui, "MessagePanel");
        game.MessagePanelManager.MessageLabel = Child<UILabel>(game.MessagePanelManager.gameObject, "Label");
        game.MessagePanelManager.gameObject.SetActive(false);
        game.HelperManager = Child<NewHelperManager>(ui, "NewHelper");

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
        game.UpLevelAnim = Child(ui, "UpLevelAnim");
        game.UpLevelAnim.SetActive(false);
        game.GetRewardController = Child<GetRewardManager>(ui, "GetReward");
        game.GetRewardController.gameObject.SetActive(false);
        game.SdkBindObj = Child(root, "SdkBind");
        CheckCard detail = Child<CheckCard>(ui, "CardDetail");
        detail.unLoadButton = Child(detail.gameObject, "UnLoad");
        game.cardDetailView = detail.gameObject;
        game.cardDetailView.SetActive(false);

        DragMenuMain menu = Child<DragMenuMain>(ui, "DragMenu");
        menu.DragMenuControler = Child(menu.gameObject, "Controler");
        menu.DragMenuControler.AddComponent<UIPanel>();
        menu.MenuPos = menu.DragMenuControler.AddComponent<TweenPosition>();
        menu.MenuPos.enabled = false;
        menu.ButtonRetrun = Child(menu.gameObject, "Return");
        menu.SecondaryController = Child<SecondaryControler>(menu.gameObject, "Secondary");
        menu.SecondaryController.StrengthenMenu = Page(menu.SecondaryController, "Strengthen", SecondaryButton.RoleStreng, SecondaryButton.MagicStreng, SecondaryButton.Sell);
        menu.SecondaryController.TempleMenu = Page(menu.SecondaryController, "Temple", SecondaryButton.Soul, SecondaryButton.Altar, SecondaryButton.Wardrum);
        menu.SecondaryController.BattleMenu = Page(menu.SecondaryController, "Battle", SecondaryButton.Battle, SecondaryButton.Tavern, SecondaryButton.ZhenTu);
        menu.SecondaryController.GambleMenu = Page(menu.SecondaryController, "Gamble", SecondaryButton.Tavern, SecondaryButton.ZhenTu);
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
        if (name == "Scene1_Login")
        {
            BuildLogin();
        }
    }

    /// <summary>
    /// The Login scene: LoginMain and the panels its Start shows and hides.
    /// </summary>
    static void BuildLogin()
    {
        GameObject root = new GameObject("Login");
        root.SetActive(false);
        LoginMain login = root.AddComponent<LoginMain>();
        login.AccountLoginControler = Child<AccountLoginControler>(root, "AccountLogin");
        Child<UIInput>(login.AccountLoginControler.gameObject, "Input_Account");
        Child<UIInput>(login.AccountLoginControler.gameObject, "Input_Password");
        login.ChooseServerControler = Child<ChooseServerControler>(root, "ChooseServer");
        login.CreateCharacterControler = Child<CreateCharacterControler>(root, "CreateCharacter");
        Child<UIInput>(login.CreateCharacterControler.gameObject, "PetName");
        Child<UIInput>(login.CreateCharacterControler.gameObject, "InviteCode");
        login.GuestLoginControler = Child<GuestLoginControler>(root, "GuestLogin");
        login.RegisteredControler = Child<RegisteredControler>(root, "Registered");
        login.LoadingBar = Child<ApplicationMethod>(root, "LoadingBar");
        login.GameActController = Child<GameActManager>(root, "GameAct");
        login.GameActController.gameObject.SetActive(false);
        root.SetActive(true);
    }
}
