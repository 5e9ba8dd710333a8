using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The hub (Scene4_Interface): its header, side menu, confirm panel, stamina, tutorial, chat,
/// friends and bag, played through the example's scenes against the server's stand-in.
/// </summary>
[Collection("Game")]
public class HubTests
{
    BootedGame game;

    public HubTests(BootedGame game)
    {
        this.game = game;
    }

    /// <summary>
    /// A guest goes in and presses the notice board's OK, which loads the hub.
    /// </summary>
    void EnterHub()
    {
        game.EnterAsGuest();
        Commands.Click("Login/GameAct/OK");
        game.StepUntil(() => InterfaceMain.Instance != null && LeveLManager.Instance.CurrentLevel == Level.Interface && !main.Instance.LoadingCirclePanel.activeSelf);
    }

    static string Text(string path)
    {
        return Commands.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void HubOpensWithTheHeaderFromTheServersReply()
    {
        EnterHub();
        Player player = main.Instance.playInfo;
        Assert.Equal(player.name, Text("Interface/HeadControler/HeadPanel/Name"));
        Assert.Equal(player.level.ToString(), Text("Interface/HeadControler/HeadPanel/Level"));
        Assert.Equal(player.gold.ToString(), Text("Interface/HeadControler/gold"));
        Assert.Equal(player.diamond.ToString(), Text("Interface/HeadControler/diamond"));
        Assert.Equal(player.action + "/250", Text("Interface/ActControler/actValue"));
    }
}
