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
        card.LightAnim.gameObject.SetActive(false);
        return card;
    }

    static GameObject CardView(GameObject parent, string name)
    {
        return CardView(Child(parent, name)).gameObject;
    }

    /// <summary>
    /// ScenePrefab/Public/Card: the card view that the lists, the picker and the animations copy.
    /// </summary>
    static GameObject CardPrefab()
    {
        GameObject prefab = new GameObject("Card");
        CardView(prefab);
        return prefab;
    }

    /// <summary>
    /// ScenePrefab/Public/Recharge: the diamond shop, a row per pay entry with its buy button.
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
        return Fill(shop).gameObject;
    }
}
