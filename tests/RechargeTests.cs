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
        GameObject row = new GameObject("Recharge");
        row.AddComponent<RechargeItem>();
        BuyBtn buy = BootedGame.Child<BuyBtn>(row, "Buy");
        buy.currentType = BuyBtn.BuyType.recharge;

        buy.gameObject.SendMessage("OnClick");
        float end = Time.time + 2;
        game.StepUntil(() => Time.time > end);

        Assert.Equal(diamonds, main.Instance.playInfo.diamond);
        Assert.Equal(sent, game.Server.Received.Count(m => m.GetId() != 0));
    }
}
