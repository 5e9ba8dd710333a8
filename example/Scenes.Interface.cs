using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The Interface scene (the hub): InterfaceMain with its header, stamina bar, menu buttons,
    /// tips and chat button showing, and its panels hidden until a button opens them. A method
    /// per panel; a panel with no method of its own is a placeholder that Fill makes.
    /// </summary>
    static void BuildInterface()
    {
        GameObject root = new GameObject("Interface");
        root.SetActive(false);
        InterfaceMain hub = root.AddComponent<InterfaceMain>();
        HubHeader(hub);
        HubStamina(hub);
        HubTips(hub);
        HubMenuButtons(hub);
        HubMenu(hub);
        HubPlayerInformation(hub);
        HubChat(hub);
        HubFriends(hub);
        HubItems(hub);
        HubAchievements(hub);
        HubGameReward(hub);
        HubHotAct(hub);
        HubPresent(hub);
        HubShop(hub);
        HubHandBook(hub);
        Fill(hub);
        Fill(hub.SysMsgManager).MsgLabel.gameObject.SetActive(false);
        Fill(hub.GameRewardManager);
        Fill(hub.MonCardManger);
        foreach (Component panel in new Component[] { hub.AchievementControler, hub.ChatControler, hub.MenuControler,
            hub.ShopControler, hub.presentController, hub.FriendController, hub.presentButton.transform,
            hub.HandBookControler, hub.HandBookMenu.transform, hub.playerInformation, hub.complainController,
            hub.systemSet, hub.PlayerTipManager, hub.GameRewardManager, hub.MonCardManger, hub.HotactManager, hub.ItemsController })
        {
            panel.gameObject.SetActive(false);
        }
        root.SetActive(true);
    }

    /// <summary>
    /// A button that can be switched off: its collider takes the taps while it is on.
    /// </summary>
    static UIButton Button(GameObject go)
    {
        go.AddComponent<BoxCollider>();
        return go.AddComponent<UIButton>();
    }

    /// <summary>
    /// A button that closes the panel (InterfacePanelBasic) it stands on.
    /// </summary>
    static void CloseButton(InterfacePanelBasic panel, string name)
    {
        Child<InterfacePanelRetrunButton>(panel.gameObject, name).Manager = panel;
    }

    /// <summary>
    /// The header: the head (a tap opens the player information), name, level, exp bar, and gold
    /// and ingots, each with its "+" (gold exchange, diamond shop).
    /// </summary>
    static void HubHeader(InterfaceMain hub)
    {
        hub.HeadControler = Fill(Child<HeadControler>(hub.gameObject, "HeadControler"));
        GameObject head = Child(hub.HeadControler.gameObject, "HeadPanel");
        Child<UISprite>(head, "Head");
        Child<UILabel>(head, "Name");
        Child<UILabel>(head, "Level");
        Child<AddButton>(hub.HeadControler.gold.gameObject, "Add").Addtype = 1;
        Child<AddButton>(hub.HeadControler.diamond.gameObject, "Add").Addtype = 2;
    }

    /// <summary>
    /// The stamina bar: its value, the countdown to the next point, the bar, the tip and the "+"
    /// that buys stamina.
    /// </summary>
    static void HubStamina(InterfaceMain hub)
    {
        hub.ActControler = Child<ActControler>(hub.gameObject, "ActControler");
        Child<UILabel>(hub.ActControler.gameObject, "actValue");
        Child<UILabel>(hub.ActControler.gameObject, "Time").gameObject.AddComponent<ShowTime>();
        Child<UISlider>(hub.ActControler.gameObject, "Progress");
        Child<ActTip>(hub.ActControler.gameObject, "Tip");
        Child<AddButton>(hub.ActControler.gameObject, "Add").Addtype = 3;
    }

    /// <summary>
    /// The player tips: one per tip stage (0 to 11), shown once the stage changes.
    /// </summary>
    static void HubTips(InterfaceMain hub)
    {
        hub.PlayerTipManager = Child<PlayerInfoTipManager>(hub.gameObject, "PlayerTipManager");
        hub.PlayerTipManager.TipObj = Enumerable.Range(0, 12).Select(i => Child(hub.PlayerTipManager.gameObject, "Tip" + i)).ToArray();
        CloseButton(hub.PlayerTipManager, "Close");
    }

    /// <summary>
    /// The menu bar: a FixedMenuButton of each type, named after it.
    /// </summary>
    static void HubMenuButtons(InterfaceMain hub)
    {
        foreach (FixedMenuButton.FixedMenuType type in System.Enum.GetValues(typeof(FixedMenuButton.FixedMenuType)))
            Child<FixedMenuButton>(hub.gameObject, type.ToString()).MenuType = type;
    }

    /// <summary>
    /// The menu panel that the Menu button opens: friends, bag, log out and return.
    /// </summary>
    static void HubMenu(InterfaceMain hub)
    {
        hub.MenuControler = Child<MenuControler>(hub.gameObject, "MenuControler");
        Child<ShowFriend>(hub.MenuControler.gameObject, "Friend");
        Child<ShowItemPanel>(hub.MenuControler.gameObject, "Items");
        Child<LogoutButton>(hub.MenuControler.gameObject, "Logout");
        Child<FixMenuReturn>(hub.MenuControler.gameObject, "Return");
    }

    /// <summary>
    /// The player information that a tap on the head opens.
    /// </summary>
    static void HubPlayerInformation(InterfaceMain hub)
    {
        hub.playerInformation = Fill(Child<PlayerInformation>(hub.gameObject, "playerInformation"));
        CloseButton(hub.playerInformation, "Close");
    }

    /// <summary>
    /// Chat: the channel buttons, the list of lines (ScenePrefab/Scene4_Interface/ChatItem rows),
    /// the free sends left, the input with its send button, and the chat button with the unread
    /// count.
    /// </summary>
    static void HubChat(InterfaceMain hub)
    {
        ChatControler chat = Child<ChatControler>(hub.gameObject, "ChatControler");
        hub.ChatControler = chat;
        chat.chatPanel = Child<UIDraggablePanel>(chat.gameObject, "chatPanel");
        chat.grid = Child<ChatItemGrid>(chat.chatPanel.gameObject, "grid").gameObject;
        chat.WorldCount = Child<UILabel>(chat.gameObject, "WorldCount");
        chat.chatInput = Child<UIInput>(chat.gameObject, "chatInput");
        Child<ChatSendClick>(chat.chatInput.gameObject, "Send").input = chat.chatInput;
        foreach (ButtonType type in new ButtonType[] { ButtonType.World, ButtonType.Team, ButtonType.Horn, ButtonType.Return })
        {
            GameObject button = Child(chat.gameObject, type == ButtonType.Return ? "Close" : type.ToString());
            Button(button);
            button.AddComponent<ChatShowButton>().chatButtonType = type;
        }
        hub.chatButton = Fill(Child<ChatCountButton>(hub.gameObject, "chatButton"));
    }

    /// <summary>
    /// ScenePrefab/Scene4_Interface/ChatItem: one chat line, with its text, name and head.
    /// </summary>
    static GameObject ChatItemPrefab()
    {
        GameObject prefab = new GameObject("ChatItem");
        Fill(prefab.AddComponent<ChatItem>());
        return prefab;
    }

    /// <summary>
    /// Friends: the list with its tabs (invite, add, requests, delete), the grid of rows, and a
    /// page for each tab; the return button goes back from a page to the list, and from the list
    /// closes the panel.
    /// </summary>
    static void HubFriends(InterfaceMain hub)
    {
        FriendController friends = Child<FriendController>(hub.gameObject, "FriendController");
        hub.FriendController = friends;
        GameObject panel = friends.gameObject;
        Child<FriendReturn>(panel, "Return");
        friends.friendListPanel = Child(panel, "friendListPanel");
        friends.noFriendPrompt = Child<UILabel>(friends.friendListPanel, "noFriendPrompt");
        for (int i = 0; i < 4; i++)
            Child<ChangeFriendPanel>(friends.friendListPanel, new string[] { "Invite", "Add", "Requests", "Delete" }[i]).openPanel = i;
        friends.deleteFriendUIBtn = Button(friends.friendListPanel.transform.FindChild("Delete").gameObject);
        friends.friendNumLabel = new UILabel[] { Child<UILabel>(friends.friendListPanel, "friendNum") };

        friends.draggablePanel = Child(panel, "draggablePanel");
        friends.draggablePanel.AddComponent<UIPanel>();
        friends.draggablePanel.AddComponent<UIDraggablePanel>();
        friends.draggableOfGridPanel = friends.draggablePanel;
        friends.gridPanel = Child(friends.draggablePanel, "gridPanel");
        friends.listFrame = Child(panel, "listFrame");
        friends.friendInfoItem = Prefab("FriendItem", delegate (GameObject row)
        {
            row.AddComponent<UIDragPanelContents>();
            Fill(row.AddComponent<FriendItem>()).selectLightSprite.gameObject.SetActive(false);
        });

        friends.inviteFriendPanel = Child(panel, "inviteFriendPanel");
        friends.inviteCard = CardView(Child(friends.inviteFriendPanel, "inviteCard"));
        Child<ShowInviteFriendBtn>(friends.inviteFriendPanel, "Invite");
        friends.searchAddListPanel = Child(panel, "searchAddListPanel");
        Child<AddFriendButton>(friends.searchAddListPanel, "Add").addName = Child<UIInput>(friends.searchAddListPanel, "Name");
        friends.applyListPanel = Child(panel, "applyListPanel");
        friends.noApplyPrompt = Child<UILabel>(friends.applyListPanel, "noApplyPrompt");
        friends.agreeFriendUIBtn = Button(Child(friends.applyListPanel, "Agree"));
        friends.agreeFriendUIBtn.gameObject.AddComponent<AgreeButton>().agreeOrRefuse = 1;
        friends.refuseFriendUIBtn = Button(Child(friends.applyListPanel, "Refuse"));
        friends.refuseFriendUIBtn.gameObject.AddComponent<AgreeButton>().agreeOrRefuse = 0;
        friends.deleteFriendPanel = Child(panel, "deleteFriendPanel");
        Child<DeleteFriendBtn>(friends.deleteFriendPanel, "OK").gameObject.AddComponent<FriendReturn>();     //back to the list once sent
        Child<FriendReturn>(friends.deleteFriendPanel, "Cancel");
        foreach (GameObject page in new GameObject[] { friends.inviteFriendPanel, friends.searchAddListPanel, friends.applyListPanel, friends.deleteFriendPanel })
            page.SetActive(false);
    }

    /// <summary>
    /// The bag: the item grid (a cell per item), the all and consumable filters, the selected
    /// item's name and text, the quantity with its add and minus buttons, use, the shop, return,
    /// and the tips a chest or a missing key shows.
    /// </summary>
    static void HubItems(InterfaceMain hub)
    {
        ItemsController items = Child<ItemsController>(hub.gameObject, "ItemsController");
        hub.ItemsController = items;
        items.itemsDraggablePanel = Child<UIDraggablePanel>(items.gameObject, "itemsDraggablePanel");
        items.itemsDraggablePanel.gameObject.AddComponent<UIPanel>();
        items.gridPanel = Child(items.itemsDraggablePanel.gameObject, "gridPanel");
        items.itemPrefab = Prefab("Item", delegate (GameObject cell)
        {
            cell.AddComponent<UIDragPanelContents>();
            Fill(cell.AddComponent<ClickItemPrefab>()).light.gameObject.SetActive(false);
        });
        items.TreasureTipPanel = Child<UIPanel>(items.gameObject, "TreasureTipPanel");
        Fill(items.TreasureTipPanel.gameObject.AddComponent<RewardTip>());
        Child<CloseItemTreasure>(items.TreasureTipPanel.gameObject, "Close");
        items.lackTipPanel = Child<UIPanel>(items.gameObject, "lackTipPanel");
        items.lackTipSprite = Child<UISprite>(items.lackTipPanel.gameObject, "lackTipSprite");
        Child<CloseItemLack>(items.lackTipPanel.gameObject, "Close");
        items.addButton = Button(Child(items.gameObject, "addButton"));
        items.addButton.gameObject.AddComponent<addBtn>();
        items.minusButton = Button(Child(items.gameObject, "minusButton"));
        items.minusButton.gameObject.AddComponent<minusBtn>();
        items.useButton = Button(Child(items.gameObject, "useButton"));
        items.useButton.gameObject.AddComponent<useBtn>();
        items.allButton = Button(Child(items.gameObject, "allButton"));
        items.allButton.gameObject.AddComponent<allItemsBtn>();
        items.consumButton = Button(Child(items.gameObject, "consumButton"));
        items.consumButton.gameObject.AddComponent<ConsumItemBtn>();
        Fill(items);
        Child<GotoShopBtn>(items.gameObject, "Shop");
        Child<ItemReturBtn>(items.gameObject, "Return");
        items.TreasureTipPanel.gameObject.SetActive(false);
        items.lackTipPanel.gameObject.SetActive(false);
    }
}
