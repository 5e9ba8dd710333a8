using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The Interface scene (the hub): InterfaceMain with its header, stamina bar, tips and chat
    /// button showing, and its panels hidden until a button opens them. A method per panel.
    /// </summary>
    static void BuildInterface()
    {
        GameObject root = new GameObject("Interface");
        root.SetActive(false);
        InterfaceMain hub = root.AddComponent<InterfaceMain>();
        HubHeader(hub);
        HubStamina(hub);
        HubTips(hub);
        Fill(hub);
        Fill(hub.chatButton);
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
    /// The header: the head (a tap opens the player information), name, level, exp bar, gold and
    /// ingots.
    /// </summary>
    static void HubHeader(InterfaceMain hub)
    {
        hub.HeadControler = Fill(Child<HeadControler>(hub.gameObject, "HeadControler"));
        GameObject head = Child(hub.HeadControler.gameObject, "HeadPanel");
        Child<UISprite>(head, "Head");
        Child<UILabel>(head, "Name");
        Child<UILabel>(head, "Level");
    }

    /// <summary>
    /// The stamina bar: its value, the countdown to the next point, and the bar itself.
    /// </summary>
    static void HubStamina(InterfaceMain hub)
    {
        hub.ActControler = Child<ActControler>(hub.gameObject, "ActControler");
        Child<UILabel>(hub.ActControler.gameObject, "actValue");
        Child<UILabel>(hub.ActControler.gameObject, "Time").gameObject.AddComponent<ShowTime>();
        Child<UISlider>(hub.ActControler.gameObject, "Progress");
    }

    /// <summary>
    /// The player tips: one per tip stage (0 to 11), shown once the stage changes.
    /// </summary>
    static void HubTips(InterfaceMain hub)
    {
        hub.PlayerTipManager = Child<PlayerInfoTipManager>(hub.gameObject, "PlayerTipManager");
        hub.PlayerTipManager.TipObj = Enumerable.Range(0, 12).Select(i => Child(hub.PlayerTipManager.gameObject, "Tip" + i)).ToArray();
    }
}
