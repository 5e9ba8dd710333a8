/*
 * Drives the Group scene and checks both GroupMain's state and the commands the game sends.
 * GroupMain's card dictionary and current group come from the card-info reply. The server object
 * logs every command it receives in Received. Each step notes that list's count first and skips
 * that many, so only new stUserSettingCardArrCmd or stUserSelectBattleCardarrCmd entries are read.
 * OpenGroup reaches the scene through the hub and waits for an expected card count. Pick opens the
 * picker, taps a card and returns, waiting for the setting command. The picking test gets its
 * extra cards through CardTests' draw and hunt helpers.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The Group scene: the player's cards from the card-info reply, the group the side menu's
/// auto-set chooses or the picker fills sent to the server, and the group in use switched.
/// </summary>
[Collection("Game")]
public class GroupTests : IDisposable
{
    BootedGame game;
    /// <summary>
    /// Kept from construction and passed to game.RememberGuest in Dispose after each test.
    /// </summary>
    string guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());

    public GroupTests(BootedGame game)
    {
        this.game = game;
    }

    public void Dispose()
    {
        game.RememberGuest(guest);
    }

    [Fact]
    public void CardInfoFillsTheGroupsAndAutoSetSendsTheChosenGroup()
    {
        // Enters as the remembered guest rather than a new one, then loads the Group level
        // directly instead of through the hub.
        game.EnterAsGuest();
        main.Instance.LoadLeveL(Level.Group);
        game.StepUntil(() => GroupMain.Instance != null && GroupMain.Instance.cardDic.Count > 0 && !main.Instance.LoadingCirclePanel.activeSelf);
        GroupMain group = GroupMain.Instance;
        // Single throws unless the guest owns exactly one card, the heroine.
        Card heroine = group.cardDic.Values.Single();
        Assert.Equal(60303000u, heroine.cardID);
        Assert.Equal(heroine.uID, group.currentCardGroup[0]);
        Assert.Equal(SelectItemType.GroupOne, group.currentGroupItem);
        Assert.Equal("Card1", group.currentCardGroupObj[0].GetComponent<CardManager>().Label_Name.text);
        Assert.False(group.currentCardGroupObj[1].activeSelf);
        // The attribute label reads the group's cost over the player's cost, for example "8/16".
        Assert.Equal(heroine.cost + "/" + main.Instance.playInfo.cost, group.attributeLabelList[0].text);

        // Received only grows, so its count here marks where this step's commands start.
        int sent = game.Server.Received.Count;
        // SendMessage calls the menu button's OnClick handler directly instead of clicking through
        // Commands.
        DragMenuMain.Instance.MenuButtonObj[(int)DragMenuType.Group_AutoSet].SendMessage("OnClick");
        game.StepUntil(() => game.Server.Received.Skip(sent).OfType<stUserSettingCardArrCmd>().Any());
        stUserSettingCardArrCmd setting = game.Server.Received.OfType<stUserSettingCardArrCmd>().Last();
        // Auto-set chooses group 1. cardA always has ten slots and magic four, with unused ones
        // zero.
        Assert.Equal(1, setting.arrNnm);
        Assert.Equal(new uint[] { heroine.uID, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, setting.cardA);
        Assert.Equal(new uint[4], setting.magic);
    }

    [Fact]
    public void PickedCardsAndSpellsJoinTheGroupWithinItsLeadershipAndNames()
    {
        game.EnterAsNewGuest(4);
        CardTests.OpenDrawCard(game);
        CardTests.Draw(game, 1);
        CardTests.Draw(game, 2);
        CardTests.Hunt(game);
        // Three cards are expected after the two draws and the hunt, counting the heroine.
        OpenGroup(3);
        // With only the heroine in the group, the cost is 8 out of 16.
        Assert.Equal("8/16", game.Text("Group/GroupPanel/Attribute0"));
        uint heroine = GroupMain.Instance.currentCardGroup[0];

        // The heroine, in the group already, is not offered.
        Pick("Group/GroupPanel/Cards/Button_changecard2", "Card1");
        // The picker's Card1 is another copy of the heroine's card id with its own uID, because
        // the heroine herself is left out of the picker.
        uint card = GroupMain.Instance.currentCardGroup[1];
        Assert.Equal(60303000u, GroupMain.Instance.cardDic[card].cardID);
        Assert.NotEqual(heroine, card);
        // The pick added 8 more cost, reaching the full 16. Any third card exceeds the limit and
        // is refused with a toast.
        Assert.Equal("16/16", game.Text("Group/GroupPanel/Attribute0"));
        Pick("Group/GroupPanel/Cards/Button_changecard3", "Card1");
        Assert.Equal("不能执行此操作，领导力超出英雄领导力！", game.Toast());
        // Pick still waited for a setting command after the refusal, and that command kept only
        // the two cards.
        Assert.Equal(new uint[] { heroine, card, 0, 0, 0, 0, 0, 0, 0, 0 }, Sent().cardA);

        Pick("Group/GroupPanel/Magics/Magic0", "Card1");
        uint magic = GroupMain.Instance.currentMagicGroup[0];
        Assert.Equal(new uint[] { magic, 0, 0, 0 }, Sent().magic);
        // A second spell with the same name is refused, and the magic slots sent stay as they
        // were.
        Pick("Group/GroupPanel/Magics/Magic1", "Card2");
        Assert.Equal("当前军团已有同名法阵，不能再次装备。", game.Toast());
        Assert.Equal(new uint[] { magic, 0, 0, 0 }, Sent().magic);
    }

    [Fact]
    public void TheGroupButtonSwitchesTheGroupInUse()
    {
        game.EnterAsNewGuest(1);
        OpenGroup(1);
        Commands.Click("Group/GroupPanel/Cards/Button_changecard2");
        game.StepUntil(() => Commands.Find("Group/Anchor/CardSelect(Clone)/GroupButton") != null);
        Commands.Click("Group/Anchor/CardSelect(Clone)/GroupButton");
        string item = "Group/Anchor/CardSelect(Clone)/Selector(Clone)/Items/GroupTwo";
        // Waits until the selector item exists and its SpringPanel has stopped moving, then drags
        // it by (0, 60) and clicks it.
        game.StepUntil(() => Commands.Find(item) != null && !SelectItemController.Instance.selectItemsTrans.GetComponent<SpringPanel>().enabled);
        Commands.Drag(item, 0, 60);
        Commands.Click(item);
        Assert.Equal(SelectItemType.GroupTwo, GroupMain.Instance.currentGroupItem);
        // Group two holds no cards, so the first slot object is hidden.
        Assert.False(GroupMain.Instance.currentCardGroupObj[0].activeSelf);
        game.StepUntil(() => game.Server.Received.OfType<stUserSelectBattleCardarrCmd>().Any());
        Assert.Equal(2, game.Server.Received.OfType<stUserSelectBattleCardarrCmd>().Last().arrNum);

        // The group in use is the second one from now on.
        Commands.Click("Group/Anchor/CardSelect(Clone)/Return");
        OpenGroup(1);
        Assert.Equal(SelectItemType.GroupTwo, GroupMain.Instance.currentGroupItem);
    }

    /// <summary>
    /// The Group scene from the hub's menu bar, once the player's cards are in.
    /// </summary>
    void OpenGroup(int cards)
    {
        // Loads the hub level directly before clicking the CardGroup button. The wait needs
        // cardDic to hold exactly the number of cards the caller passes.
        main.Instance.LoadLeveL(Level.Interface);
        game.ReachHub();
        Commands.Click("Interface/CardGroup");
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Group && GroupMain.Instance.cardDic.Count == cards);
    }

    /// <summary>
    /// Opens the picker for a slot, taps a card of it and returns.
    /// </summary>
    void Pick(string slot, string card)
    {
        int sent = game.Server.Received.Count;
        Commands.Click(slot);
        // Waits until the picker's first card exists, then runs one more 1/30 s frame before
        // tapping.
        game.StepUntil(() => Commands.Find("Group/Anchor/CardSelect(Clone)/Cards/Card1") != null);
        FrameLoop.Step(1f / 30);
        Commands.Click("Group/Anchor/CardSelect(Clone)/Cards/" + card);
        Commands.Click("Group/Anchor/CardSelect(Clone)/Return");
        // Returns only once a setting command newer than the snapshot has arrived, so a caller's
        // Sent() reads that command.
        game.StepUntil(() => game.Server.Received.Skip(sent).OfType<stUserSettingCardArrCmd>().Any());
    }

    stUserSettingCardArrCmd Sent()
    {
        return game.Server.Received.OfType<stUserSettingCardArrCmd>().Last();
    }
}
