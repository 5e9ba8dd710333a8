/*
 * Plays the temple's three pages as a fresh guest entered with game.EnterAsNewGuest(12), each page
 * opened through game.Open with the Temple menu, a page name and Level.Fane. Each test clicks
 * named UI paths, steps until an object or label appears, and checks labels, sprites and toasts.
 * The tests cover choosing and upgrading a soul jade, buying a war drum and leaving it, and
 * upgrading an altar stat until honour runs out.
 */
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
        game.RememberGuest(guest);
    }

    [Fact]
    public void SoulJadeChosenBoughtAndUpgraded()
    {
        // 12 matches the level that MenuTests' toasts demand for the Temple pages, so here the
        // page opens instead of refusing.
        game.EnterAsNewGuest(12);
        game.Open("Temple", "Soul", Level.Fane);
        game.StepUntil(() => Commands.Find("Fane/Choose/primary/Open/OpenDes") != null);
        Assert.Equal("openNeed0", game.Sprite("Fane/Choose/primary/Open/OpenDes"));
        Commands.Click("Fane/Choose/primary");
        Assert.Equal("确定免费获得凡品魂玉吗？", game.Text("main/Camera/MessagePanel/Label"));
        Commands.Click("main/Camera/MessagePanel/Button1");
        game.StepUntil(() => Commands.Find("Fane/HunYu/Lvel/Label") != null);
        Assert.Equal("LV1", game.Text("Fane/HunYu/Lvel/Label"));
        Assert.Equal("聚魂还需要100将魂", game.Text("Fane/HunYu/jianghunNeed"));

        Commands.Click("Fane/HunYu/Upgrade");
        Assert.Equal("100", game.Text("Fane/HunYu/PopUp/Text"));
        Commands.Click("Fane/HunYu/PopUp/Confirm");
        game.Wait(0);
        Commands.Click("Fane/HunYu/BuyPanel/AddDiamond");
        Assert.Equal("+200将魂", game.Text("Fane/HunYu/BuyPanel/jianghuaCount2"));
        Assert.Equal("200", game.Text("Fane/HunYu/BuyPanel/consumeDiamond"));
        // AddDiamond raised the offer to +200 for 200 diamonds, one diamond per jiang-hun.
        // MinusDiamond brings it back to 100 for 100, the whole balance, which is why diamond
        // reaches 0 after the purchase.
        Commands.Click("Fane/HunYu/BuyPanel/MinusDiamond");
        Commands.Click("Fane/HunYu/BuyPanel/ByRmb");
        game.StepUntil(() => game.Toast() == "购买成功，增加100将魂值");
        game.StepUntil(() => main.Instance.playInfo.diamond == 0);
        Assert.Equal("0", game.Text("Fane/HunYu/diamond_"));
        Assert.Equal("当前魂玉已可升级", game.Text("Fane/HunYu/jianghunNeed"));

        Commands.Click("Fane/HunYu/BuyPanel/Close");
        Commands.Click("Fane/HunYu/Upgrade");
        game.StepUntil(() => game.Toast() == "当前魂玉升到2级");
        Assert.Equal("LV2", game.Text("Fane/HunYu/Lvel/Label"));
        // The upgrade spent the 100 jiang-hun bought, leaving bling_ at 0.
        Assert.Equal("0", game.Text("Fane/HunYu/bling_"));

        // Chosen again, the jade starts over and the jiang-hun it took comes back.
        Commands.Click("Fane/HunYu/ReChoose");
        Commands.Click("main/Camera/MessagePanel/Button1");
        game.StepUntil(() => Commands.Find("Fane/Choose/primary") != null);
        Commands.Click("Fane/Choose/primary");
        Commands.Click("main/Camera/MessagePanel/Button1");
        game.StepUntil(() => Commands.Find("Fane/HunYu/Lvel/Label") != null);
        Assert.Equal("LV1", game.Text("Fane/HunYu/Lvel/Label"));
        Assert.Equal("100", game.Text("Fane/HunYu/bling_"));
    }

    [Fact]
    public void WarDrumBoughtCountsDownAndBackReturnsToItFromARechoice()
    {
        game.EnterAsNewGuest(12);
        game.Open("Temple", "Wardrum", Level.Fane);
        game.StepUntil(() => Commands.Find("Fane/Choose/advance") != null);
        Commands.Click("Fane/Choose/advance");
        Commands.Click("main/Camera/MessagePanel/Button1");
        // The countdown label exists before it has text, so the wait needs both conditions.
        game.StepUntil(() => Commands.Find("Fane/HunYu/WarDrumTime") != null && game.Text("Fane/HunYu/WarDrumTime") != "");
        Assert.Equal("zhangu2", game.Sprite("Fane/HunYu/icon"));
        // A fresh drum counts down from just under 24 hours; the label changing below shows the
        // countdown is ticking.
        Assert.StartsWith("23:59:", game.Text("Fane/HunYu/WarDrumTime"));
        string time = game.Text("Fane/HunYu/WarDrumTime");
        game.StepUntil(() => game.Text("Fane/HunYu/WarDrumTime") != time);

        Commands.Click("Fane/HunYu/ReChoose");
        Commands.Click("main/Camera/MessagePanel/Button1");
        Assert.NotNull(Commands.Find("Fane/Choose/primary"));
        // After a rechoice, the first Return goes from the Choose screen back to the running drum
        // rather than leaving the temple; only the second Return leaves, and game.ReachHub
        // follows.
        Commands.Click("main/Camera/DragMenu/Return");
        Assert.NotNull(Commands.Find("Fane/HunYu/WarDrumTime"));
        Assert.Null(Commands.Find("Fane/Choose"));
        Commands.Click("main/Camera/DragMenu/Return");
        game.ReachHub();
    }

    [Fact]
    public void AltarUpgradedToItsNextLevelUntilHonourRunsShort()
    {
        game.EnterAsNewGuest(12);
        game.Open("Temple", "Altar", Level.Fane);
        game.StepUntil(() => Commands.Find("Fane/Altar/Attack/Label_Value") != null && game.Text("Fane/Altar/Attack/Label_Value") == "10");
        Assert.Equal("0", game.Text("Fane/Altar/honour"));
        Commands.Click("Fane/Altar/Attack/Upgrade");
        // At 0 honour the first upgrade still goes through, raising attack from 10 to 20. The cost
        // label then reads 100, which 0 honour cannot pay, hence the refusal below.
        game.StepUntil(() => game.Text("Fane/Altar/Attack/Label_Value") == "20");
        Assert.Equal("100", game.Text("Fane/Altar/Attack/Label_Cost"));
        Assert.Equal("10", game.Text("Fane/Altar/Hp/Label_Value"));
        Commands.Click("Fane/Altar/Attack/Upgrade");
        Assert.Equal("荣誉值不足！", game.Toast());

        Commands.Click("Fane/Altar/shu");
        // Switching to shu shows its own stamp and an attack value of 10, and drops wei's selected
        // marker, so each camp keeps separate altar levels.
        Assert.Equal("Stamp_2", game.Sprite("Fane/Altar/Attack/Img_Camp"));
        Assert.Equal("10", game.Text("Fane/Altar/Attack/Label_Value"));
        Assert.Null(Commands.Find("Fane/Altar/wei/selected"));
    }
}
