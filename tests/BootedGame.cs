using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The program started as the example starts it, against the game server's stand-in on free
/// ports; the config host is reached through http_proxy, as on the command line.
/// </summary>
public class BootedGame : IDisposable
{
    public readonly GameServer Server;
    public readonly string BootLevel;
    public readonly Level BootCurrentLevel;
    int m_Characters;

    public BootedGame()
    {
        FrameLoop.Reset();
        int gamePort = FreePort();
        int httpPort = FreePort();
        Server = new GameServer(gamePort, httpPort, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"));
        Server.NewCharacterGuide = 0;     //no tutorial unless a test asks for one
        Server.Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + httpPort);
        Scenes.BuildBoot();
        StepUntil(() => LoginMain.Instance != null && Connected);
        BootLevel = Application.loadedLevelName;
        BootCurrentLevel = LeveLManager.Instance.CurrentLevel;
    }

    /// <summary>
    /// Plays a guest through the Login scene as a user does: the start button, then the create
    /// button with the offered name and a number, until the character is in the lobby. The Login
    /// level is loaded first where another level is showing, or another Login panel than the
    /// guest's or the notice board.
    /// </summary>
    public void EnterAsGuest()
    {
        LoginMain shown = LoginMain.Instance;
        if (LeveLManager.Instance.CurrentLevel != Level.Login || !shown.GuestLoginControler.gameObject.activeSelf && !shown.GameActController.gameObject.activeSelf)
            LoadLogin();
        Commands.Click("Login/GuestLogin/Start");
        CreateCharacterControler create = LoginMain.Instance.CreateCharacterControler;
        StepUntil(() => (create.gameObject.activeSelf && create.PetName != "") || Entered);
        if (!Entered)
        {
            // The offered names come round again: a number keeps each new character's free.
            string name = create.PetName + ++m_Characters;
            Commands.Type("Login/CreateCharacter/PetName", name);
            Commands.Click("Login/CreateCharacter/Create");
            StepUntil(() => Entered && main.Instance.playInfo.name == name);
        }
    }

    /// <summary>
    /// Plays a new guest in, as EnterAsGuest does, under a name of its own, its character made at
    /// the given level: the game forgets the last guest, as on a new device, and the Login level
    /// is loaded anew, so the click lands on its new guest panel.
    /// </summary>
    public void EnterAsNewGuest(short level)
    {
        PlayerPrefs.DeleteKey(PlayerPrefsKey.Guest.ToString());
        Server.NewCharacterLevel = level;
        try
        {
            LoadLogin();
            EnterAsGuest();
        }
        finally
        {
            Server.NewCharacterLevel = 1;
        }
    }

    /// <summary>
    /// Remembers the guest played before the test again.
    /// </summary>
    public void RememberGuest(string guest)
    {
        if (guest == "")
            PlayerPrefs.DeleteKey(PlayerPrefsKey.Guest.ToString());
        else
            PlayerPrefs.SetString(PlayerPrefsKey.Guest.ToString(), guest);
    }

    /// <summary>
    /// The Login level loaded anew: a new connection, not logged in, on the guest panel.
    /// </summary>
    public void LoadLogin()
    {
        LoginMain old = LoginMain.Instance;
        main.Instance.LoadLeveL(Level.Login);
        StepUntil(() => LoginMain.Instance != old && LeveLManager.Instance.CurrentLevel == Level.Login && Connected);
    }

    /// <summary>
    /// A new guest with a character of the given level goes in and presses the notice board's OK,
    /// which loads the hub; it shows the day's login lottery and, once the hub has its requests
    /// answered, the present button for the new character's gift box (not asked for while the
    /// tutorial runs).
    /// </summary>
    public void EnterHub(short level)
    {
        EnterAsNewGuest(level);
        Commands.Click("Login/GameAct/OK");
        ReachHub();
        GameObject present = InterfaceMain.Instance.presentButton;
        StepUntil(() => (main.Instance.HelperManager.StartHelper || present.activeSelf) && !main.Instance.LoadingCirclePanel.activeSelf);
    }

