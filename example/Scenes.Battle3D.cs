using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The Battle3D scene: Battle3DMain with the field's slots (0-19 the cards, 20-21 the heroes and
    /// decks, 22-23 the graves, 24-25 the spell halos), the hands, a life bar per slot, the deck and
    /// grave counts, both heroes' panels, the eight spell slots, the result panel, and the buttons
    /// (auto, end turn and skip off until the battle turns them on; turbo).
    /// </summary>
    static void BuildBattle3D()
    {
        GameObject root = new GameObject("Battle3D");
        root.SetActive(false);
        Battle3DMain battle = root.AddComponent<Battle3DMain>();
        battle.BattlePos = Enumerable.Range(0, 26).Select(i => Child(root, "Pos" + i).transform).ToArray();
        battle.HandPos3D = Enumerable.Range(0, 10).Select(i => Child(root, "HandPos" + i).transform).ToArray();
        battle.LifeProgresses = Enumerable.Range(0, 24).Select(i => LifeBar(Child(root, "Life" + i))).ToArray();
        battle.RightText = new string[] { "AwayDeck", "AwayGrave", "HomeDeck", "HomeGrave", "Round" }.Select(n => Child<UILabel>(root, n)).ToArray();
        battle.PlayerInfoControllers = new string[] { "Enemy", "Player" }.Select(n => Fill(Child<Battle3D_PlayerInfoController>(root, n))).ToArray();
        battle.Magiccontroller = Child<Battle3D_MagicController>(root, "Magics");
        battle.Magiccontroller.Img_Magic = new UISprite[8];
        battle.Magiccontroller.MagicBox = new UIButton[8];
        for (byte i = 0; i < 8; i++)
        {
            Battle3D_MagicOnClick slot = Child<Battle3D_MagicOnClick>(battle.Magiccontroller.gameObject, "Magic" + i);
            slot.index = i;
            slot.manager = battle.Magiccontroller;
            slot.gameObject.AddComponent<BoxCollider>();
            battle.Magiccontroller.MagicBox[i] = slot.gameObject.AddComponent<UIButton>();
            battle.Magiccontroller.Img_Magic[i] = Child<UISprite>(slot.gameObject, "Img");
        }
        battle.BattleResult = BattleResult(root);
        battle.HandPanel = new Transform[] { Child(root, "AwayHand").transform, Child(root, "HomeHand").transform };
        battle.HandMovePos = battle.HandPanel.Select(t => t.gameObject.AddComponent<TweenPosition>()).ToArray();
        battle.HandCard = Prefab("HandCard", delegate (GameObject card)
        {
            Battle3D_HandCard hand = card.AddComponent<Battle3D_HandCard>();
            hand.CardPos = card.AddComponent<TweenPosition>();
            hand.CardPos.enabled = false;
            hand.CardBg = new string[] { "Bg", "Frame", "Star", "Wait" }.Select(n => Child<UISprite>(card, n)).ToArray();
            hand.CardBg[3].gameObject.AddComponent<FrameAnimation>().enabled = false;     //the tutorial's wait, lit by ShowBattleWait
            Fill(hand).CubeAnim.SetActive(false);
        });
        battle.CenterCard = Prefab("CenterCard", delegate (GameObject card)
        {
            Battle3D_CenterCard centre = card.AddComponent<Battle3D_CenterCard>();
            centre.CardPos = card.AddComponent<TweenTransform>();
            centre.CardPos.enabled = false;
            centre.AnimManager = card.AddComponent<Animation>();
            centre.Bg = new string[] { "Border", "Bg", "Picture" }.Select(n => Child<SkinnedMeshRenderer>(card, n)).ToArray();
        });
        battle.Buttons = new string[] { "Auto", "EndTurn", "Skip", "Turbo" }.Select(n => Child<UIButton>(root, n)).ToArray();
        byte[] types = { 0, 1, 2, 4 };
        for (int i = 0; i < 4; i++)
        {
            battle.Buttons[i].gameObject.AddComponent<BoxCollider>().enabled = i == 3;
            battle.Buttons[i].gameObject.AddComponent<Battle3D_Button>().type = types[i];
        }
        battle.TurboSpr = battle.Buttons[3].gameObject.AddComponent<UISprite>();
        battle.CemteryEffect = new GameObject[] { Child(root, "AwayGraveEffect"), Child(root, "HomeGraveEffect") };
        battle.bloodAnim = new GameObject[] { Child(root, "AwayBlood"), Child(root, "HomeBlood") };
        foreach (GameObject effect in battle.CemteryEffect.Concat(battle.bloodAnim))
            effect.SetActive(false);
        Fill(battle);
        battle.CameraMove.enabled = false;
        battle.CameraMove_Blood.enabled = false;
        foreach (TweenPosition move in battle.HandMovePos)
            move.enabled = false;
        root.SetActive(true);
    }

    /// <summary>
    /// A card's life bar under the field: six stacked bars, the attack and the level, hidden until
    /// a card stands on its slot.
    /// </summary>
    static Battle3D_LifeProgress LifeBar(GameObject go)
    {
        Battle3D_LifeProgress bar = Fill(go.AddComponent<Battle3D_LifeProgress>());
        bar.LifeProgress = Enumerable.Range(0, 6).Select(i => Child<UISlider>(go, "Bar" + i)).ToArray();
        go.SetActive(false);
        return bar;
    }

    /// <summary>
    /// The result panel, hidden until the battle ends: a tap turns to the item page, then leaves.
    /// The rewards are copies of a reward icon; after a defeat the draw and strengthen buttons show.
    /// </summary>
    static BattleResultManager BattleResult(GameObject root)
    {
        BattleResultManager result = Child<BattleResultManager>(root, "Result");
        result.gameObject.AddComponent<BoxCollider>();
        result.rewardvalue = Prefab("Reward", delegate (GameObject reward)
        {
            Fill(reward.AddComponent<RewardValueThing>());
            reward.AddComponent<BoxCollider>();
        });
        result.FailDrawBtn = Child<Battle3D_Button>(result.gameObject, "FailDrawBtn").gameObject;
        result.FailDrawBtn.GetComponent<Battle3D_Button>().type = 5;
        result.FailStrengBtn = Child<Battle3D_Button>(result.gameObject, "FailStrengBtn").gameObject;
        result.FailStrengBtn.GetComponent<Battle3D_Button>().type = 6;
        Fill(result).ItemParent.gameObject.SetActive(false);
        result.gameObject.SetActive(false);
        return result;
    }

    /// <summary>
    /// ScenePrefab/Scene2_Battle/StartObj: the battle's opening, whose clip ends by calling
    /// StartAnim.PlayEnd.
    /// </summary>
    static GameObject StartObjPrefab()
    {
        GameObject prefab = new GameObject("StartObj");
        prefab.AddComponent<StartAnim>();
        AnimationClip clip = new AnimationClip();
        clip.length = 1.5f;
        AnimationEvent end = new AnimationEvent();
        end.time = clip.length;
        end.functionName = "PlayEnd";
        clip.AddEvent(end);
        prefab.AddComponent<Animation>().clip = clip;
        return prefab;
    }

    /// <summary>
    /// The battle's pop-up texts: a life change and a skill's name.
    /// </summary>
    static GameObject LabelPrefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<UILabel>();
        return prefab;
    }
}
