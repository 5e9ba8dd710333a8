using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle scenes: the stage map and a stage's battle, mop-up, the arena and the tower, played
/// through the example's scenes against the server's stand-in.
/// </summary>
[Collection("Game")]
public class BattleTests
{
    BootedGame game;

    public BattleTests(BootedGame game)
    {
        this.game = game;
    }

    /// <summary>
    /// A new guest with a character of the given level goes into the hub and draws the login
    /// lottery.
    /// </summary>
    void EnterHub(short level)
    {
        // The request count is taken before entering, so the wait below looks for two new reward
        // box requests and not for ones left by earlier tests.
        int boxes = game.Server.Received.OfType<stUserRequestRewardBoxCmd>().Count();
        game.EnterHub(level);
        game.DrawLoginLottery();
        // The hub asks for the reward boxes twice, the second time as the lottery closes; their
        // replies (read every 0.1 s) find the hub only while it stays.
        game.StepUntil(() => game.Server.Received.OfType<stUserRequestRewardBoxCmd>().Count() >= boxes + 2);
        // Waiting on the wall clock rather than on frames gives the receive thread about three of
        // its 0.1 s reads to take in both replies before the test taps anything that leaves the
        // hub.
        DateTime read = DateTime.Now.AddSeconds(0.3);
        game.StepUntil(() => DateTime.Now > read);
    }

    void StepUntilShown(string path)
    {
        // Commands.Find gives null until the path exists, so StepUntil keeps running frames until
        // the panel has been built.
        game.StepUntil(() => Commands.Find(path) != null);
    }

    /// <summary>
    /// Taps the battle button at the path, waits for the opening's draws, asks for the rest with
    /// the auto button (in turbo from level 3; below, turbo stays off and tells its level) and
    /// waits for the result panel. Where a card is given, a tap on it shows its details, which
    /// hold the battle back until a tap closes them.
    /// </summary>
    BattleResultManager Fight(string path, string card = null)
    {
        Assert.True(Commands.Click(path));
        // The first battle button becoming enabled is what marks the end of the opening's draws;
        // the turbo and auto taps come only after it.
        PlayUntil(() => LeveLManager.Instance.CurrentLevel == Level.Battle3D && Battle3DMain.Instance.Buttons[0].isEnabled);
        Commands.Click("Battle3D/Turbo");
        if (main.Instance.playInfo.level < 3)
        {
            Assert.Equal("主角达到3级后开启", game.Text("main/Camera/Tips/Label"));
            Assert.NotEqual("speed2", game.Sprite("Battle3D/Turbo"));
        }
        Commands.Click("Battle3D/Auto");
        if (card != null)
        {
            Commands.Click(card);
            // The assert after this wait shows that the result panel did not appear while the
            // card's details were open.
            game.Wait(10);
            Assert.Equal("Card1", game.Text("main/Camera/CardDetail/Label1"));
            Assert.False(Battle3DMain.Instance.BattleResult.gameObject.activeInHierarchy);
            Commands.Click("main/Camera/CardDetail");
        }
        PlayUntil(() => Battle3DMain.Instance.BattleResult.gameObject.activeInHierarchy);
        return Battle3DMain.Instance.BattleResult;
    }

