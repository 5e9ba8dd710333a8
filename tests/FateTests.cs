using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The HuntingFate scene, reached from the hub's side menu: hunting until the pack is full and
/// collecting, and the dice.
/// </summary>
[Collection("Game")]
public class FateTests : IDisposable
{
    BootedGame game;
    string guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());

    public FateTests(BootedGame game)
    {
        this.game = game;
    }

    public void Dispose()
    {
        TempleTests.ForgetNewGuest(guest);
    }

    [Fact]
    public void HuntingUntilThePackIsFullAndCollectingGivesSpellsAndGems()
    {
        TempleTests.EnterAsNewGuest(game, 1);
        TempleTests.Open(game, "Gamble", "ZhenTu", Level.HuntingFate);
        game.StepUntil(() => HuntingFateMain.Instance != null && HuntingFateMain.Instance.HuntinggemData.Length == 3 && !main.Instance.LoadingCirclePanel.activeSelf);
        for (int i = 1; i <= 10; i++)
        {
            Commands.Click("main/Camera/DragMenu/Controler/HuntingFate_Hunting");
            game.StepUntil(() => TempleTests.Label("HuntingFate/Hunting/Slot" + i + "/Label_Thing") != "");
        }
        Assert.Equal("Magic1", TempleTests.Label("HuntingFate/Hunting/Slot1/Label_Thing"));
        Assert.Equal("蓝色的宝石", TempleTests.Label("HuntingFate/Hunting/Slot3/Label_Thing"));
        Assert.Equal("垃圾的宝石", TempleTests.Label("HuntingFate/Hunting/Slot6/Label_Thing"));
        Commands.Click("main/Camera/DragMenu/Controler/HuntingFate_Hunting");
        Assert.Equal("包裹已满!", TempleTests.Label("main/Camera/MessageBox/Label"));

        uint magics = main.Instance.playInfo.magicCurPack;
        Commands.Click("main/Camera/DragMenu/Controler/HuntingFate_AutoSell");
        game.StepUntil(() => main.Instance.playInfo.magicCurPack == magics + 4);
        Assert.Equal("X 2", TempleTests.Label("HuntingFate/Hunting/SaleResult/earnPanel/SaleItem(Clone)[3]/label_count"));
        Assert.Equal("金彩的宝石", TempleTests.Label("HuntingFate/Hunting/SaleResult/earnPanel/SaleItem(Clone)[5]/label_name"));
        Assert.Equal("垃圾的宝石", TempleTests.Label("HuntingFate/Hunting/SaleResult/salePanel/SaleItem(Clone)/label_name"));
        Assert.Equal("", TempleTests.Label("HuntingFate/Hunting/Slot1/Label_Thing"));

        Commands.Click("HuntingFate/Hunting/SaleResult");
        Commands.Click("main/Camera/DragMenu/Controler/HuntingFate_ExChange");
        Assert.Equal("蓝色的宝石2个", TempleTests.Label("HuntingFate/ExChange/Gems0"));
        Assert.Equal("金彩的宝石1个", TempleTests.Label("HuntingFate/ExChange/Gems2"));
    }
}
