using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A recharge: with no platform billing the purchase stays unpaid, and the game is not told of one.
/// </summary>
[Collection("Game")]
public class RechargeTests
{
    BootedGame game;

    public RechargeTests(BootedGame game)
    {
        this.game = game;
    }

    [Fact]
    public void RechargeClickBuysNothing()
    {
        game.EnterAsGuest();
        uint diamonds = main.Instance.playInfo.diamond;
        int sent = game.Server.Received.Count(m => m.GetId() != 0);
        main.Instance.ShowDiamondShop(true);
        game.StepUntil(() => RechargeControler.Instance != null && RechargeControler.Instance.itemGrid.transform.childCount > 0);

        Assert.True(Commands.Click("main/Camera/Recharge(Clone)/itemGrid/RechargeItem(Clone)/Buy"));
        float end = Time.time + 2;
        game.StepUntil(() => Time.time > end);

        Assert.Equal(diamonds, main.Instance.playInfo.diamond);
        Assert.Equal(sent, game.Server.Received.Count(m => m.GetId() != 0));
    }
}
