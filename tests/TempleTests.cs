using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The temple (Scene11_Fane), reached from the hub's side menu: soul jade, war drum and altar.
/// </summary>
[Collection("Game")]
public class TempleTests : IDisposable
{
    BootedGame game;
    string guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());

    public TempleTests(BootedGame game)
    {
        this.game = game;
    }

    public void Dispose()
    {
        RememberGuest(guest);
    }

    [Fact]
    public void SoulJadeChosenBoughtAndUpgraded()
    {
        EnterAsNewGuest(game, 12);
        Open(game, "Temple", "Soul", Level.Fane);
        game.StepUntil(() => Commands.Find("Fane/Choose/primary/Open/OpenDes") != null);
        Assert.Equal("openNeed0", Commands.Find("Fane/Choose/primary/Open/OpenDes").GetComponent<UISprite>().spriteName);
        Commands.Click("Fane/Choose/primary");
        Assert.Equal("确定免费获得凡品魂玉吗？", Label("main/Camera/MessagePanel/Label"));
        Commands.Click("main/Camera/MessagePanel/Button1");
        game.StepUntil(() => Commands.Find("Fane/HunYu/Lvel/Label") != null);
        Assert.Equal("LV1", Label("Fane/HunYu/Lvel/Label"));
        Assert.Equal("聚魂还需要100将魂", Label("Fane/HunYu/jianghunNeed"));

        Commands.Click("Fane/HunYu/Upgrade");
        Assert.Equal("100", Label("Fane/HunYu/PopUp/Text"));
        Commands.Click("Fane/HunYu/PopUp/Confirm");
        float opened = Time.time;
        game.StepUntil(() => Time.time > opened);
        Commands.Click("Fane/HunYu/BuyPanel/AddDiamond");
        Assert.Equal("+200将魂", Label("Fane/HunYu/BuyPanel/jianghuaCount2"));
        Assert.Equal("200", Label("Fane/HunYu/BuyPanel/consumeDiamond"));
        Commands.Click("Fane/HunYu/BuyPanel/MinusDiamond");
        Commands.Click("Fane/HunYu/BuyPanel/ByRmb");
        game.StepUntil(() => Toast() == "购买成功，增加100将魂值");
        Assert.Equal("当前魂玉已可升级", Label("Fane/HunYu/jianghunNeed"));

        Commands.Click("Fane/HunYu/BuyPanel/Close");
        Commands.Click("Fane/HunYu/Upgrade");
        game.StepUntil(() => Toast() == "当前魂玉升到2级");
        Assert.Equal("LV2", Label("Fane/HunYu/Lvel/Label"));
        Assert.Equal("0", Label("Fane/HunYu/bling_"));
    }

    [Fact]
    public void SoulJadeNeedsLevel12()
    {
        EnterAsNewGuest(game, 11);
        Open(game, "Temple", "Soul", Level.Fane);
        game.StepUntil(() => Commands.Find("Fane/Choose/primary") != null);
        Commands.Click("Fane/Choose/primary");
        Assert.Equal("等级达到12级才可以选择初级魂玉", Label("main/Camera/MessagePanel/Label"));
        int sent = game.Server.Received.Count;
        Commands.Click("main/Camera/MessagePanel/Button1");
        Assert.Equal(sent, game.Server.Received.Count);
    }

    [Fact]
    public void WarDrumBoughtCountsDownAndBackReturnsToItFromARechoice()
    {
        EnterAsNewGuest(game, 1);
        Open(game, "Temple", "Wardrum", Level.Fane);
        game.StepUntil(() => Commands.Find("Fane/Choose/advance") != null);
        Commands.Click("Fane/Choose/advance");
        Commands.Click("main/Camera/MessagePanel/Button1");
        game.StepUntil(() => Commands.Find("Fane/HunYu/WarDrumTime") != null && Label("Fane/HunYu/WarDrumTime") != "");
        Assert.Equal("zhangu2", Commands.Find("Fane/HunYu/icon").GetComponent<UISprite>().spriteName);
        Assert.StartsWith("23:59:", Label("Fane/HunYu/WarDrumTime"));
        string time = Label("Fane/HunYu/WarDrumTime");
        game.StepUntil(() => Label("Fane/HunYu/WarDrumTime") != time);

        Commands.Click("Fane/HunYu/ReChoose");
        Commands.Click("main/Camera/MessagePanel/Button1");
        Assert.NotNull(Commands.Find("Fane/Choose/primary"));
        Commands.Click("main/Camera/DragMenu/Return");
        Assert.NotNull(Commands.Find("Fane/HunYu/WarDrumTime"));
        Assert.Null(Commands.Find("Fane/Choose"));
        Commands.Click("main/Camera/DragMenu/Return");
        ReachHub(game);
    }

    [Fact]
    public void AltarUpgradedToItsNextLevelUntilHonourRunsShort()
    {
        EnterAsNewGuest(game, 12);
        Open(game, "Temple", "Altar", Level.Fane);
        game.StepUntil(() => Commands.Find("Fane/Altar/Attack/Label_Value") != null && Label("Fane/Altar/Attack/Label_Value") == "10");
        Assert.Equal("0", Label("Fane/Altar/honour"));
        Commands.Click("Fane/Altar/Attack/Upgrade");
        game.StepUntil(() => Label("Fane/Altar/Attack/Label_Value") == "20");
        Assert.Equal("100", Label("Fane/Altar/Attack/Label_Cost"));
        Assert.Equal("10", Label("Fane/Altar/Hp/Label_Value"));
        Commands.Click("Fane/Altar/Attack/Upgrade");
        Assert.Equal("荣誉值不足！", Toast());

        Commands.Click("Fane/Altar/shu");
        Assert.Equal("Stamp_2", Commands.Find("Fane/Altar/Attack/Img_Camp").GetComponent<UISprite>().spriteName);
        Assert.Equal("10", Label("Fane/Altar/Attack/Label_Value"));
        Assert.Null(Commands.Find("Fane/Altar/wei/selected"));
    }

    /// <summary>
    /// Plays a new guest in through the Login scene, as EnterAsGuest does but under a name of its
    /// own (the offered names repeat), its character made at the given level.
    /// </summary>
    internal static void EnterAsNewGuest(BootedGame game, short level)
    {
        PlayerPrefs.DeleteKey(PlayerPrefsKey.Guest.ToString());
        game.Server.NewCharacterLevel = level;
        LoginMain shown = LoginMain.Instance;
        main.Instance.LoadLeveL(Level.Login);
        game.StepUntil(() => LoginMain.Instance != shown && LeveLManager.Instance.CurrentLevel == Level.Login);
        Commands.Click("Login/GuestLogin/Start");
        CreateCharacterControler create = LoginMain.Instance.CreateCharacterControler;
        game.StepUntil(() => create.gameObject.activeSelf && create.PetName != "");
        string name = "Temple" + ++guests;
        Commands.Type("Login/CreateCharacter/PetName", name);
        Commands.Click("Login/CreateCharacter/Create");
        game.StepUntil(() => main.Instance.playInfo.name == name && LoginMain.Instance.GameActController.gameObject.activeSelf);
        game.Server.NewCharacterLevel = 1;
    }
    static int guests;

    /// <summary>
    /// Remembers the guest played before the test again.
    /// </summary>
    internal static void RememberGuest(string guest)
    {
        if (guest == "")
            PlayerPrefs.DeleteKey(PlayerPrefsKey.Guest.ToString());
        else
            PlayerPrefs.SetString(PlayerPrefsKey.Guest.ToString(), guest);
    }

    /// <summary>
    /// From the hub, once it has opened, the side menu's button and its sub-menu's button for the
    /// sub-screen, until the level is loaded and its side menu shown.
    /// </summary>
    internal static void Open(BootedGame game, string menu, string subScreen, Level level)
    {
        main.Instance.LoadLeveL(Level.Interface);
        ReachHub(game);
        Assert.True(Commands.Click("main/Camera/DragMenu/Controler/" + menu));
        Assert.True(Commands.Click("main/Camera/DragMenu/Secondary/" + menu + "/" + subScreen));
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == level && DragMenuMain.Instance.ButtonRetrun.activeSelf);
    }

    /// <summary>
    /// Until the hub shows with its side menu and has its own requests answered, the last of
    /// them sent when its opening tween ends.
    /// </summary>
    internal static void ReachHub(BootedGame game)
    {
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Interface && DragMenuMain.Instance.DragMenuControlerIsShow());
        game.StepUntil(() => !main.Instance.LevelAnimTexture.GetComponent<TweenScale>().enabled);
        DateTime answered = DateTime.Now.AddSeconds(0.5);
        game.StepUntil(() => DateTime.Now > answered);
    }

    /// <summary>
    /// The toast's text while it shows.
    /// </summary>
    internal static string Toast()
    {
        GameObject box = main.Instance.MessageBoxPanel;
        return box.activeSelf ? box.GetComponentInChildren<UILabel>().text : "";
    }

    internal static string Label(string path)
    {
        GameObject go = Commands.Find(path);
        Assert.NotNull(go);
        return go.GetComponent<UILabel>().text;
    }
}
