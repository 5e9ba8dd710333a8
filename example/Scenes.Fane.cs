using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The Fane scene (the temple): FaneMain with its three views, all hidden until InitScene or a
    /// reply opens one. The jade or drum view: its stats, currencies, level, countdown, the
    /// upgrade, re-choose and buy buttons, the shortfall popup and the buy panel with its count
    /// buttons. The choice of a jade or a drum: its three tiers. The altar: the honour, the four
    /// factions and the attack and hp altars with their upgrade buttons. Back is the side menu's.
    /// </summary>
    static void BuildFane()
    {
        GameObject root = new GameObject("Fane");
        root.SetActive(false);
        FaneMain fane = root.AddComponent<FaneMain>();

        HunYuControler hunYu = Child<HunYuControler>(root, "HunYu");
        GameObject view = hunYu.gameObject;
        for (int i = 1; i <= 5; i++)
            Child<UILabel>(view, "Item" + i);
        Child<UILabel>(view, "WarDrumTime");
        Child<UILabel>(view, "jianghunNeed");
        Child<UILabel>(Child(view, "Head"), "juhunPrompt");
        GameObject level = Child(view, "Lvel");
        Child<UILabel>(level, "Label");
        Child<UISlider>(level, "Slider");
        hunYu.buyHunYuController = BuyPanel(hunYu);
        hunYu.buy = Child<BuyJiangHun>(view, "Buy").gameObject;
        hunYu.buy.GetComponent<BuyJiangHun>().BuyPanel = hunYu.buyHunYuController.gameObject;
        Fill(hunYu);
        hunYu.bling_.gameObject.AddComponent<UILabel>();
        hunYu.coin_.gameObject.AddComponent<UILabel>();
        hunYu.diamond_.gameObject.AddComponent<UILabel>();
        UpGradeHunyu upgrade = Child<UpGradeHunyu>(view, "Upgrade");
        upgrade.buyPanel = hunYu.buyHunYuController.gameObject;
        upgrade.buyPopUp = Child<HunYuPopUp>(view, "PopUp");
        upgrade.buyPopUp.popText_ = Child<UILabel>(upgrade.buyPopUp.gameObject, "Text");
        Child<HunYuConfirm>(upgrade.buyPopUp.gameObject, "Confirm");
        Child<HunYuCancel>(upgrade.buyPopUp.gameObject, "Cancel");
        upgrade.buyPopUp.gameObject.SetActive(false);
        Fill(Child<ReChooseHunyu>(view, "ReChoose"));
        fane.hunYuControler = hunYu;
        view.SetActive(false);

        ChooseHunYuControler choose = Child<ChooseHunYuControler>(root, "Choose");
        Child<UILabel>(choose.gameObject, "EndTime");
        Child<UILabel>(choose.gameObject, "Describe");
        foreach (ChooseHunYuBtn.HunYuType tier in System.Enum.GetValues(typeof(ChooseHunYuBtn.HunYuType)))
        {
            ChooseHunYuBtn button = Child<ChooseHunYuBtn>(choose.gameObject, tier.ToString());
            button.hunyutype = tier;
            Child<UISprite>(button.gameObject, "Background");
            Child<UILabel>(button.gameObject, "tips");
            Child<UISprite>(Child<OpenButton>(button.gameObject, "Open").gameObject, "OpenDes");
        }
        fane.chooseHunYu = choose;
        choose.gameObject.SetActive(false);

        AltarControler altar = Child<AltarControler>(root, "Altar");
        altar.honour = Child<UILabel>(altar.gameObject, "honour");
        altar.group = System.Enum.GetValues(typeof(AltarControler.Camp)).Cast<AltarControler.Camp>().Skip(1).Select(camp =>
        {
            AltarGroup group = Child<AltarGroup>(altar.gameObject, camp.ToString());
            group.MyCamp = camp;
            group.selected = Child(group.gameObject, "selected");
            return group;
        }).ToArray();
        altar.item = new string[] { "Attack", "Hp" }.Select(name =>
        {
            AltarItem item = Fill(Child<AltarItem>(altar.gameObject, name));
            Child<UpgradeAltar>(item.gameObject, "Upgrade");
            return item;
        }).ToArray();
        fane.altarControler = altar;
        altar.gameObject.SetActive(false);
        root.SetActive(true);
    }

    /// <summary>
    /// The jiang-hun buy panel: a unit's points and price by gold and by ingots as it opens, the
    /// count buttons of each, the two buy buttons and close.
    /// </summary>
    static BuyHunYuController BuyPanel(HunYuControler hunYu)
    {
        BuyHunYuController panel = Fill(Child<BuyHunYuController>(hunYu.gameObject, "BuyPanel"));
        panel.jianghunCount1.text = "+100将魂";
        panel.consumeGold.text = "20000";
        panel.jianghuaCount2.text = "+100将魂";
        panel.consumeDiamond.text = "100";
        foreach (string count in new string[] { "AddGold", "MinusGold", "AddDiamond", "MinusDiamond" })
        {
            UIButtonMessage button = Child<UIButtonMessage>(panel.gameObject, count);
            button.target = panel.gameObject;
            button.functionName = count;
        }
        BuyJhByGold byGold = Child<BuyJhByGold>(panel.gameObject, "ByGold");
        byGold.hunYuControler = hunYu;
        byGold.buyHunYuController = panel;
        BuyJhByRmb byRmb = Child<BuyJhByRmb>(panel.gameObject, "ByRmb");
        byRmb.hunYuControler = hunYu;
        byRmb.buyHunYuController = panel;
        Child<CloseBuyPanel>(panel.gameObject, "Close");
        panel.gameObject.SetActive(false);
        return panel;
    }
}
