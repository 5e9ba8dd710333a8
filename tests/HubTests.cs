/*
 * Walks the hub through its header, menus, confirm panel, stamina purchase, guided first battle,
 * chat, friends and bag. Expected values come from main.Instance.playInfo and ConfigManager, and
 * the server's Received log is checked for the commands sent. There are two ways in: game.EnterHub
 * with an argument, and the local EnterHub, which reuses the guest kept in the field. The friends
 * test switches between them so one player can ask the other. Closed waits out a panel's close
 * tween, and BuyItems buys shop goods from the bag.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The hub (Scene4_Interface): its header, menus, confirm panel, stamina, tutorial, chat,
/// friends and bag, played through the example's scenes against the server's stand-in.
/// </summary>
[Collection("Game")]
public class HubTests : IDisposable
{
    BootedGame game;
    /// <summary>
    /// Unlike the other test classes, this field is reassigned in EnterHub, so Dispose passes on
    /// the guest that EnterHub last used.
    /// </summary>
    string guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());

    public HubTests(BootedGame game)
    {
        this.game = game;
    }

    public void Dispose()
    {
        game.RememberGuest(guest);
    }

    /// <summary>
    /// The guest of the other tests (made here where there is none yet) goes in again and presses
    /// the notice board's OK, which loads the hub.
    /// </summary>
    void EnterHub()
    {
        // The field's guest is remembered before entering so the same guest goes in again. It is
        // read back afterwards in case entering made a new one.
        game.RememberGuest(guest);
        game.EnterAsGuest();
        guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());
        Commands.Click("Login/GameAct/OK");
        game.ReachHub();
    }

    /// <summary>
    /// Runs frames until the panel's close tween has hidden it.
    /// </summary>
    void Closed(Component panel)
    {
        game.StepUntil(() => !panel.gameObject.activeSelf);
    }

    [Fact]
    public void HubOpensWithTheHeaderFromTheServersReplyAndCountsDownToTheNextStaminaPoint()
    {
        EnterHub();
        Player player = main.Instance.playInfo;
        Assert.Equal(player.name, game.Text("Interface/HeadControler/HeadPanel/Name"));
        Assert.Equal(player.level.ToString(), game.Text("Interface/HeadControler/HeadPanel/Level"));
        Assert.Equal(player.gold.ToString(), game.Text("Interface/HeadControler/gold"));
        Assert.Equal(player.diamond.ToString(), game.Text("Interface/HeadControler/diamond"));
        Assert.Equal(player.action + "/250", game.Text("Interface/ActControler/actValue"));
        // The next stamina point's restore time must lie ahead of server time for a countdown to
        // show.
        Assert.True(player.actionRestoreTime > main.Instance.NowServerTime);
        UILabel time = InterfaceMain.Instance.ActControler.transform.FindChild("Time").GetComponent<UILabel>();
        // The countdown label is filled only after frames run, so the test waits before matching.
        game.StepUntil(() => time.text != "");
        // The pattern expects mm:ss from 00:00 to 04:59.
        Assert.Matches("^0[0-4]:[0-5][0-9]$", game.Text("Interface/ActControler/Time"));

        Commands.Click("Interface/HeadControler");
        Assert.Equal(player.name, game.Text("Interface/playerInformation/Label_Name"));
        Commands.Click("Interface/playerInformation/Close");
        Closed(InterfaceMain.Instance.playerInformation);
    }

    [Fact]
    public void MenuAndSideMenuPagesOpenAndTheBackButtonReturnsToTheHub()
    {
        EnterHub();
        Commands.Click("Interface/Menu");
        Assert.True(InterfaceMain.Instance.MenuControler.gameObject.activeSelf);
        Commands.Click("Interface/MenuControler/Return");
        Closed(InterfaceMain.Instance.MenuControler);

        // This guest is below the level needed to draw cards, so the button only shows a toast.
        Commands.Click("Interface/DarwCard");
        Assert.Equal("你需要达到4级才能进行此操作.", game.Toast());
        Commands.Click("Interface/Strengthen");
        // Strengthen opens a secondary menu, not the drag-menu controller.
        Assert.False(DragMenuMain.Instance.DragMenuControlerIsShow());
        Assert.True(Commands.Click("main/Camera/DragMenu/Secondary/Strengthen/RoleStreng"));
        // The role-strengthen entry leads to the Card level. The wait also needs the drag menu's
        // Return button active before it can be clicked.
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Card && DragMenuMain.Instance.ButtonRetrun.activeInHierarchy);
        Commands.Click("main/Camera/DragMenu/Return");
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Interface && InterfaceMain.Instance != null);
        // Returning to the hub clears the pending scene type.
        Assert.Equal(SecondaryButton.Null, main.Instance.GoSceneType);
    }

    [Fact]
    public void StaminaPlusBuysStaminaOnYesAndAsksForIngotsWhenTheyRunOut()
    {
        game.EnterHub(1);
        Commands.Click("Interface/ActControler/Tip");
        Assert.Equal("倒计时后恢复1体力,点击蓝色体力图标可直接购买", game.Text("main/Camera/Tips/Label"));

        int sent = game.Server.Received.Count;
        Commands.Click("Interface/ActControler/Add");
        Assert.Equal("增加100点行动力需要50元宝", game.Text("main/Camera/MessagePanel/Label"));
        // Button3 declines the purchase: the panel hides and its handle is cleared, and nothing is
        // sent.
        Commands.Click("main/Camera/MessagePanel/Button3");
        Assert.False(main.Instance.MessagePanelManager.gameObject.activeSelf);
        Assert.Null(main.Instance.MessagePanelManager.handle);

        uint action = main.Instance.playInfo.action;
        // Each Button1 buys 100 stamina. Pass 1 waits for action + 100 and pass 2 for action +
        // 200.
        for (int i = 1; i <= 2; i++)
        {
            Commands.Click("Interface/ActControler/Add");
            Commands.Click("main/Camera/MessagePanel/Button1");
            game.StepUntil(() => main.Instance.playInfo.action == action + 100 * i);
        }
        // Exactly two add-action commands came after the snapshot, so the declined offer sent
        // none.
        Assert.Equal(2, game.Server.Received.Skip(sent).OfType<stUserAddActionCmd>().Count());
        Assert.Equal((action + 200) + "/250", game.Text("Interface/ActControler/actValue"));
        Assert.Equal("0", game.Text("Interface/HeadControler/diamond"));

        // With no diamonds left, the panel shows a different message. Button3 now opens the
        // recharge controller instead of just closing.
        Commands.Click("Interface/ActControler/Add");
        Assert.Equal("元宝不足,增加100点行动力需要50元宝,请充值后操作.", game.Text("main/Camera/MessagePanel/Label"));
        Commands.Click("main/Camera/MessagePanel/Button3");
        game.StepUntil(() => RechargeControler.Instance != null && RechargeControler.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void NewCharacterIsGuidedFromTheHub()
    {
        // The guide flag is set only while entering, and the finally block resets it even if
        // EnterHub throws. That way other tests do not start a guide.
        game.Server.NewCharacterGuide = 1;
        try
        {
            game.EnterHub(1);
        }
        finally
        {
            game.Server.NewCharacterGuide = 0;
        }
        HelperBoxController box = main.Instance.HelperManager.HelperBoxCon;
        game.StepUntil(() => box.gameObject.activeInHierarchy && box.Label.text == "Guide1Step1");
        Commands.Click("main/Camera/NewHelper/HelperBox");
        Assert.Equal("Guide1Step2", game.Text("main/Camera/NewHelper/HelperBox/Label"));
        Commands.Click("main/Camera/NewHelper/HeiMu/Button1");
        // Once the map shows its stages: the reply to its own request finds the map only while it
        // stays.
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Map && Commands.Find("Map/MapManager/MapPanel/MapPanel(Clone)") != null && box.gameObject.activeInHierarchy && box.Label.text == "Guide1Step3");
        Commands.Click("main/Camera/NewHelper/HeiMu/Button2");
        // Waits for both the next guide step and the battle's enemy name being filled, which means
        // the battle scene has its data.
        game.StepUntil(() => box.gameObject.activeInHierarchy && box.Label.text == "Guide1Step4" && Commands.Find("Battle3D/Enemy/PlayerName") != null && game.Text("Battle3D/Enemy/PlayerName") != "");
        // The opening's draws, which the first guide's battle asks no request for, follow the
        // cards; replies are read every 0.1 s.
        DateTime read = DateTime.Now.AddSeconds(0.3);
        // The wait runs on wall-clock time, not frame time, so at least 0.3 s passes. That covers
        // three of the 0.1 s reply reads.
        game.StepUntil(() => DateTime.Now > read);
        Commands.Click("main/Camera/NewHelper/HelperBox");
        Commands.Click("main/Camera/NewHelper/HelperBox");      //the opening's draws play
        game.StepUntil(() => Commands.Find("main/Camera/NewHelper/HeiMu/Button3") != null);
        Commands.Click("main/Camera/NewHelper/HeiMu/Button3");  //the first hand card to the field
        Commands.Click("main/Camera/NewHelper/HeiMu/Button4");  //the end of the round
        Commands.Click("main/Camera/NewHelper/HeiMu/Button5");  //the rest of the battle
        game.StepUntil(() => Battle3DMain.Instance.BattleResult.gameObject.activeInHierarchy);
        // Finishing the guided battle reports tyro id 1.
        Assert.Equal(1u, game.Server.Received.OfType<stUserFinishTyroIdCmd>().Last().tyroID);

        // The next guide, sent as the first is finished, waits for the hub.
        Commands.Click("Battle3D/Result");
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Interface && box.gameObject.activeInHierarchy && box.Label.text == "Guide2Step1");
    }

    [Fact]
    public void ChatSendsALineThatTheListShowsAndAsksToPayOnceTheFreeSendsAreUsed()
    {
        game.EnterHub(1);
        // The hub starts with ten free world-chat sends.
        game.StepUntil(() => main.Instance.WorldChatCount == 10);
        Commands.Click("Interface/chatButton");
        int sent = game.Server.Received.Count;
        // Sending an empty input leaves the free count unchanged and, as the Single check below
        // shows, sends no chat command.
        Commands.Click("Interface/ChatControler/chatInput/Send");
        Assert.Equal("免费10次", game.Text("Interface/ChatControler/WorldCount"));

        Commands.Type("Interface/ChatControler/chatInput", "hello");
        Commands.Click("Interface/ChatControler/chatInput/Send");
        game.StepUntil(() => InterfaceMain.Instance.ChatControler.grid.transform.childCount == 1);
        Assert.Equal("hello", game.Text("Interface/ChatControler/chatPanel/grid/ChatItem(Clone)/textLabel"));
        Assert.Equal(main.Instance.playInfo.name, game.Text("Interface/ChatControler/chatPanel/grid/ChatItem(Clone)/playername"));
        Assert.Equal("免费9次", game.Text("Interface/ChatControler/WorldCount"));
        // Exactly one chat command arrived after the snapshot, the "hello" line.
        Assert.Single(game.Server.Received.Skip(sent).OfType<stUserChatCmd>());

        // No frames run in this loop, so each Send click must lower WorldChatCount by itself, or
        // the loop never ends.
        while (main.Instance.WorldChatCount > 0)
        {
            Commands.Type("Interface/ChatControler/chatInput", "again");
            Commands.Click("Interface/ChatControler/chatInput/Send");
        }
        uint diamonds = main.Instance.playInfo.diamond;
        Commands.Type("Interface/ChatControler/chatInput", "paid");
        Commands.Click("Interface/ChatControler/chatInput/Send");
        // Once the free sends are used up, a send asks for confirmation. Button1 pays 5 diamonds
        // and sends the line.
        Assert.Equal("再次发送消息需要消耗5钻石", game.Text("main/Camera/MessagePanel/Label"));
        Commands.Click("main/Camera/MessagePanel/Button1");
        game.StepUntil(() => main.Instance.playInfo.diamond == diamonds - 5);
        Assert.Equal("paid", game.Server.Received.OfType<stUserChatCmd>().Last().content);
    }

    [Fact]
    public void FriendsAskAgreeAndDelete()
    {
        // The first player enters as the kept guest. game.EnterHub(1) then brings in a second
        // player, whose name is different.
        EnterHub();
        string first = main.Instance.playInfo.name;
        game.EnterHub(1);
        string second = main.Instance.playInfo.name;
        Commands.Click("Interface/Menu");
        Commands.Click("Interface/MenuControler/Friend");
        Commands.Click("Interface/FriendController/friendListPanel/Add");
        Commands.Click("Interface/FriendController/searchAddListPanel/Add");
        // The name field is checked before any request: empty first, then the player's own name,
        // each refused with a toast.
        Assert.Equal("名字不能为空", game.Toast());
        Commands.Type("Interface/FriendController/searchAddListPanel/Name", second);
        Commands.Click("Interface/FriendController/searchAddListPanel/Add");
        Assert.Equal("名字不能与自己相同", game.Toast());
        Commands.Type("Interface/FriendController/searchAddListPanel/Name", first);
        Commands.Click("Interface/FriendController/searchAddListPanel/Add");
        game.StepUntil(() => game.Toast() == "好友申请发送成功");
        // After sending the request, the list shows the first player's name.
        Assert.Equal(first, game.Text("Interface/FriendController/draggablePanel/gridPanel/FriendItem(Clone)/nameLabel"));

        // The local EnterHub switches back to the first player, whose guest the field still holds.
        EnterHub();
        Commands.Click("Interface/Menu");
        Commands.Click("Interface/MenuControler/Friend");
        Commands.Click("Interface/FriendController/friendListPanel/Requests");
        FriendController friends = InterfaceMain.Instance.FriendController;
        // Waits for one request in the apply-list state before the row is read.
        game.StepUntil(() => friends.FriendInfoPanels.Count == 1 && friends.currState == FriendController.GridPanelState.applyFriendListState);
        game.Wait(0.2f);
        Assert.Equal(second, game.Text("Interface/FriendController/draggablePanel/gridPanel/FriendItem(Clone)/nameLabel"));
        Commands.Click("Interface/FriendController/draggablePanel/gridPanel/FriendItem(Clone)");
        Commands.Click("Interface/FriendController/applyListPanel/Agree");
        Assert.Equal("已同意好友申请", game.Toast());
        game.StepUntil(() => friends.noApplyPrompt.text == "当前没有好友申请");
        Commands.Click("Interface/FriendController/Return");
        // Once the request is agreed, the friend count label on the friend list reads 1.
        game.StepUntil(() => friends.friendNumLabel[0].text == "1");
        game.Wait(0.2f);
        Assert.Equal(second, game.Text("Interface/FriendController/draggablePanel/gridPanel/FriendItem(Clone)/nameLabel"));

        Commands.Click("Interface/FriendController/draggablePanel/gridPanel/FriendItem(Clone)");
        Commands.Click("Interface/FriendController/friendListPanel/Delete");
        Commands.Click("Interface/FriendController/deleteFriendPanel/OK");
        // Deletion toasts at once and closes the confirm panel. The empty-list prompt appears only
        // after the reply.
        Assert.Equal("好友已删除，请稍后刷新", game.Toast());
        Assert.False(friends.deleteFriendPanel.activeSelf);
        game.StepUntil(() => friends.noFriendPrompt.text == "当前没有好友");
    }

    /// <summary>
    /// Opens the shop by the bag's Shop button, buys the goods of the given items by their rows'
    /// Buy buttons (a second apart, as a button takes one tap a second) and opens the bag again
    /// from the hub's menu.
    /// </summary>
    void BuyItems(params uint[] ids)
    {
        Commands.Click("Interface/ItemsController/Shop");
        foreach (uint id in ids)
        {
            // FindIndex is 0-based and the row index 1-based. An item at list index 0 is
            // ShopItem(Clone)[1].
            Commands.Click("Interface/ShopControler/itemGrid/ShopItem(Clone)[" + (ConfigManager.Instance.ShopListItem.FindIndex(g => g.itemID == id) + 1) + "]/Buy");
            game.Wait(1);
            // Each purchase waits for the loading circle to hide before the next Buy.
            game.StepUntil(() => !main.Instance.LoadingCirclePanel.activeSelf);
        }
        // Only the toast after the last purchase is checked.
        Assert.Equal("购买成功,请到背包中查看", game.Toast());
        Commands.Click("Interface/ShopControler/Close");
        Commands.Click("Interface/Menu");
        Commands.Click("Interface/MenuControler/Items");
    }

    [Fact]
    public void BagSelectsAndUsesItemsAndAKeyOpensItsChest()
    {
        game.EnterHub(1);
        Commands.Click("Interface/Menu");
        Commands.Click("Interface/MenuControler/Items");
        ItemsController bag = InterfaceMain.Instance.ItemsController;
        BuyItems(1, 1, 51);
        // Two purchases of item 1 share one row, so three purchases give two rows. The gold label
        // drops to 970.
        game.StepUntil(() => bag.itemsList.Count == 2);
        Assert.Equal("970", game.Text("Interface/HeadControler/gold"));
        game.Wait(0.2f);

        Commands.Click("Interface/ItemsController/itemsDraggablePanel/gridPanel/Item(Clone)[1]");
        Assert.Equal("Stamina30", game.Text("Interface/ItemsController/nameLabel"));
        Commands.Click("Interface/ItemsController/addButton");
        // The add and minus buttons change how many will be used, here 2 and then back to 1.
        Assert.Equal("2", game.Text("Interface/ItemsController/selectedNumLabel"));
        Commands.Click("Interface/ItemsController/minusButton");
        Assert.Equal("1", game.Text("Interface/ItemsController/selectedNumLabel"));
        uint action = main.Instance.playInfo.action;
        Commands.Click("Interface/ItemsController/useButton");
        // Using one of the two Stamina30 items adds 30 stamina and leaves 1 in the row.
        Assert.Equal("*30", game.Text("Interface/ItemsController/TreasureTipPanel/rewardTipNum"));
        game.StepUntil(() => main.Instance.playInfo.action == action + 30);
        Assert.Equal("1", game.Text("Interface/ItemsController/itemsDraggablePanel/gridPanel/Item(Clone)[1]/numLabel"));
        Commands.Click("Interface/ItemsController/TreasureTipPanel/Close");
        game.Wait(0.2f);

        Commands.Click("Interface/ItemsController/itemsDraggablePanel/gridPanel/Item(Clone)[2]");
        Commands.Click("Interface/ItemsController/useButton");
        // The chest in row 2 cannot be opened without a key. The lack tip shows the key sprite
        // instead.
        Assert.Equal("item_char_yaoshi", bag.lackTipSprite.spriteName);
        Commands.Click("Interface/ItemsController/lackTipPanel/Close");
        BuyItems(54);
        game.StepUntil(() => bag.itemsList.Count == 3);
        game.Wait(0.2f);
        Commands.Click("Interface/ItemsController/itemsDraggablePanel/gridPanel/Item(Clone)[2]");
        uint gold = main.Instance.playInfo.gold;
        Commands.Click("Interface/ItemsController/useButton");
        // Opening the chest with the key uses up both, so only the stamina row is left. The reward
        // of 1000 gold shows in the tip panel.
        game.StepUntil(() => bag.TreasureTipPanel.gameObject.activeSelf && bag.itemsList.Count == 1);
        Assert.Equal("金币", game.Text("Interface/ItemsController/TreasureTipPanel/rewardTipName"));
        Assert.Equal("*1000", game.Text("Interface/ItemsController/TreasureTipPanel/rewardTipNum"));
        game.StepUntil(() => main.Instance.playInfo.gold == gold + 1000);

        // Using up the chosen item leaves none chosen, so Use does not go on to the next one.
        Commands.Click("Interface/ItemsController/TreasureTipPanel/Close");
        BuyItems(51);
        game.StepUntil(() => bag.itemsList.Count == 2);
        game.Wait(0.2f);
        Commands.Click("Interface/ItemsController/itemsDraggablePanel/gridPanel/Item(Clone)[1]");
        Commands.Click("Interface/ItemsController/useButton");
        // The used item's row goes away, bringing the list back to one row.
        game.StepUntil(() => bag.itemsList.Count == 1);
        Commands.Click("Interface/ItemsController/TreasureTipPanel/Close");
        Commands.Click("Interface/ItemsController/useButton");
        // With nothing chosen, a second Use does nothing, and the lack tip stays hidden.
        Assert.False(bag.lackTipPanel.gameObject.activeSelf);
    }
}
