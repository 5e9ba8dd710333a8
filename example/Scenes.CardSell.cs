using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The CardSell scene: CardSellMain with its own picker, whose checkbox shows only the cards
    /// above three stars, the sale panel (price of the chosen card, gold held, total of the
    /// sale) and the sell button.
    /// </summary>
    static void BuildCardSell()
    {
        GameObject root = new GameObject("CardSell");
        root.SetActive(false);
        CardSellMain sell = root.AddComponent<CardSellMain>();
        sell.sellPanelController = Fill(Child<SellPanelController>(root, "Sale"));
        sell.CardSelectController = Picker(Child(root, "CardSelect"), false, sell.sellPanelController);
        sell.labelCamp = sell.CardSelectController.campButtonLabel;
        Child<SellOnClick>(root, "Sell");
        root.SetActive(true);
    }
}
