/*
 * Checks the state the BootedGame fixture leaves after starting the game: the level it booted
 * into, the chosen server, a live connection whose heartbeat keeps arriving, and the row counts of
 * the config tables. Unlike the other test classes, this class does not touch the guest setting,
 * so it has no Dispose.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The start: the server list downloaded, the config tables read, the Login level loaded and the
/// game server connected, with its heartbeat.
/// </summary>
[Collection("Game")]
public class StartTests
{
    BootedGame game;

    public StartTests(BootedGame game)
    {
        this.game = game;
    }

    [Fact]
    public void BootReachesAConnectedLoginScreenAndKeepsItsHeartbeat()
    {
        Assert.Equal("Scene1_Login", game.BootLevel);
        Assert.Equal(Level.Login, game.BootCurrentLevel);
        Assert.Equal("127.0.0.1", main.Instance.ChooseServer.serverip);
        // Heartbeats are counted as messages with id 0 and sub-id 0. Stepping until the count
        // grows proves that at least one more arrived after the test began.
        int beats = game.Server.Received.Count(m => m.GetId() == 0 && m.GetSubId() == 0);
        game.StepUntil(() => game.Server.Received.Count(m => m.GetId() == 0 && m.GetSubId() == 0) > beats);
        Assert.True(game.Connected);
        Assert.False(main.Instance.LoseConnect.activeSelf);
    }

    [Fact]
    public void BootReadsEveryConfigTable()
    {
        ConfigManager config = ConfigManager.Instance;
        // Waits until these three tables have rows before any count is read.
        game.StepUntil(() => config.MapDataDic.Count > 0 && config.TaskDataDic.Count > 0 && config.GameActDataDic.Count > 0);
        // The expected counts line up by position with the tables listed below, so a row added to
        // or removed from one table changes exactly one number.
        Assert.Equal(new int[] { 4, 2, 4, 25, 5, 5, 2, 2, 16, 12, 4, 12, 4, 2, 1, 9, 3, 3, 10, 15, 30, 2, 16, 14, 4, 3, 2, 3, 4, 3, 7, 13, 2, 2, 2, 2, 31, 5, 3, 3, 10, 4 },
            new int[] {
                config.SkillDataDic.Count, config.BuffDataDic.Count, config.EffectDataDic.Count, config.CardAttributeDic.Count,
                config.CardLevelDic.Count, config.MagicLevelDic.Count, config.UpStarDic.Count, config.TransMigrationDic.Count,
                config.HeroDic.Count, config.MapDataDic.Count, config.TaskDataDic.Count, config.MainMenuConfigDic.Count,
                config.HuntCoseCoinDic.Count, config.RechargeList.Count, config.ShopListCard.Count, config.ShopListItem.Count,
                config.DrawCardDataList.Count, config.PvPRewardList.Count, config.MagicDataDic.Count, config.RewardDataDic.Count,
                config.HunYuDic.Count, config.MagicChangeDic.Count, config.AltarDic.Count, config.NewHelperDic.Count,
                config.SkillDesDic.Count, config.CardHandBookList.Count, config.MagicHandBookList.Count, config.ikkitousenDic.Count,
                config.yqdqdarwcardcostDic.Count, config.WardrumDataDic.Count, config.ItemSaleDic.Count, config.TdEffectDic.Count,
                config.EffectSoundDic.Count, config.GameActDataDic.Count, config.OnlineRewardData.Count, config.LevelRewardData.Count,
                config.LoginRewardData.Count, config.ActRewardData.Count, config.GiftDataDic.Count, config.AccumulateDataList.Count,
                config.itemDic.Count, config.ARideShopItemDic.Count,
            });
        // Beyond the counts, one value inside CardLevelDic and the size of one NewHelperDic entry
        // pin down nested contents.
        Assert.Equal(460u, config.CardLevelDic[5][6]);
        Assert.Equal(8, config.NewHelperDic[1].Count);
    }
}
