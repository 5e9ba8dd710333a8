/*
 * Drives the hunting-fate scene with clicks and frame stepping, and checks two things: the dice
 * table, and the hunting pack as it fills, auto-sells and hands gems to the exchange. The static
 * WinAtTheDice helper rolls once and collects. The hunting test calls it first so the guest has
 * gold to spend. xUnit builds the class once per test with the shared BootedGame of the "Game"
 * collection, so each test starts with a fresh instance. After the test, Dispose passes the guest
 * key read at construction back to RememberGuest.
 */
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
    /// <summary>
    /// Read from PlayerPrefs when xUnit builds the instance, before the test enters as a new guest.
    /// Dispose hands it to game.RememberGuest afterwards, whatever guest the test used.
    /// </summary>
    string guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());

    public FateTests(BootedGame game)
    {
        this.game = game;
    }

    public void Dispose()
    {
        game.RememberGuest(guest);
    }

    /// <summary>
    /// Rolls the dice once and collects: the stand-in's first roll is a straight, 30000 gold.
    /// </summary>
    internal static void WinAtTheDice(BootedGame game)
    {
        game.Open("Gamble", "Tavern", Level.HuntingFate);
        // The first click waits until the reward Number label exists and is non-empty, so the
        // table's data is on screen before any roll.
        game.StepUntil(() => Commands.Find("HuntingFate/Gamble/Reward/Number") != null && game.Text("HuntingFate/Gamble/Reward/Number") != "");
        // The same TryLuck button rolls first. Once its label sprite has turned to Label_Reward,
        // the second click collects.
        Commands.Click("HuntingFate/Gamble/TryLuck");
        game.StepUntil(() => game.Sprite("HuntingFate/Gamble/TryLuck/Label") == "Label_Reward");
        Commands.Click("HuntingFate/Gamble/TryLuck");
        // StepUntil keeps running frames until the toast matches this text exactly.
        game.StepUntil(() => game.Toast() == "获得30000金币");
    }

    [Fact]
    public void HuntingUntilThePackIsFullAndCollectingGivesSpellsAndGems()
    {
        game.EnterAsNewGuest(1);
        // The win gives the gold that the ten hunts spend. The guest holds 31000 after it, as the
        // dice test's gold label shows, and ends at 21000 after the hunts.
        WinAtTheDice(game);
        game.Open("Gamble", "ZhenTu", Level.HuntingFate);
        // Waits for the scene instance, its three gem data entries and the hidden loading circle
        // before the first hunt click.
        game.StepUntil(() => HuntingFateMain.Instance != null && HuntingFateMain.Instance.HuntinggemData.Length == 3 && !main.Instance.LoadingCirclePanel.activeSelf);
        // Each hunt fills slot i. The wait for that slot's label keeps the next click from landing
        // before the result is shown. The lambda captures i safely because StepUntil returns
        // before i changes.
        for (int i = 1; i <= 10; i++)
        {
            Commands.Click("main/Camera/DragMenu/Controler/HuntingFate_Hunting");
            game.StepUntil(() => game.Text("HuntingFate/Hunting/Slot" + i + "/Label_Thing") != "");
        }
        game.StepUntil(() => main.Instance.playInfo.gold == 21000);
        Assert.Equal("Magic1", game.Text("HuntingFate/Hunting/Slot1/Label_Thing"));
        Assert.Equal("蓝色的宝石", game.Text("HuntingFate/Hunting/Slot3/Label_Thing"));
        Assert.Equal("垃圾的宝石", game.Text("HuntingFate/Hunting/Slot6/Label_Thing"));
        // An eleventh hunt with all ten slots filled is refused with a toast instead of a result.
        Commands.Click("main/Camera/DragMenu/Controler/HuntingFate_Hunting");
        Assert.Equal("包裹已满!", game.Toast());

        // Snapshot of the spell pack. AutoSell must move four hunted spells into it, so the wait
        // is for magics + 4.
        uint magics = main.Instance.playInfo.magicCurPack;
        Commands.Click("main/Camera/DragMenu/Controler/HuntingFate_AutoSell");
        game.StepUntil(() => main.Instance.playInfo.magicCurPack == magics + 4);
        // The bracketed number picks the nth child with that name, counted from 1, as BuyItems'
        // FindIndex + 1 shows.
        Assert.Equal("X 2", game.Text("HuntingFate/Hunting/SaleResult/earnPanel/SaleItem(Clone)[3]/label_count"));
        Assert.Equal("金彩的宝石", game.Text("HuntingFate/Hunting/SaleResult/earnPanel/SaleItem(Clone)[5]/label_name"));
        Assert.Equal("垃圾的宝石", game.Text("HuntingFate/Hunting/SaleResult/salePanel/SaleItem(Clone)/label_name"));
        // Slot 1 is emptied once its item has been collected.
        Assert.Equal("", game.Text("HuntingFate/Hunting/Slot1/Label_Thing"));

        // Clicking the sale result closes it before the exchange page opens. The exchange counts
        // the gems kept, two of one kind and one of another.
        Commands.Click("HuntingFate/Hunting/SaleResult");
        Commands.Click("main/Camera/DragMenu/Controler/HuntingFate_ExChange");
        Assert.Equal("蓝色的宝石2个", game.Text("HuntingFate/ExChange/Gems0"));
        Assert.Equal("金彩的宝石1个", game.Text("HuntingFate/ExChange/Gems2"));
    }

    [Fact]
    public void DiceRolledHeldReRolledAndCollectedPayTheTablesGold()
    {
        game.EnterAsNewGuest(1);
        game.Open("Gamble", "Tavern", Level.HuntingFate);
        // Before any roll the Number label reads 10. After the roll it reads 9, so each roll
        // lowers it by one.
        game.StepUntil(() => Commands.Find("HuntingFate/Gamble/Reward/Number") != null && game.Text("HuntingFate/Gamble/Reward/Number") == "10");
        Assert.Equal("30000", game.Text("HuntingFate/Gamble/Reward/Order5pObj/Order5p"));

        Commands.Click("HuntingFate/Gamble/TryLuck");
        game.StepUntil(() => game.Sprite("HuntingFate/Gamble/TryLuck/Label") == "Label_Reward");
        // Die faces show as sprite names, so the roll's results are read from the Bet sprites.
        Assert.Equal("casino_1", game.Sprite("HuntingFate/Gamble/Dice1/Bet"));
        Assert.Equal("casino_5", game.Sprite("HuntingFate/Gamble/Dice5/Bet"));
        Assert.Equal("9", game.Text("HuntingFate/Gamble/Reward/Number"));
        // Clicking dice 2 to 5 holds them. Holding dice 1 as well would hold all five, which is
        // refused with a toast.
        for (int i = 2; i <= 5; i++)
            Commands.Click("HuntingFate/Gamble/Dice" + i);
        Commands.Click("HuntingFate/Gamble/Dice1");
        Assert.Equal("不可以全部锁定", game.Toast());

        // ChangePoint re-rolls only the unheld die 1. Held die 2 keeps its casino_2 face, and the
        // re-roll is paid in diamonds.
        Commands.Click("HuntingFate/Gamble/ChangePoint");
        game.StepUntil(() => game.Sprite("HuntingFate/Gamble/Dice1/Bet") == "casino_6");
        Assert.Equal("casino_2", game.Sprite("HuntingFate/Gamble/Dice2/Bet"));
        game.StepUntil(() => main.Instance.playInfo.diamond == 80);
        // TryLuck now collects. The gold label shows 31000, the guest's 1000 plus the 30000 prize.
        Commands.Click("HuntingFate/Gamble/TryLuck");
        game.StepUntil(() => game.Toast() == "获得30000金币");
        Assert.Equal("31000", game.Text("HuntingFate/Gamble/Reward/gold"));
    }
}
