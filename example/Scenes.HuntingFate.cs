using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The HuntingFate scene: HuntingFateMain with its three panels, all hidden until InitScene
    /// opens the one GoSceneType names. Hunting: the gold label, the hunt-level marker, the ten
    /// slots of the hunt's pack and the sale result. The gem exchange: the three gem labels, nine
    /// entries (three pages of three), the page arrows and the way back. The dice: five dice, the
    /// roll/collect and re-roll buttons, and the payout board.
    /// </summary>
    static void BuildHuntingFate()
    {
        GameObject root = new GameObject("HuntingFate");
        root.SetActive(false);
        HuntingFateMain fate = root.AddComponent<HuntingFateMain>();

        HuntingFateManager hunting = Child<HuntingFateManager>(root, "Hunting");
        hunting.IconList = Enumerable.Range(1, 10).Select(i => Fill(Child<IconThing>(hunting.gameObject, "Slot" + i))).ToList();
        HuntingSaleResult sale = Child<HuntingSaleResult>(hunting.gameObject, "SaleResult");
        sale.huntingSaleItem = Prefab("SaleItem", delegate (GameObject item)
        {
            Fill(item.AddComponent<HuntingSaleItem>());
        });
        hunting.huntingSaleResultController = Fill(sale);
        sale.gameObject.SetActive(false);
        Fill(hunting);
        fate.HuntingFateController = hunting;
        hunting.gameObject.SetActive(false);

        ExChangeManager exchange = Child<ExChangeManager>(root, "ExChange");
        exchange.FragmentLabel = Enumerable.Range(0, 3).Select(i => Child<UILabel>(exchange.gameObject, "Gems" + i)).ToArray();
        exchange.ExChangeControllers = Enumerable.Range(0, 9).Select(i => Fill(Child<ExChangeThing>(exchange.gameObject, "Entry" + i))).ToArray();
        foreach (ExChangeThing entry in exchange.ExChangeControllers)
        {
            entry.changeButton.AddComponent<BoxCollider>();
            entry.changeButton.AddComponent<UIButton>();
            entry.changeButton.AddComponent<ExChangeThingButton>().ThingManager = entry;
        }
        exchange.Img_Trun = new UISprite[] { Child<UISprite>(exchange.gameObject, "Previous"), Child<UISprite>(exchange.gameObject, "Next") };
        Child<ExChangeRetrun>(exchange.gameObject, "Return");
        fate.ExChangeController = exchange;
        exchange.gameObject.SetActive(false);

        GambleControler gamble = Child<GambleControler>(root, "Gamble");
        gamble.ChangeDiceClick = Enumerable.Range(1, 5).Select(i => Dice(gamble, "Dice" + i)).ToArray();
        gamble.tryLuckBtn = Fill(Child<TryLuckBtn>(gamble.gameObject, "TryLuck"));
        gamble.changePointBtn = Child<ChangePointBtn>(gamble.gameObject, "ChangePoint");
        gamble.changePointBtn.gameObject.AddComponent<BoxCollider>();
        gamble.changePointBtn.gameObject.AddComponent<UIButton>();
        gamble.changePointBtn.SetVisible(false);
        GameObject board = Child<GambleReward>(gamble.gameObject, "Reward").gameObject;
        foreach (string label in new string[] { "Action", "gold", "Number" })
            Child<UILabel>(board, label);
        foreach (string payout in new string[] { "AnyPoint", "Order5p", "Same1d", "Same2d", "Same3p", "Same3p2p", "Same4p", "Same5P" })
            Child<UILabel>(Child(board, payout + "Obj"), payout);
        fate.GambleControler = gamble;
        gamble.gameObject.SetActive(false);
        root.SetActive(true);
    }

    /// <summary>
    /// One die: its face (spun by a frame animation while rolling), its highlight and its lock.
    /// </summary>
    static ChangeDiceClick Dice(GambleControler gamble, string name)
    {
        ChangeDiceClick dice = Child<ChangeDiceClick>(gamble.gameObject, name);
        dice.GambleControler = gamble;
        dice.Bet = Child<UISprite>(dice.gameObject, "Bet").gameObject.AddComponent<FrameAnimation>();
        dice.Bet.ImageName = "casino";
        dice.Bet.frameNumber = 6;
        dice.Bet.Mode = FrameAnimMode.Loop;
        dice.Bet.enabled = false;
        dice.Light = Child<UISprite>(dice.gameObject, "Light").gameObject.AddComponent<FrameAnimation>();
        dice.Light.ImageName = "light";
        dice.Light.frameNumber = 2;
        dice.Light.Mode = FrameAnimMode.Loop;
        dice.Light.gameObject.SetActive(false);
        dice.Lock = Child(dice.gameObject, "Lock");
        dice.Lock.SetActive(false);
        return dice;
    }
}
