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
        {
            main.Instance.LoadLeveL(Level.Login);
            StepUntil(() => LoginMain.Instance != shown && LeveLManager.Instance.CurrentLevel == Level.Login);
        }
        Commands.Click("Login/GuestLogin/Start");
        CreateCharacterControler create = LoginMain.Instance.CreateCharacterControler;
        StepUntil(() => (create.gameObject.activeSelf && create.PetName != "") || Entered);
        if (!Entered)
        {
            // The offered names come round again: a number keeps each new character's free.
            Commands.Type("Login/CreateCharacter/PetName", create.PetName + ++m_Characters);
            Commands.Click("Login/CreateCharacter/Create");
            StepUntil(() => Entered);
        }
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
