/*
 * Checks the hub's handbook, the card and spell detail view it opens, and the avatar chosen from
 * it. Expected names and icons come from ConfigManager's tables, not literals, so the tests follow
 * the loaded config. Handbook tabs are found by turning a card's 1-based group into a
 * HandBookGroupType name. The avatar test first buys a card through ShopTests.BuyCard and then
 * selects it.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The hub's handbook (Scene4_Interface), the avatar chosen from it, and the card and spell detail
/// view that the handbook and the reward icons open, played by a new character.
/// </summary>
[Collection("Game")]
public class HandBookTests : IDisposable
{
    BootedGame game;
    string guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());

    public HandBookTests(BootedGame game)
    {
        this.game = game;
    }

    public void Dispose()
    {
        game.RememberGuest(guest);
    }

    [Fact]
    public void HandBookShowsAnOwnedCardsDetailsAndARewardsSpell()
    {
        game.EnterHub(1);
        Commands.Click("Interface/Menu");
        // Commands.Click returns whether it clicked, so a missing button fails at this line.
        Assert.True(Commands.Click("Interface/MenuControler/HandBook"));
        Assert.True(Commands.Click("Interface/HandBookMenu/Card"));
        game.StepUntil(() => !main.Instance.LoadingCirclePanel.activeSelf);
        uint own = main.Instance.playInfo.head;
        // Group is 1-based and the enum 0-based. A card in group 1 opens the tab named after enum
        // value 0.
        Commands.Click("Interface/HandBookControler/" + (HandBookGroup.HandBookGroupType)(ConfigManager.Instance.CardHandBookList.Find(c => c.id == own).group - 1));
        Assert.True(Commands.Click("Interface/HandBookControler/Panel/table/HandBookItem"));
        Assert.Equal(ConfigManager.Instance.CardAttributeDic[own].cardname, game.Text("main/Camera/CardDetail/Label1"));
        // Clicking the detail view closes it again.
        Commands.Click("main/Camera/CardDetail");
        Assert.False(main.Instance.cardDetailView.activeSelf);

        // The month's login reward shows its gift, a spell first.
        Commands.Click("Interface/GameReward");
        Commands.Click("Interface/GameRewardManager/LoginReward");
        Assert.True(Commands.Click("Interface/GameRewardManager/LoginRewardPanel/LoginMonReward/Icon1"));
        // The login month reward's gift id leads to the gift, then to its first reward id. That
        // reward's ItemID is a spell id in MagicDataDic.
        RewardData spell = ConfigManager.Instance.RewardDataDic[ConfigManager.Instance.GiftDataDic[ConfigManager.Instance.LoginMonRewardData.GiftId].RewardId[0]];
        Assert.Equal(ConfigManager.Instance.MagicDataDic[spell.ItemID].magicname, game.Text("main/Camera/CardDetail/Label1"));
    }

    [Fact]
    public void AvatarChosenFromTheHandbooksCards()
    {
        game.EnterHub(1);
        ShopTests.BuyCard(game);
        // The shop's first card entry holds a reward id, and that reward's ItemID is the bought
        // card.
        uint bought = ConfigManager.Instance.RewardDataDic[ConfigManager.Instance.ShopListCard[0].itemID].ItemID;

        Commands.Click("Interface/HeadControler");
        Assert.True(Commands.Click("Interface/playerInformation/ChangeHead"));
        game.StepUntil(() => !main.Instance.LoadingCirclePanel.activeSelf);
        Commands.Click("Interface/HandBookControler/" + (HandBookGroup.HandBookGroupType)(ConfigManager.Instance.CardHandBookList.Find(c => c.id == bought).group - 1));
        Assert.True(Commands.Click("Interface/HandBookControler/Panel/table/HandBookItem"));
        // The card's icon field is a reward id, and that reward's iconame is the sprite the avatar
        // should show.
        string icon = ConfigManager.Instance.RewardDataDic[ConfigManager.Instance.CardAttributeDic[bought].icon].iconame;
        game.StepUntil(() => game.Sprite("Interface/HeadControler/HeadPanel/Head") == icon);
        // Choosing an avatar closes the handbook.
        Assert.False(InterfaceMain.Instance.HandBookControler.gameObject.activeSelf);
    }
}
