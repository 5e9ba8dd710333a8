using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The hub's shop (Scene4_Interface): a card bought is given, with the new card's reveal, and
/// costs its price.
/// </summary>
[Collection("Game")]
public class ShopTests : IDisposable
{
    BootedGame game;
    string guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());

    public ShopTests(BootedGame game)
    {
        this.game = game;
    }

    public void Dispose()
    {
        game.RememberGuest(guest);
    }

    /// <summary>
    /// Buys the shop's first card from the Store button, taps through its reveal and closes the
    /// list of the cards got; gives the card's name as the reveal showed it.
    /// </summary>
    internal static string BuyCard(BootedGame game)
    {
        Commands.Click("Interface/Store");
        Commands.Click("Interface/ShopControler/itemGrid/ShopItem(Clone)/Buy");
        game.StepUntil(() => Commands.Find("main/Camera/GetNewCardAniamtion(Clone)/CloseTip") != null);
        string card = game.Text("main/Camera/GetNewCardAniamtion(Clone)/carParent/Card(Clone)/Label_Name");
        Commands.Click("main/Camera/GetNewCardAniamtion(Clone)");
        game.StepUntil(() => Commands.Find("main/Camera/CardListView(Clone)/grid/Card(Clone)") != null);
        Commands.Click("main/Camera/CardListView(Clone)/Buttons/Close");
        Commands.Click("Interface/ShopControler/Close");
        return card;
    }

    [Fact]
    public void ShopsCardRowGivesItsCardWithTheReveal()
    {
        game.EnterHub(1);
        Goods goods = ConfigManager.Instance.ShopListCard[0];
        Commands.Click("Interface/Store");
        Assert.Equal(goods.description, game.Text("Interface/ShopControler/itemGrid/ShopItem(Clone)/Label_ThingName"));
        uint cards = main.Instance.playInfo.cardCurPack;

        Assert.Equal(ConfigManager.Instance.CardAttributeDic[ConfigManager.Instance.RewardDataDic[goods.itemID].ItemID].cardname, BuyCard(game));
        Assert.Equal(cards + 1, main.Instance.playInfo.cardCurPack);

        // It cost the 100 ingots held, so a second one is not bought.
        Assert.Equal("0", game.Text("Interface/HeadControler/diamond"));
        game.Wait(1);
        Commands.Click("Interface/Store");
        Commands.Click("Interface/ShopControler/itemGrid/ShopItem(Clone)/Buy");
        game.StepUntil(() => !main.Instance.LoadingCirclePanel.activeSelf);
        Assert.Null(Commands.Find("main/Camera/GetNewCardAniamtion(Clone)"));
        Assert.Equal(cards + 1, main.Instance.playInfo.cardCurPack);
    }
}
