using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The Group scene: the player's cards from the card-info reply, and the group the side menu's
/// auto-set chooses sent to the server.
/// </summary>
[Collection("Game")]
public class GroupTests
{
    BootedGame game;

    public GroupTests(BootedGame game)
    {
        this.game = game;
    }

    [Fact]
    public void CardInfoFillsTheGroupsAndAutoSetSendsTheChosenGroup()
    {
        game.EnterAsGuest();
        main.Instance.LoadLeveL(Level.Group);
        game.StepUntil(() => GroupMain.Instance != null && GroupMain.Instance.cardDic.Count > 0 && !main.Instance.LoadingCirclePanel.activeSelf);
        GroupMain group = GroupMain.Instance;
        Card heroine = group.cardDic.Values.Single();
        Assert.Equal(60303000u, heroine.cardID);
        Assert.Equal(heroine.uID, group.currentCardGroup[0]);
        Assert.Equal(SelectItemType.GroupOne, group.currentGroupItem);
        Assert.Equal("Card1", group.currentCardGroupObj[0].GetComponent<CardManager>().Label_Name.text);
        Assert.False(group.currentCardGroupObj[1].activeSelf);
        Assert.Equal(heroine.cost + "/" + main.Instance.playInfo.cost, group.attributeLabelList[0].text);

        int sent = game.Server.Received.Count;
        DragMenuMain.Instance.MenuButtonObj[(int)DragMenuType.Group_AutoSet].SendMessage("OnClick");
        game.StepUntil(() => game.Server.Received.Skip(sent).OfType<stUserSettingCardArrCmd>().Any());
        stUserSettingCardArrCmd setting = game.Server.Received.OfType<stUserSettingCardArrCmd>().Last();
        Assert.Equal(1, setting.arrNnm);
        Assert.Equal(new uint[] { heroine.uID, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, setting.cardA);
        Assert.Equal(new uint[4], setting.magic);
    }
}
