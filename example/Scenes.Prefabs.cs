using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// A card's view on the object, as the card prefab holds it: picture, background, spell
    /// picture, border, selection frame, five stars, name, level, attack, hp and the flash.
    /// </summary>
    static CardManager CardView(GameObject go)
    {
        CardManager card = go.AddComponent<CardManager>();
        for (int i = 0; i < 5; i++)
            card.Img_Star.Add(Child<UISprite>(go, "Star" + i));
        Fill(card);
        card.Img_Selection.enabled = false;
        card.LightAnim.gameObject.AddComponent<UISprite>();
        card.LightAnim.ImageName = "light";
        card.LightAnim.frameNumber = 8;
        card.LightAnim.gameObject.SetActive(false);
        return card;
    }

    static GameObject CardView(GameObject parent, string name)
    {
        return CardView(Child(parent, name)).gameObject;
    }

    /// <summary>
    /// ScenePrefab/Public/Card: the card view that the lists, the picker and the animations copy.
    /// The picker switches on its tap, drag and scroll parts.
    /// </summary>
    static GameObject CardPrefab()
    {
        GameObject prefab = new GameObject("Card");
        CardView(prefab);
        prefab.AddComponent<BoxCollider>().enabled = false;
        prefab.AddComponent<CardDrag>().enabled = false;
        prefab.AddComponent<UIDragPanelContents>().enabled = false;
        return prefab;
    }

    /// <summary>
    /// ScenePrefab/Public/Recharge: the diamond shop, a row per pay entry with its buy button, and
    /// the button that closes it.
    /// </summary>
    static GameObject RechargePrefab()
    {
        GameObject prefab = new GameObject("Recharge");
        RechargeControler shop = prefab.AddComponent<RechargeControler>();
        shop.rechargeItemPrefab = Prefab("RechargeItem", delegate (GameObject row)
        {
            Fill(row.AddComponent<RechargeItem>());
            Child<BuyBtn>(row, "Buy").currentType = BuyBtn.BuyType.recharge;
        });
        shop.itemGrid = Child<UIGrid>(prefab, "itemGrid").gameObject;
        Child<AnimButtonRetrun>(Child(prefab, "Buttons"), "Close");
        return Fill(shop).gameObject;
    }

    /// <summary>
    /// ScenePrefab/Scene3_Card/SucaiCard: a material row (name, level, six stars, head) that
    /// slides away by its cancel button.
    /// </summary>
    static GameObject SucaiCardPrefab()
    {
        GameObject prefab = new GameObject("SucaiCard");
        SucaiCardControl row = prefab.AddComponent<SucaiCardControl>();
        for (int i = 0; i < 6; i++)
            row.imgStarList.Add(Child<UISprite>(prefab, "Star" + i));
        Fill(row);
        prefab.AddComponent<TweenPosition>().enabled = false;
        UIDragPanelContents drag = prefab.AddComponent<UIDragPanelContents>();
        CancelOnClick cancel = Child<CancelOnClick>(prefab, "Cancel");
        cancel.sucaiCard = prefab;
        cancel.uiDragPanelContents = drag;
        cancel.colorTweenList.Add(row.headPhoto.gameObject.AddComponent<TweenColor>());
        cancel.colorTweenList[0].enabled = false;
        return prefab;
    }

    /// <summary>
    /// ScenePrefab/Public/UpgradeAnim: the upgraded card with its flash, the button that opens
    /// its details and the one that closes it.
    /// </summary>
    static GameObject UpgradeAnimPrefab()
    {
        GameObject prefab = new GameObject("UpgradeAnim");
        UpgradeAnimController anim = prefab.AddComponent<UpgradeAnimController>();
        anim.Card = CardView(Child(prefab, "Card"));
        GameObject buttons = Child(prefab, "Buttons");
        Child<ShowUpgradeDetailInfo>(buttons, "Detail");
        Child<AnimButtonRetrun>(buttons, "Close");
        return prefab;
    }

    /// <summary>
    /// ScenePrefab/Public/GetNewCardAniamtion: the reveal of drawn cards, tapped on to go on,
    /// with its frame animations, skip and buy-again buttons and the tap tip.
    /// </summary>
    static GameObject GetNewCardPrefab()
    {
        GameObject prefab = new GameObject("GetNewCardAniamtion");
        GetNewCardAnimationControler reveal = Fill(prefab.AddComponent<GetNewCardAnimationControler>());
        reveal.gainCardFrameAnimation.Controler = reveal;
        reveal.gainCardFrameAnimation.gameObject.AddComponent<UISprite>();
        reveal.gainCardFrameAnimation.ImageName = "gaincard";
        reveal.gainCardFrameAnimation.frameNumber = 10;
        reveal.checkCardFrameAnimation.Controler = reveal;
        reveal.checkCardFrameAnimation.gameObject.AddComponent<UISprite>();
        reveal.checkCardFrameAnimation.ImageName = "checkcard";
        reveal.checkCardFrameAnimation.frameNumber = 10;
        return prefab;
    }

    /// <summary>
    /// ScenePrefab/Public/CardListView: the grid of a draw's cards, and its close button.
    /// </summary>
    static GameObject CardListViewPrefab()
    {
        GameObject prefab = new GameObject("CardListView");
        CardListViewControler list = prefab.AddComponent<CardListViewControler>();
        list.grid = Child<UIGrid>(prefab, "grid");
        list.grid.maxPerLine = 5;
        list.grid.cellWidth = 130f;
        list.grid.cellHeight = 180f;
        Child<AnimButtonRetrun>(Child(prefab, "Buttons"), "Close");
        return prefab;
    }

    /// <summary>
    /// The upgrade preview of the Card and Magic scenes: twelve labels, exp bar, the two panels
    /// only a card shows, and its upgrade and return buttons.
    /// </summary>
    static GameObject PreviewPrefab()
    {
        return Prefab("Preview", delegate (GameObject prefab)
        {
            PreviewMain preview = prefab.AddComponent<PreviewMain>();
            for (int i = 0; i < 12; i++)
                preview.preLabelList.Add(Child<UILabel>(prefab, "Label" + i));
            preview.cardPrefab = (GameObject)Resources.Load("ScenePrefab/Public/Card");
            Fill(preview);
            GameObject buttons = Child(prefab, "Buttons");
            Child<PreviewUpgrade>(buttons, "Upgrade");
            Child<PreviewReturn>(buttons, "Return");
        });
    }

    /// <summary>
    /// The card picker (CardSelect) on the object: the strip of cards that taps and drags move,
    /// the chosen card's name, level, exp and skills (or spell condition and text), the sort,
    /// star and camp buttons, select-all, the checkbox and the return button; the Group scene's
    /// picker also has the group button; the CardSell scene's has its sale panel, its checkbox
    /// shows the cards above three stars, and it has no return. Its lists drop down from the
    /// selector prefab.
    /// </summary>
    static CardSelect Picker(GameObject go, bool groups, SellPanelController sale)
    {
        CardSelect picker = go.AddComponent<CardSelect>();
        picker.parentTrans = go.transform;
        picker.sellPanelController = sale;
        GameObject strip = Child(go, "Cards");
        strip.transform.localPosition = new Vector3(-127f, 0f, 0f);
        strip.AddComponent<UIPanel>();
        strip.AddComponent<UIDraggablePanel>();
        picker.cardPanelTweenPosition = strip.AddComponent<TweenPosition>();
        picker.cardPanelTweenPosition.enabled = false;
        picker.cardParent = strip.transform;
        foreach (string label in new string[] { "Count", "Name", "Level", "Exp" })
            picker.cardUILableList.Add(Child<UILabel>(go, label));
        picker.expProgressBar = Child<UISlider>(go, "ExpBar");
        picker.chooseCardOrMagic = Child<UILabel>(go, "Chosen");
        picker.skillPanel = Child(go, "Skills");
        for (int i = 0; i < 4; i++)
        {
            picker.cardSkillLabelList.Add(Child<UILabel>(picker.skillPanel, "Skill" + i));
            picker.cardSkillSprite.Add(Child<UISprite>(picker.cardSkillLabelList[i].gameObject, "Icon"));
        }
        picker.magicSkillPanel = Child(go, "MagicSkill");
        picker.magicSkillCondition = Child<UILabel>(picker.magicSkillPanel, "Condition");
        picker.magicSkillDesc = Child<UILabel>(picker.magicSkillPanel, "Desc");
        picker.magicSkillPanel.SetActive(false);
        Child<RankButtonOnClick>(go, "RankButton");
        picker.labelSortStar = Child<UILabel>(Child<RankButtonOnClick>(go, "StarButton").gameObject, "Label");
        picker.labelSortStar.text = "星级";
        picker.campButtonLabel = Child<UILabel>(Child<RankButtonOnClick>(go, "CampButton").gameObject, "Label");
        picker.campButtonLabel.text = "阵营";
        if (groups)
            Child<RankButtonOnClick>(go, "GroupButton");
        picker.allSelectButton = Child<AllSelectButton>(go, "AllSelect").gameObject;
        picker.allSelectButton.AddComponent<BoxCollider>();
        picker.allSelectButton.AddComponent<UIButton>();
        picker.checkBox2 = sale == null ? Child<CheckBoxOnClick>(go, "CheckBox").gameObject : Child<ShowOnClick>(go, "CheckBox").gameObject;
        Child<UILabel>(picker.checkBox2, "Label");
        picker.checkMark = Child<UISprite>(picker.checkBox2, "Mark");
        picker.checkMark.enabled = false;
        if (sale == null)
            Child<CardSelectReturn>(go, "Return");
        picker.selectorPrefab = Prefab("Selector", Selector);
        return picker;
    }

    static GameObject PickerPrefab(bool groups)
    {
        return Prefab("CardSelect", delegate (GameObject prefab) { Picker(prefab, groups, null); });
    }

    /// <summary>
    /// The picker's drop-down list: an entry for every SelectItemType, at the index of its value,
    /// with its tick; the list springs to the current choice and a drag scrolls it.
    /// </summary>
    static void Selector(GameObject prefab)
    {
        SelectItemController selector = prefab.AddComponent<SelectItemController>();
        GameObject items = Child(prefab, "Items");
        items.AddComponent<UIPanel>();
        items.AddComponent<UIDraggablePanel>();
        items.AddComponent<SpringPanel>();
        selector.uiCenterOnChild = items.AddComponent<UICenterOnChild>();
        selector.selectItemsTrans = items.transform;
        SortedDictionary<int, SelectItemType> types = new SortedDictionary<int, SelectItemType>();
        foreach (SelectItemType type in System.Enum.GetValues(typeof(SelectItemType)))
            types[(int)type] = type;
        foreach (SelectItemType type in types.Values)
        {
            SelectItem item = Child<SelectItem>(items, type.ToString());
            item.buttonSelectItemType = type;
            item.imgHook = Child<UISprite>(item.gameObject, "Hook");
            item.gameObject.AddComponent<UIDragPanelContents>();
            item.gameObject.SetActive(false);
            selector.selectItemList.Add(item.gameObject);
        }
    }
}
