/*
 * Drives the booted game through the hub's side menu. One test opens the Strengthen sub-menu and
 * follows its RoleStreng button to the Card level. The other clicks the Battle and Temple
 * sub-buttons after EnterHub(1) and expects only level-requirement toasts. Each test gets the
 * shared Game-collection BootedGame and hands back, in Dispose, the guest setting read at
 * construction.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The side menu's sub-menu: a sub-screen button sets the sub-screen and loads its level.
/// </summary>
[Collection("Game")]
public class MenuTests : IDisposable
{
    BootedGame game;
    /// <summary>
    /// Read once per test, since xUnit builds a new instance for each test, and passed back to
    /// game.RememberGuest in Dispose.
    /// </summary>
    string guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());

    public MenuTests(BootedGame game)
    {
        this.game = game;
    }

    public void Dispose()
    {
        game.RememberGuest(guest);
    }

    [Fact]
    public void SubMenuButtonLoadsTheSubScreensLevel()
    {
        main.Instance.LoadLeveL(Level.Interface);
        game.ReachHub();
        DragMenuMain.Instance.MenuButtonObj[(int)DragMenuType.Strengthen].SendMessage("OnClick");
        SecondaryControler secondary = DragMenuMain.Instance.SecondaryController;
        Assert.True(secondary.StrengthenMenu.activeInHierarchy);
        // The opened sub-menu is checked with activeInHierarchy, while the Temple one is checked
        // with activeSelf because it must stay switched off itself.
        Assert.False(secondary.TempleMenu.activeSelf);

        secondary.StrengthenMenu.transform.FindChild("RoleStreng").gameObject.SendMessage("OnClick");
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Card);
        Assert.Equal("Scene3_Card", Application.loadedLevelName);
        Assert.Equal(SecondaryButton.RoleStreng, main.Instance.GoSceneType);
        Assert.False(secondary.gameObject.activeSelf);
    }

    [Fact]
    public void BelowItsLevelTheArenaAndTheTempleSayTheLevelAndLoadNothing()
    {
        game.EnterHub(1);
        Commands.Click("main/Camera/DragMenu/Controler/Battle");
        Commands.Click("main/Camera/DragMenu/Secondary/Battle/Battle");
        Assert.Equal("你需要达到8级才能进行此操作.", game.Toast());
        // A hidden loading circle is the sign that no level load began.
        Assert.False(main.Instance.LoadingCirclePanel.activeSelf);
        Commands.Click("main/Camera/DragMenu/Secondary/Return");
        Commands.Click("main/Camera/DragMenu/Controler/Temple");
        foreach (string page in new string[] { "Soul", "Altar", "Wardrum" })
        {
            Assert.True(Commands.Click("main/Camera/DragMenu/Secondary/Temple/" + page));
            Assert.Equal("你需要达到12级才能进行此操作.", game.Toast());
            Assert.False(main.Instance.LoadingCirclePanel.activeSelf);
        }
    }
}
