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

    static GameObject CardView(GameObject parent, string name)
    {
        CardManager card = BootedGame.Child<CardManager>(parent, name);
        card.Img_Card = BootedGame.Child<UITexture>(card.gameObject, "Card");
        card.Img_CardBg = BootedGame.Child<UITexture>(card.gameObject, "Bg");
        card.Img_Magic = BootedGame.Child<UISprite>(card.gameObject, "Magic");
        card.Img_CardBorder = BootedGame.Child<UISprite>(card.gameObject, "Border");
        card.Img_Star = new System.Collections.Generic.List<UISprite>();
        card.Label_Name = BootedGame.Child<UILabel>(card.gameObject, "Name");
        card.Label_Level = BootedGame.Child<UILabel>(card.gameObject, "Level");
        card.Label_Atk = BootedGame.Child<UILabel>(card.gameObject, "Atk");
        card.Label_Hp = BootedGame.Child<UILabel>(card.gameObject, "Hp");
        return card.gameObject;
    }

    /// <summary>
    /// The Group scene's objects: GroupMain with its ten card slots, four spell panels, lock
    /// labels and attribute labels.
    /// </summary>
    static void BuildGroupScene()
    {
        GameObject root = new GameObject("Group");
        root.SetActive(false);
        GroupMain group = root.AddComponent<GroupMain>();
        group.groupPanel = BootedGame.Child(root, "GroupPanel");
        group.groupCardController = BootedGame.Child<GroupCardController>(group.groupPanel, "Cards");
        group.groupCardController.labelLockList = Enumerable.Range(0, 10).Select(i => BootedGame.Child<UILabel>(group.groupCardController.gameObject, "Lock" + i)).ToList();
        group.currentCardGroupObj = Enumerable.Range(0, 10).Select(i => CardView(group.groupCardController.gameObject, "Slot" + i)).ToArray();
        group.groupMagicController = BootedGame.Child<GroupMagicController>(group.groupPanel, "Magics");
        MagicPanelController[] panels = Enumerable.Range(0, 4).Select(i => BootedGame.Child<MagicPanelController>(group.groupMagicController.gameObject, "Magic" + i)).ToArray();
        foreach (MagicPanelController panel in panels)
        {
            panel.magicObj = CardView(panel.gameObject, "View");
            panel.labelLock = BootedGame.Child<UILabel>(panel.gameObject, "Lock");
        }
        group.groupMagicController.magicPanelController1 = panels[0];
        group.groupMagicController.magicPanelController2 = panels[1];
        group.groupMagicController.magicPanelController3 = panels[2];
        group.groupMagicController.magicPanelController4 = panels[3];
        group.attributeLabelList = Enumerable.Range(0, 3).Select(i => BootedGame.Child<UILabel>(group.groupPanel, "Attribute" + i)).ToList();
        root.SetActive(true);
    }

    [Fact]
    public void CardInfoFillsTheGroupsAndAutoSetSendsTheChosenGroup()
    {
        game.EnterAsGuest();
        Action<string> loader = FrameLoop.LevelLoader;
        FrameLoop.LevelLoader = name => { loader(name); if (name == "Scene5_Group") BuildGroupScene(); };
        try
        {
            main.Instance.LoadLeveL(Level.Group);
            game.StepUntil(() => GroupMain.Instance != null && GroupMain.Instance.cardDic.Count > 0 && !main.Instance.LoadingCirclePanel.activeSelf);
        }
        finally
        {
            FrameLoop.LevelLoader = loader;
        }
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
