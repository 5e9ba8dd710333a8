/*
 * Plays the hub's reward panels with a character entered through game.EnterHub(1). Each test
 * clicks a path of named UI objects, steps until the expected label, sprite or toast appears, and
 * checks the outcome. ShowsGift recognizes a granted gift by matching the reward popup's first
 * icon to the config icon of the gift's first reward. Sent<T> counts the messages of one type that
 * the server fixture received, so a refused claim can be shown to have sent nothing.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The hub's reward panels (Scene4_Interface): tasks, the reward centre, activity points, the gift
/// code, the login lottery, the gift box and the hot activities, played by a new character through
/// the example's scenes against the server's stand-in.
/// </summary>
[Collection("Game")]
public class RewardTests : IDisposable
{
    BootedGame game;
    string guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());

    public RewardTests(BootedGame game)
    {
        this.game = game;
    }

    public void Dispose()
    {
        game.RememberGuest(guest);
    }

    /// <summary>
    /// The reward popup showing the gift's first reward.
    /// </summary>
    bool ShowsGift(uint giftID)
    {
        // The popup's first slot is expected to hold the gift's first reward, so only RewardId[0]
        // is looked up in RewardDataDic for its icon name.
        uint first = ConfigManager.Instance.GiftDataDic[giftID].RewardId[0];
        // The && keeps RewardManagerList from being read while the popup is hidden.
        return main.Instance.GetRewardController.gameObject.activeSelf
            && main.Instance.GetRewardController.RewardManagerList[0].icon.spriteName == ConfigManager.Instance.RewardDataDic[first].iconame;
    }

    int Sent<T>()
    {
        // The is test counts messages of T and of any type derived from it.
        return game.Server.Received.Count(m => m is T);
    }

    [Fact]
    public void TasksListTheCharactersTasksByTab()
    {
        game.EnterHub(1);
        Assert.True(Commands.Click("Interface/Achievement"));
        Transform grid = InterfaceMain.Instance.AchievementControler.itemGrid.transform;
        game.StepUntil(() => grid.childCount == 1);
        Assert.Equal("Task1", game.Text("Interface/AchievementControler/taskPanel/itemGrid/Task(Clone)/Label_Time"));
        Assert.Equal("进行中", game.Text("Interface/AchievementControler/taskPanel/itemGrid/Task(Clone)/Label_Mark"));

        Commands.Click("Interface/AchievementControler/TaskEveryDay");
        // Asserted without stepping, because switching tabs must refill the grid within the click.
        Assert.Equal(1, grid.childCount);
        Assert.Equal("Task3", game.Text("Interface/AchievementControler/taskPanel/itemGrid/Task(Clone)/Label_Time"));
    }

    [Fact]
    public void RewardCentreGivesTodaysLoginReward()
    {
        game.EnterHub(1);
        Commands.Click("Interface/GameReward");
        Commands.Click("Interface/GameRewardManager/LoginReward");
        // Rows are numbered from 1 in the path, while LoginRewardData is indexed from 0. On the
        // 5th of the month, the row is [5] and its gift is LoginRewardData[4].
        string today = "Interface/GameRewardManager/LoginRewardPanel/DargPanel/LevelRewardObj(Clone)[" + DateTime.Now.Day + "]";
        Assert.True(Commands.Click(today + "/GetButton"));

        Assert.Equal("hadGet", game.Sprite(today + "/Tip"));
        game.StepUntil(() => ShowsGift(ConfigManager.Instance.LoginRewardData[DateTime.Now.Day - 1].GiftId));
    }

    [Fact]
    public void OnlineRewardBeforeItsTimeIsNotUp()
    {
        game.EnterHub(1);
        Commands.Click("Interface/GameReward");
        Commands.Click("Interface/GameRewardManager/TimeReward");
        int claims = Sent<stUserTakeEncourageRewardCmd>();
        Commands.Click("Interface/GameRewardManager/TimeRewardPanel/GetButton");
        // The count is taken before the click and game.Wait(1) follows it, so a claim message sent
        // a little late would still raise the count.
        game.Wait(1);

        Assert.Equal("时间未到,请耐心等待", game.Toast());
        Assert.Equal(claims, Sent<stUserTakeEncourageRewardCmd>());
    }

    [Fact]
    public void TwoGoldExchangesMakeTheActivityPointsOfTheFirstTier()
    {
        game.EnterHub(1);
        Commands.Click("Interface/HotAct");
        game.StepUntil(() => InterfaceMain.Instance.HotactManager.gameObject.activeSelf);
        Commands.Click("Interface/HotactManager/Menu/GoldExchange");
        Commands.Click("Interface/HotactManager/GoldExchange/GoldExchangeButton");
        Assert.Equal("已成功兑换10000金币", game.Toast());
        Commands.Click("Interface/HotactManager/GoldExchange/GoldExchangeButton");
        Assert.Equal("已成功兑换20300金币", game.Toast());
        // 31300 is 1000 more than the 10000 and 20300 the two exchanges report, so the character
        // held 1000 gold before them.
        game.StepUntil(() => game.Text("Interface/HeadControler/gold") == "31300");
        Assert.Equal("70", game.Text("Interface/HeadControler/diamond"));

        Commands.Click("Interface/GameReward");
        // The reward centre is used only once the loading circle hides; the activity panel is then
        // expected to show 40 of 170 points.
        game.StepUntil(() => !main.Instance.LoadingCirclePanel.activeSelf);
        Commands.Click("Interface/GameRewardManager/ActReward");
        Assert.Equal("40/170", game.Text("Interface/GameRewardManager/ActRewardPanel/ProLabel"));
        Commands.Click("Interface/GameRewardManager/ActRewardPanel/ActReward1");
        // ActReward1, numbered from 1, claims the gift of ActRewardData[0].
        game.StepUntil(() => ShowsGift(ConfigManager.Instance.ActRewardData[0].GiftId));
    }

    [Fact]
    public void GiftCodeGivesItsGift()
    {
        game.EnterHub(1);
        Commands.Click("Interface/GameReward");
        Commands.Click("Interface/GameRewardManager/KeyReward");
        Assert.Equal(ConfigManager.Instance.RewardDataDic[3146].iconame, game.Sprite("Interface/GameRewardManager/KeyRewardPanel/Icon1/icon"));

        Commands.Click("Interface/GameRewardManager/KeyExchange");
        Commands.Type("Interface/GameRewardManager/KeyExchangePanel/input", "WELCOME1");
        Commands.Click("Interface/GameRewardManager/KeyExchangePanel/GetButton");
        game.StepUntil(() => ShowsGift(3));
        game.StepUntil(() => game.Text("Interface/HeadControler/diamond") == "110");
    }

    [Fact]
    public void LoginLotteryDrawsABoxIntoTheGiftBox()
    {
        game.EnterHub(1);
        Assert.Equal((ConfigManager.Instance.LoginMonRewardData.Value - 1).ToString(), game.Text("Interface/Layer3Anchor/LoginReward(Clone)/HaveDay"));
        LoginRewardManager lottery = game.DrawLoginLottery();
        Assert.Equal("奖励已发送至邮箱!", game.Toast());

        // The drawn box is expected at data[1] with dwSize 2, one after the single box the new
        // character holds, which GiftBoxTakesEveryBox takes as its only reward.
        game.StepUntil(() => InterfaceMain.Instance.boxdata.dwSize == 2);
        // Contains checks only that the box's reward is one of the lottery's Rewardid values,
        // since the test does not know which one was drawn.
        Assert.Contains(InterfaceMain.Instance.boxdata.data[1].rewardID, lottery.Rewardid);
    }

    [Fact]
    public void GiftBoxTakesEveryBox()
    {
        game.EnterHub(1);
        Assert.True(Commands.Click("Interface/presentButton"));
        Assert.EndsWith("枚金币", game.Text("Interface/presentController/itemGrid/Present(Clone)/Label_Thing"));

        Commands.Click("Interface/presentController/Take");
        // The gift box button hides once Take empties the box, and only then are the toast and the
        // gold checked.
        game.StepUntil(() => !InterfaceMain.Instance.presentButton.activeSelf);
        Assert.Equal("成功领取全部1份奖励", game.Toast());
        game.StepUntil(() => game.Text("Interface/HeadControler/gold") == "2000");
    }

    [Fact]
    public void HotActivitiesShowTheRechargeStagesAndAskIngotsForTheMonthCard()
    {
        game.EnterHub(1);
        Commands.Click("Interface/HotAct");
        game.StepUntil(() => InterfaceMain.Instance.HotactManager.gameObject.activeSelf);
        Commands.Click("Interface/HotactManager/Menu/RechargeReward");
        string stages = "Interface/HotactManager/RechargeReward/RechargeRewardManager/";
        Assert.Equal("第1阶段", game.Text(stages + "DargPanel/RechargeRewardObj(Clone)[1]/Title"));
        Assert.Equal("可达到第1阶段", game.Text(stages + "TitleLabel4"));

        Commands.Click("Interface/HotactManager/Menu/MonCardReward");
        Commands.Click("Interface/HotactManager/MonCardReward/MonCardGetBtn");
        Assert.Equal("购买月卡需消耗300钻石", game.Text("main/Camera/MessagePanel/Label"));
        // Counted after the cost prompt and before confirming, so an unchanged count shows the
        // shortfall was caught without a purchase being sent.
        int bought = Sent<stUserBuyMonCardCmd>();
        Commands.Click("main/Camera/MessagePanel/Button1");
        game.Wait(1);
        Assert.Equal("元宝不足,您当前操作需消费300元宝.", game.Text("main/Camera/MessagePanel/Label"));
        Assert.Equal(bought, Sent<stUserBuyMonCardCmd>());
        Commands.Click("main/Camera/MessagePanel/Button1");
    }
}
