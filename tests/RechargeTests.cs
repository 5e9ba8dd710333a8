/*
 * Opens the recharge list from the header's diamond Add button and waits until it holds one row
 * per RechargeList entry. It then buys one item and, after a wait, checks that diamonds and the
 * server fixture's message count are unchanged.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A recharge: with no platform billing the purchase stays unpaid, and the game is not told of one.
/// </summary>
[Collection("Game")]
public class RechargeTests : IDisposable
{
    BootedGame game;
    string guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());

    public RechargeTests(BootedGame game)
    {
        this.game = game;
    }

    public void Dispose()
    {
        game.RememberGuest(guest);
    }

    [Fact]
    public void RechargeFromTheHeadersIngotsStaysUnpaid()
    {
        game.EnterHub(1);
        uint diamonds = main.Instance.playInfo.diamond;
        // Messages with id 0 are left out, because StartTests counts those with sub-id 0 as the
        // heartbeat that keeps arriving.
        int sent = game.Server.Received.Count(m => m.GetId() != 0);
        Assert.True(Commands.Click("Interface/HeadControler/diamond/Add"));
        game.StepUntil(() => RechargeControler.Instance.itemGrid.transform.childCount == ConfigManager.Instance.RechargeList.Count);

        Assert.True(Commands.Click("main/Camera/Recharge(Clone)/itemGrid/RechargeItem(Clone)[1]/Buy"));
        game.Wait(2);

        Assert.Equal(diamonds, main.Instance.playInfo.diamond);
        Assert.Equal(sent, game.Server.Received.Count(m => m.GetId() != 0));
    }
}
