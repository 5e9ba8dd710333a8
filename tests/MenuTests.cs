using UnityEngine;
using Xunit;

/// <summary>
/// The side menu's sub-menu: a sub-screen button sets the sub-screen and loads its level.
/// </summary>
[Collection("Game")]
public class MenuTests
{
    BootedGame game;

    public MenuTests(BootedGame game)
    {
        this.game = game;
    }

    [Fact]
    public void SubMenuButtonLoadsTheSubScreensLevel()
    {
        main.Instance.LoadLeveL(Level.Interface);
        game.ReachHub();
        DragMenuMain.Instance.MenuButtonObj[(int)DragMenuType.Strengthen].SendMessage("OnClick");
        SecondaryControler secondary = DragMenuMain.Instance.SecondaryController;
        Assert.True(secondary.StrengthenMenu.activeInHierarchy);
        Assert.False(secondary.TempleMenu.activeSelf);

        secondary.StrengthenMenu.transform.FindChild("RoleStreng").gameObject.SendMessage("OnClick");
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Card);
        Assert.Equal("Scene3_Card", Application.loadedLevelName);
        Assert.Equal(SecondaryButton.RoleStreng, main.Instance.GoSceneType);
        Assert.False(secondary.gameObject.activeSelf);
    }
}
