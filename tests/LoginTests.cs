/*
 * Drives the Login scene through the shared BootedGame fixture: buttons are clicked and fields
 * typed by scene path, then frames are stepped until the game reaches the state under test. The
 * fixture is shared across the "Game" collection, so each test first brings the Login level back,
 * either through game.LoadLogin or through Register, EnterAsGuest or EnterWithAccount. Register,
 * CreateCharacter and EnterWithAccount chain: registering logs in and shows the create-character
 * panel, whose create button leads on to the notice board. Server-side effects are read from
 * game.Server, which is also stopped and started to make the client lose its connection.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The Login scene's jobs, played through its buttons against the server's stand-in: choose a
/// server, account login, guest start, register, create a character, log out, and what follows a
/// kick or a lost connection.
/// </summary>
[Collection("Game")]
public class LoginTests
{
    /// <summary>
    /// The one booted game for the collection; its server, scene and PlayerPrefs outlive each test,
    /// so every test uses accounts and character names of its own.
    /// </summary>
    BootedGame game;

    public LoginTests(BootedGame game)
    {
        this.game = game;
    }

    /// <summary>
    /// Loads Login anew so the guest panel's Register button is present, and types the password
    /// into both fields; it does not wait for the reply, so callers step until the panel they
    /// expect shows.
    /// </summary>
    void Register(string account, string password)
    {
        game.LoadLogin();
        Commands.Click("Login/GuestLogin/Register");
        Commands.Type("Login/Registered/Count", account);
        Commands.Type("Login/Registered/PassWork", password);
        Commands.Type("Login/Registered/PassWorkDouble", password);
        Commands.Click("Login/Registered/Register");
    }

    /// <summary>
    /// Waits for the panel because the login reply that opens it arrives over the network some
    /// frames after the click.
    /// </summary>
    void CreateCharacter(string name)
    {
        game.StepUntil(() => LoginMain.Instance.CreateCharacterControler.gameObject.activeSelf);
        Commands.Type("Login/CreateCharacter/PetName", name);
        Commands.Click("Login/CreateCharacter/Create");
    }

    /// <summary>
    /// Blanking the label after the match makes the next call wait for a newly shown toast rather
    /// than match the old text at once.
    /// </summary>
    void StepUntilMessage(string text)
    {
        game.StepUntil(() => game.Toast() == text);
        main.Instance.MessageBoxPanel.GetComponentInChildren<UILabel>().text = "";
    }

    [Fact]
    public void ChoosingAServerConnectsToIt()
    {
        game.LoadLogin();
        Commands.Click("Login/GuestLogin/Server");
        // The server rows are cloned in after the Server button is pressed; their labels are
        // compared in child order.
        game.StepUntil(() => LoginMain.Instance.ChooseServerControler.transform.childCount > 0);
        Assert.Equal(new string[] { "Local", "Localhost" }, LoginMain.Instance.ChooseServerControler.GetComponentsInChildren<UILabel>().Select(l => l.text));

        // Connected is asserted right after the click without stepping, so picking a server
        // reconnects within the click itself.
        Assert.True(Commands.Click("Login/ChooseServer/Server(Clone)[2]"));
        Assert.Equal("localhost", main.Instance.ChooseServer.serverip);
        Assert.True(game.Connected);
        Assert.NotNull(Commands.Find("Login/GuestLogin/Start"));

        Commands.Click("Login/GuestLogin/Server");
        Commands.Click("Login/ChooseServer/Server(Clone)[1]");
        Assert.Equal("127.0.0.1", main.Instance.ChooseServer.serverip);
        Assert.True(game.Connected);
    }

    [Fact]
    public void AccountLoginChecksItsFieldsAndEntersWithTheRightPassword()
    {
        // Makes account ann with character Ann, then reloads Login so the account panel is reached
        // from the guest panel.
        Register("ann", "secret1");
        CreateCharacter("Ann");
        game.StepUntil(() => LoginMain.Instance.GameActController.gameObject.activeSelf);
        game.LoadLogin();
        Commands.Click("Login/GuestLogin/Account");
        // Each attempt fixes the field the previous toast was about, so the three toasts come in
        // the order the checks run: account, then password, then the server's refusal.
        Commands.Type("Login/AccountLogin/Input_Account", " ");
        Commands.Click("Login/AccountLogin/Login");
        StepUntilMessage("账号不能为空");
        Commands.Type("Login/AccountLogin/Input_Account", "ann");
        Commands.Type("Login/AccountLogin/Input_Password", "");
        Commands.Click("Login/AccountLogin/Login");
        StepUntilMessage("密码不能为空");
        Commands.Type("Login/AccountLogin/Input_Password", "wrong1");
        Commands.Click("Login/AccountLogin/Login");
        StepUntilMessage("没有此账户或者密码错误!");

        Commands.Type("Login/AccountLogin/Input_Password", "secret1");
        Commands.Click("Login/AccountLogin/Login");
        game.StepUntil(() => LoginMain.Instance.GameActController.gameObject.activeSelf);
        Assert.Equal("Ann", main.Instance.playInfo.name);
        // A successful account login leaves no password key in PlayerPrefs.
        Assert.False(PlayerPrefs.HasKey(PlayerPrefsKey.PassWork.ToString()));
        Assert.Equal(new string[] { "Title1", "Title2" }, LoginMain.Instance.GameActController.DargPanel.GetComponentsInChildren<UILabel>().Select(l => l.text));
    }

    [Fact]
    public void GuestStartReachesTheNoticeBoardWhoseOkLoadsTheHub()
    {
        game.LoadLogin();
        game.EnterAsGuest();
        Assert.Null(Commands.Find("Login/GuestLogin"));
        // The second act row opens its detail view with Title2; clicking Info closes that view
        // again.
        Commands.Click("Login/GameAct/Panel/Act(Clone)[2]");
        Assert.Equal("Title2", LoginMain.Instance.GameActController.ShowManager.Titlelabel.text);
        Assert.NotEqual("", LoginMain.Instance.GameActController.ShowManager.Infolabel.text);
        Commands.Click("Login/GameAct/Info");
        Assert.Null(Commands.Find("Login/GameAct/Info"));

        Commands.Click("Login/GameAct/OK");
        // OK shows the loading bar at once, before the level change that is then awaited.
        Assert.NotNull(Commands.Find("Login/LoadingBar/LoadingPanel"));
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Interface);
    }

    [Fact]
    public void RegisteringLogsInWithTheTrimmedAccountAndATakenAccountIsRefused()
    {
        // The padded account reaches the server trimmed in the last login command received,
        // showing that registering logs straight in.
        Register(" bob ", "secret1");
        game.StepUntil(() => LoginMain.Instance.CreateCharacterControler.gameObject.activeSelf);
        stUserRequestLoginCmd login = game.Server.Received.OfType<stUserRequestLoginCmd>().Last();
        Assert.Equal(new object[] { "bob", "secret1" }, new object[] { login.name, login.password });
        Assert.False(PlayerPrefs.HasKey(PlayerPrefsKey.PassWork.ToString()));

        // The trimmed name is now taken: the tip label reports it and the account field is
        // emptied.
        Register("bob", "secret2");
        UILabel tip = LoginMain.Instance.RegisteredControler.transform.FindChild("CountTip").GetComponent<UILabel>();
        game.StepUntil(() => tip.text == "该账户已被注册");
        Assert.Equal("", LoginMain.Instance.RegisteredControler.Count);
    }

    [Fact]
    public void CreatingACharacterSendsTheChosenHeroineAndATakenNameIsRefused()
    {
        Register("cat", "secret1");
        game.StepUntil(() => LoginMain.Instance.CreateCharacterControler.gameObject.activeSelf);
        // Choosing Character2 shows the Selected marker; the head asserted below is what playInfo
        // holds after that choice.
        Commands.Click("Login/CreateCharacter/Character2");
        Assert.NotNull(Commands.Find("Login/CreateCharacter/Selected"));
        CreateCharacter("Cat");
        game.StepUntil(() => LoginMain.Instance.GameActController.gameObject.activeSelf);
        Assert.Equal(10000101u, main.Instance.playInfo.head);

        // A second account reuses the name Cat; after the toast the create panel stays open for
        // another try.
        Register("dan", "secret1");
        CreateCharacter("Cat");
        StepUntilMessage("已存在相同角色名！");
        Assert.True(LoginMain.Instance.CreateCharacterControler.gameObject.activeSelf);
    }

    [Fact]
    public void LoggingOutFromTheHubsMenuGoesBackToTheGuestPanelOnANewConnection()
    {
        game.EnterAsGuest();
        Commands.Click("Login/GameAct/OK");
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Interface && InterfaceMain.Instance != null);
        // Kept to check below that logging out closed the old connection while a new one was
        // opened.
        NetworkClient old = NetworkManager.Instance.NetworkClient;
        Commands.Click("Interface/Menu");
        Assert.True(Commands.Click("Interface/MenuControler/Logout"));
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Login && game.Connected);
        Assert.NotNull(Commands.Find("Login/GuestLogin/Start"));
        Assert.Null(old.m_Socket);
        Assert.Null(main.Instance.playInfo.name);
    }

    /// <summary>
    /// A character made on a new account, on the notice board, with its login saved.
    /// </summary>
    void EnterWithAccount(string account)
    {
        // The character is named with the upper-cased account, so hal becomes HAL, which the
        // reconnect test checks.
        Register(account, "secret1");
        CreateCharacter(account.ToUpper());
        game.StepUntil(() => LoginMain.Instance.GameActController.gameObject.activeSelf);
    }

    /// <summary>
    /// The lost-connection prompt's button, pressed once its 3 seconds have passed.
    /// </summary>
    void Reconnect()
    {
        // Waits 3.5 seconds of game time, leaving a margin past the prompt's 3 seconds before its
        // button is pressed.
        game.Wait(3.5f);
        Commands.Click("main/Camera/LoseConnect");
    }

    [Fact]
    public void LoggingInFromASecondClientKicksTheFirstBackToTheLoginPanel()
    {
        EnterWithAccount("gil");
        // A second client on the same NetworkManager and protocol factory logs in as gil directly,
        // which makes the server drop the first session.
        NetworkClient second = new NetworkClient();
        second.Init(NetworkManager.Instance, NetworkManager.Instance.m_ProtocolFactory);
        second.Connect(main.Instance.ChooseServer.serverip, main.Instance.ChooseServer.serverport);
        stUserRequestLoginCmd login = new stUserRequestLoginCmd();
        login.name = "gil";
        login.password = "secret1";
        second.Send(login);
        game.StepUntil(() => main.Instance.LoseConnect.activeSelf);
        Assert.Equal("此账号已在别处登陆\n,将退出游戏", main.Instance.LoseConnect.GetComponent<LoseConnect>().Mes.text);
        Assert.Null(main.Instance.playInfo.name);

        LoginMain kicked = LoginMain.Instance;
        Reconnect();
        // After a kick the reconnect opens a new Login scene on the guest panel instead of logging
        // back in.
        game.StepUntil(() => LoginMain.Instance != kicked && game.Connected);
        Assert.NotNull(Commands.Find("Login/GuestLogin/Start"));
        Assert.False(main.Instance.LoseConnect.activeSelf);
        // Closes the second client so later tests do not run with gil logged in elsewhere.
        second.DisconnectNow();
    }

    [Fact]
    public void ReconnectingAfterALostConnectionLogsInAgainToTheNoticeBoard()
    {
        EnterWithAccount("hal");
        game.Server.Stop();
        game.StepUntil(() => main.Instance.LoseConnect.activeSelf);
        Assert.Equal("无法连接服务器\n请在信号良好的地方重试...", main.Instance.LoseConnect.GetComponent<LoseConnect>().Mes.text);
        game.Server.Start();

        Reconnect();
        // The saved login is used again, bringing HAL back to the notice board.
        game.StepUntil(() => main.Instance.playInfo.name == "HAL" && LoginMain.Instance.GameActController.gameObject.activeSelf);
        Assert.False(main.Instance.LoseConnect.activeSelf);
        // Exactly two act rows, matching the two titles, so logging in again does not add the list
        // a second time.
        Assert.Equal(2, LoginMain.Instance.GameActController.DargPanel.GetComponentsInChildren<GameActObjManager>().Length);
    }

    [Fact]
    public void ReconnectingWithNoSavedAccountGoesBackToTheGuestPanelOnOneSocket()
    {
        game.LoadLogin();
        game.EnterAsGuest();
        // Without a saved account name the reconnect cannot log in and falls back to the guest
        // panel.
        PlayerPrefs.DeleteKey(PlayerPrefsKey.UserName.ToString());
        game.Server.Stop();
        game.StepUntil(() => main.Instance.LoseConnect.activeSelf);
        game.Server.Start();

        LoginMain lost = LoginMain.Instance;
        Reconnect();
        // The client is read right after the press; the later null socket shows it was closed once
        // the new Login scene connected.
        NetworkClient reconnected = NetworkManager.Instance.NetworkClient;
        game.StepUntil(() => LoginMain.Instance != lost && game.Connected);
        Assert.NotNull(Commands.Find("Login/GuestLogin/Start"));
        Assert.Null(Commands.Find("Login/GameAct"));
        Assert.Null(reconnected.m_Socket);     //closed when the new Login scene connected
    }
}
