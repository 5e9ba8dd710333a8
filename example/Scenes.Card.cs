/*
 * Builds the Card scene's object tree for strengthening a hero. BuildCard creates the root
 * inactive, wires CardStrengthenMain and its four views to named children, and turns the root on
 * last. Three helpers add the repeated pieces: SucaiSlot gives a material slot a collider, a
 * disabled colour tween and a sprite; ChooseSlot gives a view's target slot a collider; NeedRows
 * appends one entry per needed-card row to four parallel lists. The card prefab and the material
 * prefab are each loaded once and shared by the views.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The Card scene (strengthen a hero): CardStrengthenMain with the ingot, gold and cost
    /// labels, a tab for each of its four views (level-up, rising star, skill-up, rebirth) and
    /// the views themselves; the level-up view's target slot, exp bar, material list with its
    /// three empty slots and add button. The picker and the preview open under Anchor.
    /// </summary>
    static void BuildCard()
    {
        GameObject root = new GameObject("Card");
        // Unity gives components added to an inactive object no Awake or OnEnable until the root
        // is switched on at the end, so those calls see every field already wired.
        root.SetActive(false);
        CardStrengthenMain card = root.AddComponent<CardStrengthenMain>();
        // One loaded card prefab serves the level-up target and the rising-star, skill-up and
        // rebirth views.
        GameObject cardPrefab = (GameObject)Resources.Load("ScenePrefab/Public/Card");
        GameObject panel = Child(root, "Strengthen");
        card.cardStrengthenTrans = panel.transform;
        // upgradeLabelList takes entries in the order they are added: Diamond, Gold and Cost at 0
        // to 2 here, then Level and Exp at 3 and 4 below.
        foreach (string label in new string[] { "Diamond", "Gold", "Cost" })
            card.upgradeLabelList.Add(Child<UILabel>(panel, label));
        card.labelWord = Child<UILabel>(panel, "Word");
        card.labelWord.text = "升级需消耗";
        string[] tabs = { "UpgradeTab", "RisingStarTab", "SkillUpTab", "RebornTab" };
        foreach (ShowInterface show in new ShowInterface[] { ShowInterface.ShowUpgrade, ShowInterface.ShowRisingStar, ShowInterface.ShowSkillUp, ShowInterface.ShowReborn })
        {
            // tabs[(int)show] and the [(int)show] lookups below need each ShowInterface value to
            // equal its place in this loop (0 to 3), since both lists grow in loop order.
            ShowInterfaceOnClick tab = Child<ShowInterfaceOnClick>(panel, tabs[(int)show]);
            tab.show = show;
            card.buttonSpriteList.Add(tab.gameObject.AddComponent<UISprite>());
            card.buttonLabelList.Add(Child<UISprite>(tab.gameObject, "Word"));
            // The level-up tab starts in its normal colour and the other three are greyed; the
            // chained assignment greys the tab's sprite and its Word sprite together.
            if (show != ShowInterface.ShowUpgrade)
                card.buttonSpriteList[(int)show].color = card.buttonLabelList[(int)show].color = Color.gray;
        }

        card.showUpgrade = Child<ShowUpgradeController>(panel, "Upgrade");
        GameObject upgrade = card.showUpgrade.gameObject;
        card.upgradeLabelList.Add(Child<UILabel>(upgrade, "Level"));
        card.upgradeLabelList.Add(Child<UILabel>(upgrade, "Exp"));
        card.targetCardTrans = Child<TargetCardOnclick>(upgrade, "Target").transform;
        card.targetCardTrans.gameObject.AddComponent<BoxCollider>();
        card.targetCardPrefab = cardPrefab;
        card.bloodBar = Child(upgrade, "BloodBar");
        card.bloodBarSlider = Child<UISlider>(card.bloodBar, "Slider");
        card.bloodBar.SetActive(false);
        card.sucaiCardPanel = Child(upgrade, "Sucai");
        card.sucaiCardPanel.transform.localPosition = new Vector3(104f, 54f, -1f);
        // clipRange is NGUI's centre and size, so the material list shows only x from -238 to 238
        // and y from -360 to 70 in the panel's space.
        card.sucaiCardPanel.AddComponent<UIPanel>().clipRange = new Vector4(0, -145f, 476f, 430f);
        card.sucaiCardPanel.AddComponent<UIDraggablePanel>();
        card.whenNotSelSucai = Child(upgrade, "NoSucai");
        // The three empty slots Choose1 to Choose3 each get a grey tween in their own list; their
        // sprites are not kept.
        for (int i = 1; i <= 3; i++)
        {
            SucaiCardOnClick slot = Child<SucaiCardOnClick>(card.whenNotSelSucai, "Choose" + i);
            SucaiSlot(slot, slot.colorTweenList);
        }
        SucaiCardOnClick add = Child<SucaiCardOnClick>(upgrade, "AddSucai");
        card.buttonSucaiSelect = SucaiSlot(add, add.colorTweenList);
        // The collider found here is the one SucaiSlot has just added.
        card.buttonSucaiBox = card.buttonSucaiSelect.GetComponent<BoxCollider>();

        card.showRisingStar = Child<ShowRisingStarController>(panel, "RisingStar");
        ShowRisingStarController star = card.showRisingStar;
        // The material prefab loaded here is reused by the skill-up and rebirth views.
        star.sucaiPrefab = (GameObject)Resources.Load("ScenePrefab/Scene3_Card/SucaiCard");
        star.cardPrefab = cardPrefab;
        star.targetCardSel = ChooseSlot(star.gameObject);
        star.parentTrans = Child(star.gameObject, "Material").transform;
        star.resultPanelTrans = Child<UpgradeStarResultShow>(star.gameObject, "Result").transform;
        star.resultPanelTrans.gameObject.AddComponent<BoxCollider>();
        // The rising-star result panel is handed the Material transform.
        star.resultPanelTrans.GetComponent<UpgradeStarResultShow>().risingStarCard = star.parentTrans;
        foreach (NeedCardType need in new NeedCardType[] { NeedCardType.NeedCardOne, NeedCardType.NeedCardTwo })
        {
            // Each row is the child named after its NeedCardType value, and each list gains one
            // entry per row, so index 0 is NeedCardOne.
            GameObject row = Child(star.gameObject, need.ToString());
            star.playerHadCardNumList.Add(Child<UILabel>(row, "Had"));
            star.needCardNumList.Add(Child<UILabel>(row, "Need"));
            ShowNeedCardIcon icon = Child<ShowNeedCardIcon>(row, "Icon");
            icon.needCardType = need;
            star.cardIconList.Add(icon.gameObject.AddComponent<UISprite>());
            star.cardBoxColliderList.Add(icon.gameObject.AddComponent<BoxCollider>());
            star.cardSubList.Add(Child<UISprite>(row, "Lock"));
        }
        // Only the level-up view is left showing at start, matching the one tab that is not
        // greyed.
        star.gameObject.SetActive(false);

        card.showSkillUp = Child<ShowSkillUpController>(panel, "SkillUp");
        ShowSkillUpController skill = card.showSkillUp;
        skill.sucaiPrefab = star.sucaiPrefab;
        skill.cardPrefab = cardPrefab;
        skill.targetCardSel = ChooseSlot(skill.gameObject);
        NeedRows(skill.gameObject, skill.playerHadCardNumList, skill.needCardNameList, skill.needCardNumList, skill.cardIconList);
        Fill(skill).gameObject.SetActive(false);

        card.showReborn = Child<ShowRebornController>(panel, "Reborn");
        ShowRebornController reborn = card.showReborn;
        reborn.sucaiPrefab = star.sucaiPrefab;
        reborn.cardPrefab = cardPrefab;
        reborn.targetCardSel = ChooseSlot(reborn.gameObject);
        NeedRows(reborn.gameObject, reborn.playerHadCardNumList, reborn.needCardNameList, reborn.needCardNumList, reborn.cardIconList);
        Fill(reborn).gameObject.SetActive(false);

        card.previewPrefab = PreviewPrefab();
        card.cardSelectPrefab = PickerPrefab(false);
        card.anchor = Child(root, "Anchor").transform;
        root.SetActive(true);
    }

    /// <summary>
    /// A slot that opens the material picker (its script's colour tweens given), greyed while
    /// there is no target.
    /// </summary>
    static UISprite SucaiSlot(MonoBehaviour slot, List<TweenColor> colorTweens)
    {
        slot.gameObject.AddComponent<BoxCollider>();
        // The colour tween is added disabled, so it stays still until a script enables it.
        TweenColor grey = slot.gameObject.AddComponent<TweenColor>();
        grey.enabled = false;
        colorTweens.Add(grey);
        return slot.gameObject.AddComponent<UISprite>();
    }

    /// <summary>
    /// A view's empty card slot, tapped to open the picker.
    /// </summary>
    static GameObject ChooseSlot(GameObject view)
    {
        // Taps reach the slot through the BoxCollider added below.
        GameObject slot = Child<TargetCardOnclick>(view, "Choose").gameObject;
        slot.AddComponent<BoxCollider>();
        return slot;
    }

    /// <summary>
    /// The two rows of cards that the skill-up and rebirth views say they need.
    /// </summary>
    static void NeedRows(GameObject view, List<UILabel> had, List<UILabel> names, List<UILabel> counts, List<UISprite> icons)
    {
        // Rows Need1 and Need2 fill all four lists in step, so the same index gives a row's had
        // count, name, needed count and icon.
        for (int i = 1; i <= 2; i++)
        {
            GameObject row = Child(view, "Need" + i);
            had.Add(Child<UILabel>(row, "Had"));
            names.Add(Child<UILabel>(row, "Name"));
            counts.Add(Child<UILabel>(row, "Need"));
            icons.Add(Child<UISprite>(row, "Icon"));
        }
    }
}