    /// <summary>
    /// Until the hub shows with its side menu and has its own requests answered, the last of
    /// them sent when its opening tween ends.
    /// </summary>
    public void ReachHub()
    {
        StepUntil(() => InterfaceMain.Instance != null && LeveLManager.Instance.CurrentLevel == Level.Interface && DragMenuMain.Instance.DragMenuControlerIsShow());
        StepUntil(() => !main.Instance.LevelAnimTexture.GetComponent<TweenScale>().enabled);
        DateTime answered = DateTime.Now.AddSeconds(0.5);
        StepUntil(() => DateTime.Now > answered);
    }

    /// <summary>
    /// From the hub, once it has opened, the side menu's button and its sub-menu's button for the
    /// sub-screen, until the level is loaded and its side menu shown.
    /// </summary>
    public void Open(string menu, string subScreen, Level level)
    {
        main.Instance.LoadLeveL(Level.Interface);
        ReachHub();
        Assert.True(Commands.Click("main/Camera/DragMenu/Controler/" + menu));
        Assert.True(Commands.Click("main/Camera/DragMenu/Secondary/" + menu + "/" + subScreen));
        StepUntil(() => LeveLManager.Instance.CurrentLevel == level && DragMenuMain.Instance.ButtonRetrun.activeSelf);
    }

    /// <summary>
    /// The text of the label at the path, which must be showing.
    /// </summary>
    public string Text(string path)
    {
        GameObject go = Commands.Find(path);
        Assert.NotNull(go);
        return go.GetComponent<UILabel>().text;
    }

    /// <summary>
    /// The name of the sprite at the path.
    /// </summary>
    public string Sprite(string path)
    {
        return Commands.Find(path).GetComponent<UISprite>().spriteName;
    }

    /// <summary>
    /// The toast's text while it shows.
    /// </summary>
    public string Toast()
    {
        GameObject box = main.Instance.MessageBoxPanel;
        return box.activeSelf ? box.GetComponentInChildren<UILabel>().text : "";
    }

    /// <summary>
    /// Runs frames until the seconds of game time have passed, as a player takes a moment before
    /// the next tap.
    /// </summary>
    public void Wait(float seconds)
    {
        float end = Time.time + seconds;
        StepUntil(() => Time.time > end);
    }

    /// <summary>
    /// Draws the login lottery that a character's first hub of the day shows, and taps it away
    /// once drawn, as a player does; its closing asks for the gift box again.
    /// </summary>
    public LoginRewardManager DrawLoginLottery()
    {
        const string lottery = "Interface/Layer3Anchor/LoginReward(Clone)";
        StepUntil(() => InterfaceMain.Instance.Layer3Anchor.GetComponentInChildren<LoginRewardManager>() != null);
        LoginRewardManager panel = InterfaceMain.Instance.Layer3Anchor.GetComponentInChildren<LoginRewardManager>();
        Commands.Click(lottery + "/loginRewardBtn");
        StepUntil(() => !panel.loginRewardBtn.gameObject.activeSelf);
        Commands.Click(lottery);
        StepUntil(() => !panel.gameObject.activeSelf);
        return panel;
    }

    bool Entered
    {
        get { return !string.IsNullOrEmpty(main.Instance.playInfo.name) && LoginMain.Instance.GameActController.gameObject.activeSelf; }
    }

    public bool Connected
    {
        get { return NetworkManager.Instance.NetworkClient != null && NetworkManager.Instance.NetworkClient.isConnect(); }
    }

    static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Runs frames of a thirtieth of a second until done holds, for at most 30 seconds.
    /// </summary>
    public void StepUntil(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "the game did not get there in 30 seconds");
            FrameLoop.Step(1f / 30);
            Thread.Sleep(2);
        }
    }

    public void Dispose()
    {
        FrameLoop.Quit();
        FrameLoop.Reset();
        Server.Stop();
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<BootedGame>
{
}