    /// <summary>
    /// Runs frames of a tenth of a second, as the battles' and the tower's animations and the
    /// mop-up's rounds take seconds of game time, until done holds, for at most 30 seconds. Each
    /// frame takes 10 ms, so a mop-up round's 2 s (20 frames) outlast the 0.1 s in which the
    /// client's receive thread reads a reply, as they do in play.
    /// </summary>
    void PlayUntil(Func<bool> done)
    {
        // The deadline is on real time, so a battle that never ends fails with the message below
        // rather than looping forever.
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "the battle did not get there in 30 seconds");
            // Each pass gives 0.1 s of game time but sleeps only 10 ms, so game time runs about
            // ten times faster than real time; the 30 s limit therefore allows up to some 300 s of
            // game time.
            FrameLoop.Step(0.1f);
            System.Threading.Thread.Sleep(10);
        }
    }

    [Fact]
    public void StageBattleEndsInItsResultAndTheMapOpensTheHardAndEventStages()
    {
        // A level 1 guest opens the map on Map1, with 10 of its 10 daily tries and a chapter
        // maximum of 6.
        EnterHub(1);
        Commands.Click("main/Camera/DragMenu/Controler/War");
        StepUntilShown("Map/MapManager/MapPanel/MapPanel(Clone)");
        Assert.Equal("Map1", game.Text("Map/MapManager/MapPanel/MapPanel(Clone)/Label_MapName"));
        Assert.Equal("10/10", game.Text("Map/MapManager/MapPanel/MapPanel(Clone)/Label_DayCount"));
        Assert.Equal("6", game.Text("Map/MapManager/MuPanel/MuPanel(Clone)/Label_MuLevelMaxValue"));

        BattleResultManager result = Fight("Map/MapManager/MapPanel/MapPanel(Clone)/Battle", "Battle3D/HomeHand/HandCard(Clone)");
        Assert.Equal("fight_result_victory", result.isVictory.spriteName);
        Assert.Equal("战斗胜利(已完成)", result.Winrequire.text);
        // The first reward's 10 and the second's 100 are the same exp and money that each mop-up
        // round gives below.
        Assert.Equal("10", game.Text("Battle3D/Result/DataParent/Reward(Clone)[1]/count"));
        Assert.Equal("100", game.Text("Battle3D/Result/DataParent/Reward(Clone)[2]/count"));
        Assert.Equal("100", game.Text("Battle3D/Life10/AtValueLabel"));
        Assert.Equal("Skill1", game.Text("Battle3D/SkillName(Clone)"));
        Assert.Equal("-100", game.Text("Battle3D/HPDamageValue(Clone)"));
        Assert.Equal(0f, Battle3DMain.Instance.PlayerInfoControllers[0].PlayerHpProcess.sliderValue);

        Commands.Click("Battle3D/Result");
        StepUntilShown("Map/MapManager/MapPanel/MapPanel(Clone)[2]");
        // The won stage opens a second one; sorting the names keeps the check independent of the
        // order of the panel's children.
        Assert.Equal(new string[] { "Map1", "Map2" }, Enumerable.Range(1, 2).Select(i => game.Text("Map/MapManager/MapPanel/MapPanel(Clone)[" + i + "]/Label_MapName")).OrderBy(n => n));
        Assert.Equal("1", game.Text("Map/MapManager/MuPanel/MuPanel(Clone)/Label_MuLevelNowValue"));
        // A stage costs 5 action, so 100 becomes 95; the stage's 100 gold takes the start of 1000
        // to 1100.
        Assert.Equal(95u, main.Instance.playInfo.action);
        Assert.Equal(1100u, main.Instance.playInfo.gold);

        Commands.Click("Map/MapManager/ChooseLevel/Hero");
        game.Wait(0.1f);
        Assert.Equal(BattleMapLevelType.Hero, main.Instance.CurrentLevel);
        Assert.Equal("HardMu1", game.Text("Map/MapManager/MuPanel/MuPanel(Clone)/Label_MuName"));
        Assert.Equal("Hard1", game.Text("Map/MapManager/MapPanel/MapPanel(Clone)/Label_MapName"));
        Commands.Click("Map/MapManager/MapPanel/MapPanel(Clone)/Battle");
        // Even with 95 action, the hard stage's battle tap is refused with the ingot offer and the
        // level stays on the map; Button3 closes the message.
        Assert.Equal("行动力不足,增加100点行动力需要50元宝", game.Text("main/Camera/MessagePanel/Label"));
        Assert.Equal(Level.Map, LeveLManager.Instance.CurrentLevel);
        Commands.Click("main/Camera/MessagePanel/Button3");

        Commands.Click("Map/MapManager/ChooseLevel/Active");
        game.Wait(0.1f);
        // The event chapter is named after the weekday of NowTime, and its stage is "Event" plus
        // the DayOfWeek number, where Sunday is 0 and Saturday is 6.
        Assert.Equal(main.Instance.NowTime.DayOfWeek.ToString(), game.Text("Map/MapManager/MuPanel/MuPanel(Clone)/Label_MuName"));
        Assert.Equal("Event" + (int)main.Instance.NowTime.DayOfWeek, game.Text("Map/MapManager/MapPanel/MapPanel(Clone)/Label_MapName"));
    }

    /// <summary>
    /// The path of the open chapter's stage with the given map id.
    /// </summary>
    static string Stage(uint mapID)
    {
        // Children are counted in enumeration order from 1, which matches the [n] index in
        // Commands paths; every child counts, whatever its map id.
        Transform stages = Commands.Find("Map/MapManager/MapPanel").transform;
        int nth = 0;
        foreach (Transform stage in stages)
        {
            nth++;
            if (stage.GetComponent<MapDargController>().mapid == mapID)
                return "Map/MapManager/MapPanel/MapPanel(Clone)[" + nth + "]";
        }
        // Null when no open stage has the id, which the callers' waits treat as not ready yet.
        return null;
    }

    void WinStage(uint mapID)
    {
        // The wait covers the trip back from the previous result to the map, and the stage
        // appearing there, since each win opens the next one.
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Map && Commands.Find("Map/MapManager/MapPanel/MapPanel(Clone)") != null && Stage(mapID) != null);
        Assert.Equal("fight_result_victory", Fight(Stage(mapID) + "/Battle").isVictory.spriteName);
        Commands.Click("Battle3D/Result");
    }

    [Fact]
    public void MopUpRunsItsRoundsWithinTheTriesLeft()
    {
        EnterHub(1);
        Commands.Click("main/Camera/DragMenu/Controler/War");
        WinStage(1011);
        WinStage(1012);
        WinStage(1013);
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Map && Commands.Find("Map/MapManager/MapPanel/MapPanel(Clone)") != null && Stage(1013) != null);
        string stage = Stage(1013);
        // One win of stage 1013 used one of its ten daily tries.
        Assert.Equal("9/10", game.Text(stage + "/Label_DayCount"));
        Commands.Click(stage + "/MopUp");
        StepUntilShown("Map/MopUp/MopUpLabel");
        // The count starts at 1, so eight taps raise it to 9, which is the tries left; the ninth
        // tap is refused with the toast and leaves it at 9.
        for (int i = 0; i < 8; i++)
            Commands.Click("Map/MopUp/Right");
        Assert.Equal("9", game.Text("Map/MopUp/MopUpLabel"));
        Commands.Click("Map/MopUp/Right");
        Assert.Equal("9", game.Text("Map/MopUp/MopUpLabel"));
        Assert.Equal("该地图剩余次数不足!", game.Toast());

        Commands.Click("Map/MopUp/Start");
        ResultPanelManager[] rounds = null;
        // rounds is set inside the condition, so once the wait ends it holds the last lookup, with
        // nine rounds and the ninth's panel shown.
        PlayUntil(() => (rounds = Commands.Find("Map/MopUp/DragPanel/Results").GetComponentsInChildren<ResultPanelManager>()).Length == 9 && rounds[8].ResultPanel.activeSelf);
        Assert.Equal(9, rounds.Length);
        Assert.Equal("第9轮扫荡结果", rounds[8].Lun.text);
        Assert.Equal("10", rounds[8].Exp.text);
        Assert.Equal("100", rounds[8].Money.text);
        Assert.Equal("0/10", game.Text(stage + "/Label_DayCount"));
        // Three wins leave 85 action, and nine rounds at 5 each leave 40; gold is 1000 plus 12
        // rewards of 100, which makes 2200.
        Assert.Equal(40u, main.Instance.playInfo.action);
        Assert.Equal(2200u, main.Instance.playInfo.gold);
        // The 120 exp of three wins and nine rounds pass level 1's 100.
        Assert.Equal(2, main.Instance.playInfo.level);
        Assert.Equal(20u, main.Instance.playInfo.exp);
        Assert.NotNull(Commands.Find("main/Camera/UpLevelAnim(Clone)"));
    }

    /// <summary>
    /// The path of the arena's row of the named player, on the page or the top 10.
    /// </summary>
    static string Row(string page, string name)
    {
        int nth = 0;
        foreach (Transform row in Commands.Find(page).transform)
        {
            nth++;
            // The row is matched on the data behind it, not on its label; the count from 1 gives
            // the same kind of path as Stage.
            if (row.GetComponent<PvPPlayerInfoManager>().PvPdata.name == name)
                return page + "/PlayerInfo(Clone)[" + nth + "]";
        }
        return null;
    }

    [Fact]
    public void ArenaFightStartsACoolDownThatIngotsClear()
    {
        // The first guest only supplies a name to fight; the second, also at level 8, is the
        // player for the rest of the test.
        EnterHub(8);
        string rival = main.Instance.playInfo.name;
        EnterHub(8);
        Commands.Click("main/Camera/DragMenu/Controler/Battle");
        Commands.Click("main/Camera/DragMenu/Secondary/Battle/Battle");
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.PvP && Commands.Find("PvP/PvP/DargPanel/PlayerInfo(Clone)") != null);
        Assert.Equal("10", game.Text("PvP/Label_CanFightCount"));
        // The player's own row has no fight button.
        Assert.Null(Commands.Find(Row("PvP/PvP/DargPanel", main.Instance.playInfo.name) + "/Button_Fight"));

        Commands.Click("PvP/PvP/Top10");
        game.StepUntil(() => Commands.Find("PvP/Top10/DargPanel/PlayerInfo(Clone)") != null && !main.Instance.LoadingCirclePanel.activeSelf);
        Assert.Equal("1", game.Text("PvP/Top10/DargPanel/PlayerInfo(Clone)[1]/Label_Rank"));
        Assert.Equal("rank_rewards_list_First", game.Sprite("PvP/Top10/DargPanel/PlayerInfo(Clone)[1]/Img_RankCup"));
        Commands.Click("PvP/Top10/Back");

        BattleResultManager result = Fight(Row("PvP/PvP/DargPanel", rival) + "/Button_Fight");
        Assert.Equal("fight_result_victory", result.isVictory.spriteName);
        Assert.Equal(rival, game.Text("Battle3D/Enemy/PlayerName"));
        Commands.Click("Battle3D/Result");
        // The wait also needs the arena data that came from the server, so the row lookups below
        // find the updated rows.
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.PvP && Commands.Find("PvP/PvP/DargPanel/PlayerInfo(Clone)") != null && PvPMain.Instance.PvPDataFromCmd.Count > 0);
        Assert.Equal("9", game.Text("PvP/Label_CanFightCount"));
        Assert.Equal("100", game.Text(Row("PvP/PvP/DargPanel", main.Instance.playInfo.name) + "/Label_WinRate"));
        // The enabled wait label is the cool-down that the fight started.
        Assert.True(PvPMain.Instance.Label_WaitTime.enabled);

        // Counting the messages first lets the check below take only those sent from this tap on,
        // and it expects exactly one clear cool-down command among them.
        int sent = game.Server.Received.Count;
        Commands.Click(Row("PvP/PvP/DargPanel", rival) + "/Button_Fight");
        Assert.Equal("挑战时间冷却中，清除冷却需消耗50元宝", game.Text("main/Camera/MessagePanel/Label"));
        Commands.Click("main/Camera/MessagePanel/Button1");
        Assert.False(PvPMain.Instance.Label_WaitTime.enabled);
        // Clearing costs 50 of the player's 100 ingots.
        game.StepUntil(() => main.Instance.playInfo.diamond == 50);
        Assert.Single(game.Server.Received.Skip(sent).OfType<stUserClearPvpCdTimeCmd>());
        Assert.Equal(Level.PvP, LeveLManager.Instance.CurrentLevel);
    }

    /// <summary>
    /// Opens the tower from the side menu's battle page, for a new character of level 11.
    /// </summary>
    TowerManager EnterTower()
    {
        EnterHub(11);
        Commands.Click("main/Camera/DragMenu/Controler/Battle");
        Commands.Click("main/Camera/DragMenu/Secondary/Battle/ARide");
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Map && MapMain.Instance.TowerManager.gameObject.activeSelf && !main.Instance.LoadingCirclePanel.activeSelf);
        return MapMain.Instance.TowerManager;
    }

    /// <summary>
    /// A fight on the tower, after the side menu's fight button: its confirm (the stamina's or the
    /// ingots'), the battle, and back on the tower once it shows the floor and the free failures
    /// left.
    /// </summary>
    BattleResultManager TowerFight(string floor, string failures)
    {
        // Button1 of the confirm message is the tap that starts the battle, so Fight runs it like
        // any battle button.
        BattleResultManager result = Fight("main/Camera/MessagePanel/Button1");
        Commands.Click("Battle3D/Result");
        // The floor and free failure labels change only after the server's replies arrive, so the
        // wait is on both of them together with the loading circle being gone.
        PlayUntil(() => LeveLManager.Instance.CurrentLevel == Level.Map && MapMain.Instance.TowerManager.Label_OnLevel.text == floor
            && MapMain.Instance.TowerManager.Label_CanFail.text == "免费失败次数:" + failures && !main.Instance.LoadingCirclePanel.activeSelf);
        return result;
    }

    [Fact]
    public void TowerFloorWonClimbsGivesItsCampAPointThatTheShopTakesAndTheMerchantsFloorADraw()
    {
        EnterTower();
        // The merchant is 2 floors up from floor 1, which makes the third floor the merchant's.
        Assert.Equal("1", game.Text("Map/TowerManager/Label_OnLevel"));
        Assert.Equal("再上升[FFCC00]2[-]层即可遇到[0000FF]秘宝商人[-]", game.Text("Map/TowerManager/Label_NeedLevel"));
        Commands.Click("main/Camera/DragMenu/Controler/Tower_Fight");
        Assert.Equal("进入需消耗10点行动力", game.Text("main/Camera/MessagePanel/Label"));
        // A won floor moves the tower to floor 2 and uses no free failure, so 3 are still left;
        // its 10 action takes 100 down to 90.
        Assert.Equal("fight_result_victory", TowerFight("2", "3").isVictory.spriteName);
        Assert.Equal(90u, main.Instance.playInfo.action);
        game.StepUntil(() => game.Text("Map/TowerManager/TopCount/Wei") == "1");
        Assert.Equal("再上升[FFCC00]1[-]层即可遇到[0000FF]秘宝商人[-]", game.Text("Map/TowerManager/Label_NeedLevel"));

        Commands.Click("main/Camera/DragMenu/Controler/Tower_ExChange");
        // The first item costs one camp point, which the win gave, so after the purchase the count
        // is 0 and a second purchase is refused.
        Assert.Equal("*1", game.Text("Map/TowerManager/ExChange/Item0/pricelabel"));
        uint cards = main.Instance.playInfo.cardCurPack;
        Commands.Click("Map/TowerManager/ExChange/Item0/Buy");
        Assert.Equal("兑换成功,请到背包中查看", game.Toast());
        Assert.Equal("0", MapMain.Instance.TowerManager.HaveGoupCount[0].text);
        game.StepUntil(() => main.Instance.playInfo.cardCurPack == cards + 1);
        Commands.Click("Map/TowerManager/ExChange/Item0/Buy");
        Assert.Equal("阵营点不足,无法兑换!", game.Toast());
        Commands.Click("Map/TowerManager/ExChange/Back");
        Assert.True(MapMain.Instance.TowerManager.TopCount.activeSelf);

        // The merchant's floor, the third, won leaves five cards: one put away for 10 ingots, the
        // shuffle, and a kept card's button draws it.
        Commands.Click("main/Camera/DragMenu/Controler/Tower_Fight");
        TowerFight("3", "3");
        Commands.Click("main/Camera/DragMenu/Controler/Tower_Fight");
        Fight("main/Camera/MessagePanel/Button1");
        Commands.Click("Battle3D/Result");
        // This third win is not run through TowerFight, because here the wait is for the draw
        // panel instead of for the floor labels.
        PlayUntil(() => LeveLManager.Instance.CurrentLevel == Level.Map && MapMain.Instance.TowerManager.DarwCardPanel.activeSelf && !main.Instance.LoadingCirclePanel.activeSelf);
        Commands.Click("Map/TowerManager/DarwCardPanel/Wipeoff0/Button");
        Assert.Equal("10", game.Text("Map/TowerManager/DarwCardPanel/CostDiamondValue"));
        Commands.Click("Map/TowerManager/DarwCardPanel/Shuffle");
        PlayUntil(() => !main.Instance.LoadingCirclePanel.activeSelf);
        cards = main.Instance.playInfo.cardCurPack;
        Commands.Click("Map/TowerManager/DarwCardPanel/Wipeoff1/Button");
        // The draw closes the panel and the floor label stays at 3.
        PlayUntil(() => Commands.Find("main/Camera/GetNewCardAniamtion(Clone)/CloseTip") != null && game.Text("Map/TowerManager/Label_OnLevel") == "3");
        Assert.False(MapMain.Instance.TowerManager.DarwCardPanel.activeSelf);
        Assert.Equal(cards + 1, main.Instance.playInfo.cardCurPack);
        // Putting a card away took 10 of the 100 ingots.
        Assert.Equal(90u, main.Instance.playInfo.diamond);
        Commands.Click("main/Camera/GetNewCardAniamtion(Clone)");
        game.StepUntil(() => Commands.Find("main/Camera/CardListView(Clone)/grid/Card(Clone)") != null);
        Commands.Click("main/Camera/CardListView(Clone)/Buttons/Close");
    }

    [Fact]
    public void TowerFailuresTurnToPaidFightsUpToTheDailyLimit()
    {
        TowerManager tower = EnterTower();
        Commands.Click("main/Camera/DragMenu/Controler/Tower_Refresh");
        Assert.Equal("你今天还有3次免费刷新机会,确定刷新吗?", game.Text("main/Camera/MessagePanel/Label"));
        Commands.Click("main/Camera/MessagePanel/Button1");
        // The confirmed refresh shows enemy group stamp 2, at level 16.
        game.StepUntil(() => tower.Img_EnemyGroup.spriteName == "Stamp_2" && !main.Instance.LoadingCirclePanel.activeSelf);
        Assert.Equal("16", game.Text("Map/TowerManager/Label_EnemyLevel"));

        // Each lost floor leaves the tower on floor 1 and takes the free failures from 3 down to
        // 0; three fights at 10 action each leave 70.
        for (int fails = 1; fails <= 3; fails++)
        {
            Commands.Click("main/Camera/DragMenu/Controler/Tower_Fight");
            Assert.Equal("fight_result_fail", TowerFight("1", (3 - fails).ToString()).isVictory.spriteName);
        }
        Assert.Equal(70u, main.Instance.playInfo.action);
        // With no free failures left, each fight asks for 10 ingots, so five paid fights take 100
        // down to 50.
        for (int paid = 1; paid <= 5; paid++)
        {
            Commands.Click("main/Camera/DragMenu/Controler/Tower_Fight");
            Assert.Equal("免费挑战次数已用完，进行额外挑战需消耗10元宝", game.Text("main/Camera/MessagePanel/Label"));
            TowerFight("1", "0");
        }
        Assert.Equal(50u, main.Instance.playInfo.diamond);
        int sent = game.Server.Received.Count;
        // After three free and five paid fights, the next tap is refused with a toast and no
        // confirm message.
        Commands.Click("main/Camera/DragMenu/Controler/Tower_Fight");
        Assert.Equal("今天挑战次数已达上限!", game.Toast());
        Assert.False(main.Instance.MessagePanelManager.gameObject.activeSelf);
        // The half-second wait gives any message sent by the refused tap time to reach the
        // server's record before the check below.
        game.Wait(0.5f);
        Assert.Equal(Level.Map, LeveLManager.Instance.CurrentLevel);
        Assert.DoesNotContain(game.Server.Received.Skip(sent), m => m.GetId() != 0);
    }
}
