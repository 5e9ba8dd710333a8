using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The card screens, reached from the hub: drawing cards, strengthening a hero (level-up, rising
/// star, rebirth), upgrading a spell array, selling, and the gems' exchange.
/// </summary>
[Collection("Game")]
public class CardTests : IDisposable
{
    /// <summary>
    /// One BootedGame shared by every test in the "Game" collection. Its server, connection and
    /// scene state carry from one test to the next.
    /// </summary>
    BootedGame game;
    /// <summary>
    /// The remembered guest is read when the test object is built, before the test plays any new
    /// guest, so Dispose can put it back.
    /// </summary>
    string guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());

    public CardTests(BootedGame game)
    {
        this.game = game;
    }

    public void Dispose()
    {
        game.RememberGuest(guest);
    }

    [Fact]
    public void DrawsCountFreeDrawsPerSlotAndAskIngotsInTheCoolDown()
    {
        game.EnterAsNewGuest(4);
        OpenDrawCard(game);
        Assert.Equal("免费次数 4", game.Text("DrawCard/Controler/Item1/LeftText/Label"));
        Assert.Equal("免费抽卡一次", game.Text("DrawCard/Controler/Item2/LeftText/Label"));

        // Commands received before this point are skipped below, so only those from this draw and
        // the refused click are counted.
        int sent = game.Server.Received.Count;
        Assert.Equal("Card1", Draw(game, 2));
        // After the free draw, slot 2's label turns into a countdown to its next free draw instead
        // of the free-draw text.
        Assert.StartsWith("下次免费23 : 59 : ", game.Text("DrawCard/Controler/Item2/LeftText/Label"));
        Assert.Equal("免费次数 4", game.Text("DrawCard/Controler/Item1/LeftText/Label"));

        Commands.Click("DrawCard/Controler/Item2");
        Assert.Equal("元宝不足,您当前操作需消费200元宝.", game.Text("main/Camera/MessagePanel/Label"));
        // Exactly one draw command, for slot 2, was sent. The click during the cooldown only
        // showed the ingot message and sent nothing.
        Assert.Equal(new uint[] { 2 }, game.Server.Received.Skip(sent).OfType<stUserDrawOutCmd>().Select(d => d.drawID));
    }

    [Fact]
    public void PaidDrawsConfirmTickedNotToShowAgainIsSkippedOnThisAndTheNextLogin()
    {
        game.EnterAsNewGuest(4);
        // Kept so that this same character can be logged in again after another guest has played.
        string player = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());
        OpenDrawCard(game);
        Draw(game, 1);
        Commands.Click("DrawCard/Controler/Item1");
        Assert.Equal("花费30元宝抽取卡牌", game.Text("main/Camera/MessagePanel/Label"));
        int sent = game.Server.Received.Count;
        // TipCheck is ticked before Button1 confirms, so the confirmed draw also sends the choice
        // not to show the panel again.
        Commands.Click("main/Camera/MessagePanel/TipCheck");
        Commands.Click("main/Camera/MessagePanel/Button1");
        game.StepUntil(() => Commands.Find("main/Camera/GetNewCardAniamtion(Clone)/CloseTip") != null);
        Commands.Click("main/Camera/GetNewCardAniamtion(Clone)");
        game.StepUntil(() => Commands.Find("main/Camera/CardListView(Clone)/grid/Card(Clone)") != null);
        Commands.Click("main/Camera/CardListView(Clone)/Buttons/Close");
        // Single() fails if the choice was sent zero times or more than once.
        stUserRequestSetDialogBoxShowCmd choice = game.Server.Received.Skip(sent).OfType<stUserRequestSetDialogBoxShowCmd>().Single();
        Assert.Equal((byte)enumDialogType.DIALOG_TYPE_DRAWCARD, choice.getenumDialopType);
        Assert.Equal(1, choice.value);
        // Draw waits for the reveal after one tap on the slot. If the confirm panel showed
        // instead, the reveal would never come and StepUntil would fail after 30 seconds.
        Draw(game, 1);

        // Another character still gets the panel; the first one's login brings its choice back.
        game.EnterAsNewGuest(4);
        OpenDrawCard(game);
        Draw(game, 1);
        Commands.Click("DrawCard/Controler/Item1");
        Assert.Equal("花费30元宝抽取卡牌", game.Text("main/Camera/MessagePanel/Label"));
        // The second character's panel is closed with Button3, and its choice is not the one under
        // test.
        Commands.Click("main/Camera/MessagePanel/Button3");
        game.RememberGuest(player);
        game.EnterAsGuest();
        OpenDrawCard(game);
        Draw(game, 1);
        // Three paid draws from slot 1 send drawID 4: the confirmed one, the one just after it,
        // and the one after the login. The second guest's free slot-1 draw is not among them, so
        // free draws from that slot send a different id.
        Assert.Equal(3, game.Server.Received.Skip(sent).OfType<stUserDrawOutCmd>().Count(d => d.drawID == 4));
        // The diamond balance is waited for, because it updates only when the server answers the
        // last paid draw.
        game.StepUntil(() => main.Instance.playInfo.diamond == 10);
    }

    [Fact]
    public void LevelUpTakesItsMaterialsAndGoldAfterItsChecksAndReachesThePreviewsLevel()
    {
        game.EnterAsNewGuest(4);
        // Four cards are on hand here: the three drawn and the character's heroine.
        OpenStrengthenWithDrawnCards();
        Commands.Click("main/Camera/DragMenu/Controler/Card_Upgrade");
        Assert.Equal("请选择目标武将", game.Toast());

        // The group's heroine, the checkbox keeping only the group's cards.
        Pick("Card/Strengthen/Upgrade/Target", "CheckBox", "Cards/Card1");
        uint heroine = CardStrengthenMain.Instance.targetCardUID;
        // The picked target is the first card of cardA1.
        Assert.Equal(CardStrengthenMain.Instance.cardA1[0], heroine);
        Commands.Click("main/Camera/DragMenu/Controler/Card_Upgrade");
        Assert.Equal("请选择材料武将", game.Toast());

        // The checkbox, still on, now keeps only cards below three stars: off.
        Pick("Card/Strengthen/Upgrade/AddSucai", "CheckBox", "Cards/Card1");
        // Picking a card of three stars or more as material brings up this confirm panel before it
        // is added.
        Assert.Equal("素材武将中包含高级武将，是否继续您的操作？", game.Text("main/Camera/MessagePanel/Label"));
        Commands.Click("main/Camera/MessagePanel/Button1");
        Assert.Equal("1500", game.Text("Card/Strengthen/Cost"));
        Commands.Click("main/Camera/DragMenu/Controler/Card_Upgrade");
        // With the cost shown as 1500, the upgrade is refused for gold at this stage. The dice win
        // below makes it affordable.
        Assert.Equal("游戏币不足,您的武将无法进行升级操作", game.Toast());

        // With the gold won at the dice, the drawn Card1 and another raise the heroine two levels.
        FateTests.WinAtTheDice(game);
        game.Open("Strengthen", "RoleStreng", Level.Card);
        game.StepUntil(() => CardStrengthenMain.Instance.cardDic.Count == 4);
        Pick("Card/Strengthen/Upgrade/Target", "CheckBox", "Cards/Card1");
        Pick("Card/Strengthen/Upgrade/AddSucai", "CheckBox", "Cards/Card1", "Cards/Card2");
        Commands.Click("main/Camera/MessagePanel/Button1");
        // The materials are recorded in the order picked, to compare with the command's material
        // list below.
        uint[] materials = CardStrengthenMain.Instance.selectCardsList.ToArray();
        Assert.Equal("1590", game.Text("Card/Strengthen/Cost"));

        Commands.Click("main/Camera/DragMenu/Controler/Card_Preview");
        Assert.Equal("+530", game.Text("Card/Anchor/Preview(Clone)/Label2"));
        // Range(4, 6) reads Label4 to Label9 in order.
        Assert.Equal(new string[] { "3", "100", "120", "300", "360", "无" }, Enumerable.Range(4, 6).Select(i => game.Text("Card/Anchor/Preview(Clone)/Label" + i)));
        Commands.Click("Card/Anchor/Preview(Clone)/Buttons/Upgrade");
        game.StepUntil(() => Commands.Find("main/Camera/UpgradeAnim(Clone)/Card/Label_Name") != null);
        stUserUpdateCardLevelCmd upgrade = game.Server.Received.OfType<stUserUpdateCardLevelCmd>().Last();
        Assert.Equal(heroine, upgrade.uCardUID);
        // The command carries the target and the materials exactly as picked.
        Assert.Equal(materials, upgrade.mCardUID);
        // The two materials are consumed, leaving two of the four cards.
        Assert.Equal(2, CardStrengthenMain.Instance.cardDic.Count);
        Assert.Equal(new string[] { "LV3", "120", "360" }, new string[] { "Label_Level", "Label_Atk", "Label_Hp" }.Select(l => game.Text("Card/Strengthen/Upgrade/Target/Card(Clone)/" + l)));
        // The expected gold is what remains after the 1590 cost.
        Assert.Equal("29410", game.Text("Card/Strengthen/Gold"));
        Commands.Click("main/Camera/UpgradeAnim(Clone)/Buttons/Close");

        // The target among its own materials is refused, however the list came to hold it.
        CardStrengthenMain.Instance.selectCardsList.Add(heroine);
        Commands.Click("main/Camera/DragMenu/Controler/Card_Upgrade");
        Assert.Equal("数据错误,请重试!", game.Toast());
    }

    [Fact]
    public void RisingStarMakesTheHeroinesNextStarAndRebirthShowsTheResult()
    {
        // A level-10 character. The dice are played before the screen opens, so gold is in hand
        // from the start.
        game.EnterAsNewGuest(10);
        FateTests.WinAtTheDice(game);
        OpenStrengthenWithDrawnCards();
        Commands.Click("Card/Strengthen/RisingStarTab");
        Pick("Card/Strengthen/RisingStar/Choose", "CheckBox", "Cards/Card1");
        uint heroine = CardStrengthenMain.Instance.upstarCardUID;
        Assert.Equal("1", game.Text("Card/Strengthen/RisingStar/NeedCardOne/Had"));
        Assert.Equal("1", game.Text("Card/Strengthen/RisingStar/NeedCardTwo/Had"));
        Assert.Equal("Card1Plus", game.Text("Card/Strengthen/RisingStar/Result/Card(Clone)/Label_Name"));
        Commands.Click("main/Camera/DragMenu/Controler/Card_RisingStar");
        game.StepUntil(() => Commands.Find("main/Camera/UpgradeAnim(Clone)/Card/Label_Name") != null);
        Assert.Equal(heroine, game.Server.Received.OfType<stUserUpdateCardStarCmd>().Last().uCardUID);
        Assert.Equal("Card1Plus", game.Text("Card/Strengthen/RisingStar/Result/Card(Clone)/Label_Name"));
        // After the rising star, exactly two cards are left, compared here by cardID in descending
        // order.
        Assert.Equal(new uint[] { 60304000, 60303000 }, CardStrengthenMain.Instance.cardDic.Values.Select(c => c.cardID).OrderByDescending(id => id));
        Assert.Equal("30000", game.Text("Card/Strengthen/Gold"));
        Commands.Click("main/Camera/UpgradeAnim(Clone)/Buttons/Close");

        Commands.Click("Card/Strengthen/RebornTab");
        Commands.Click("main/Camera/DragMenu/Controler/Card_Reborn");
        Assert.Equal("请选择转生武将", game.Toast());
        // No checkbox tap here: Card2 of the rebirth picker is chosen directly.
        Pick("Card/Strengthen/Reborn/Choose", "Cards/Card2");
        uint drawn = CardStrengthenMain.Instance.rebornCardUID;
        Assert.Equal(60303000u, CardStrengthenMain.Instance.cardDic[drawn].cardID);
        Assert.Equal("1000", game.Text("Card/Strengthen/Cost"));
        Commands.Click("main/Camera/DragMenu/Controler/Card_Reborn");
        game.StepUntil(() => Commands.Find("Card/Strengthen/Reborn/resultPanelTrans/Card(Clone)/Label_Name") != null);
        Assert.Equal(drawn, game.Server.Received.OfType<stUserZhuanShengCardCmd>().Last().uCardUID);
        // The chosen rebirth card is cleared once the rebirth is done.
        Assert.Equal(0u, CardStrengthenMain.Instance.rebornCardUID);
        // 30000 before, less the 1000 cost shown for rebirth, leaves 29000.
        Assert.Equal("29000", game.Text("Card/Strengthen/Gold"));
        Commands.Click("main/Camera/UpgradeAnim(Clone)/Buttons/Close");

        // Choosing a card again hides the last result, and the next rebirth shows its own.
        Pick("Card/Strengthen/Reborn/Choose", "Cards/Card2");
        // The result card disappears as soon as a new card is chosen, before any rebirth is sent.
        Assert.Null(Commands.Find("Card/Strengthen/Reborn/resultPanelTrans/Card(Clone)/Label_Name"));
        Commands.Click("main/Camera/DragMenu/Controler/Card_Reborn");
        game.StepUntil(() => Commands.Find("Card/Strengthen/Reborn/resultPanelTrans/Card(Clone)/Label_Name") != null);
        Commands.Click("main/Camera/UpgradeAnim(Clone)/Buttons/Close");
    }

    [Fact]
    public void SpellUpgradeTakesItsMaterialsAfterItsChecks()
    {
        game.EnterAsNewGuest(1);
        Hunt(game);
        game.Open("Strengthen", "MagicStreng", Level.Magic);
        // Hunt leaves four spell arrays in the pack.
        game.StepUntil(() => MagicMain.Instance.magicDic.Count == 4);
        Commands.Click("main/Camera/DragMenu/Controler/Magic_Upgrade");
        Assert.Equal("请选择目标法阵", game.Toast());

        // The element list springs to its choice, all, at the top: wind is a row below.
        Commands.Click("Magic/Upgrade/Target");
        game.StepUntil(() => Commands.Find("Magic/Anchor/CardSelect(Clone)/Cards/Card4") != null);
        // The drag of 60 moves the wind entry into the list's middle before it is tapped.
        Choose("Magic/Anchor/CardSelect(Clone)/CampButton", "MagicStyleWind", 60);
        Assert.Equal("风", game.Text("Magic/Anchor/CardSelect(Clone)/CampButton/Label"));
        // The filtered list holds the two wind spell arrays.
        game.StepUntil(() => CardSelect.Instance.cardGameObjectList.Count == 2);
        Pick(null, "Cards/Card1");
        uint target = MagicMain.Instance.targetMagicUID;
        Commands.Click("main/Camera/DragMenu/Controler/Magic_Upgrade");
        Assert.Equal("请选择材料法阵！", game.Toast());

        Commands.Click("Magic/Upgrade/AddSucai");
        game.StepUntil(() => Commands.Find("Magic/Anchor/CardSelect(Clone)/Cards/Card1") != null);
        // The material picker opens on all elements again, so fire is chosen there before Card1 is
        // tapped.
        Choose("Magic/Anchor/CardSelect(Clone)/CampButton", "MagicStyleFire", 60);
        Pick(null, "Cards/Card1");
        Assert.Equal("2000", game.Text("Magic/Upgrade/Cost"));
        uint material = MagicMain.Instance.selectMagicUIDList.Single();
        Commands.Click("main/Camera/DragMenu/Controler/Magic_Upgrade");
        game.StepUntil(() => Commands.Find("main/Camera/UpgradeAnim(Clone)/Card/Label_Name") != null);
        stUserUpdateMagicLevelCmd upgrade = game.Server.Received.OfType<stUserUpdateMagicLevelCmd>().Last();
        Assert.Equal(target, upgrade.uMagicUID);
        // Exactly one material, the fire spell array picked, is sent.
        Assert.Equal(new uint[] { material }, upgrade.mMagicUID);
        Assert.Equal("Magic1", game.Text("main/Camera/UpgradeAnim(Clone)/Card/Label_Name"));
        Assert.Equal("3", game.Text("Magic/Upgrade/Level"));
        Assert.Equal("19000", game.Text("Magic/Upgrade/Gold"));
        Commands.Click("main/Camera/UpgradeAnim(Clone)/Buttons/Close");
    }

    [Fact]
    public void SellingSendsThePickedCardsAfterItsChecksAndIsPaid()
    {
        game.EnterAsNewGuest(4);
        OpenDrawCard(game);
        Draw(game, 1);
        Draw(game, 2);
        game.Open("Strengthen", "Sell", Level.CardSell);
        game.StepUntil(() => Commands.Find("CardSell/CardSelect/Cards/Card2") != null);
        // Only two entries are listed: there is a Card2 and no Card3.
        Assert.Null(Commands.Find("CardSell/CardSelect/Cards/Card3"));
        Commands.Click("CardSell/Sell");
        Assert.Equal("请选择出售卡牌", game.Toast());

        // Only cards above three stars: none.
        Commands.Click("CardSell/CardSelect/CheckBox");
        // One frame is stepped after each checkbox tap so the list is rebuilt before it is checked
        // or tapped.
        FrameLoop.Step(1f / 30);
        Assert.Null(Commands.Find("CardSell/CardSelect/Cards/Card1"));
        Commands.Click("CardSell/CardSelect/CheckBox");
        FrameLoop.Step(1f / 30);
        Commands.Click("CardSell/CardSelect/Cards/Card1");
        Assert.Equal("1000", game.Text("CardSell/Sale/sellAllNum"));
        Card sold = CardSellMain.Instance.sellCards.Single();
        Commands.Click("CardSell/Sell");
        Assert.Equal("出售的卡牌中带有高级卡牌,点击确定继续出售!", game.Text("main/Camera/MessagePanel/Label"));
        Commands.Click("main/Camera/MessagePanel/Button1");
        // The sale is waited for through the owned-gold label, which moves to 2000 when the server
        // answers.
        game.StepUntil(() => game.Text("CardSell/Sale/nowHaveNum") == "2000");
        stUserSellCardCmd sale = game.Server.Received.OfType<stUserSellCardCmd>().Last();
        Assert.Equal(1, sale.type);
        Assert.Equal(new uint[] { sold.uID }, sale.uID);
        // The sold card has left the list, so Card2 now fills the first entry.
        Assert.Equal("Card2", game.Text("CardSell/CardSelect/Cards/Card1/Label_Name"));

        Commands.Click("main/Camera/DragMenu/Controler/Magic_Sale");
        Commands.Click("CardSell/Sell");
        Assert.Equal("请选择出售法阵", game.Toast());
    }

    [Fact]
    public void GemsFoundHuntingBuyASpellArray()
    {
        game.EnterAsNewGuest(1);
        Hunt(game);
        // The spell array count in the pack is kept to check the one added by the exchange.
        uint magics = main.Instance.playInfo.magicCurPack;
        Commands.Click("main/Camera/DragMenu/Controler/HuntingFate_ExChange");
        Assert.Equal("蓝色的宝石2个", game.Text("HuntingFate/ExChange/Gems0"));
        Assert.Equal("需要蓝色的宝石2个", game.Text("HuntingFate/ExChange/Entry0/Label_Need"));
        Commands.Click("HuntingFate/ExChange/Entry0/changeButton");
        game.StepUntil(() => game.Toast() == "兑换成功");
        Assert.Equal(50010001u, game.Server.Received.OfType<stUserRequestHuntChangeCmd>().Last().magicID);
        game.StepUntil(() => main.Instance.playInfo.magicCurPack == magics + 1);
        Assert.Equal("蓝色的宝石0个", game.Text("HuntingFate/ExChange/Gems0"));
        // With no blue gems left, the exchange button's collider is disabled, so it can't be
        // tapped.
        Assert.False(Commands.Find("HuntingFate/ExChange/Entry0/changeButton").GetComponent<Collider>().enabled);
    }

    /// <summary>
    /// The DrawCard scene from the hub's side menu, once its draw data is in.
    /// </summary>
    internal static void OpenDrawCard(BootedGame game)
    {
        // The hub is loaded anew even when it is already showing, so the caller can be in any
        // scene.
        main.Instance.LoadLeveL(Level.Interface);
        game.ReachHub();
        Commands.Click("main/Camera/DragMenu/Controler/DrawCard");
        // The label of slot 3 is filled once the draw data has arrived. Before that, Draw could
        // read an empty or stale state.
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.DrawCard && Commands.Find("DrawCard/Controler/Item3/LeftText/Label") != null
            && game.Text("DrawCard/Controler/Item3/LeftText/Label") != "");
    }

    /// <summary>
    /// A new character draws a card in each slot and opens the strengthen screen, once its four
    /// cards (its heroine's too) are in.
    /// </summary>
    void OpenStrengthenWithDrawnCards()
    {
        OpenDrawCard(game);
        Draw(game, 1);
        Draw(game, 2);
        Draw(game, 3);
        game.Open("Strengthen", "RoleStreng", Level.Card);
        game.StepUntil(() => CardStrengthenMain.Instance.cardDic.Count == 4);
    }

    /// <summary>
    /// A free draw from the slot: the card revealed, the draw's card list shown and closed, and
    /// the name of the card.
    /// </summary>
    internal static string Draw(BootedGame game, int slot)
    {
        // Draw is meant for a slot that goes into a cooldown countdown after its draw. The wait
        // below holds until the slot's label starts with that text again.
        Commands.Click("DrawCard/Controler/Item" + slot);
        game.StepUntil(() => Commands.Find("main/Camera/GetNewCardAniamtion(Clone)/CloseTip") != null);
        string card = game.Text("main/Camera/GetNewCardAniamtion(Clone)/carParent/Card(Clone)/Label_Name");
        Commands.Click("main/Camera/GetNewCardAniamtion(Clone)");
        game.StepUntil(() => Commands.Find("main/Camera/CardListView(Clone)/grid/Card(Clone)") != null
            && game.Text("DrawCard/Controler/Item" + slot + "/LeftText/Label").StartsWith("下次免费"));
        Commands.Click("main/Camera/CardListView(Clone)/Buttons/Close");
        return card;
    }

    /// <summary>
    /// Opens the picker by the button (none: it is open), taps its objects in turn, a frame
    /// apart as a finger does, and returns.
    /// </summary>
    void Pick(string button, params string[] taps)
    {
        if (button != null)
            Commands.Click(button);
        // Card-level screens use the Card picker path, and every other level uses the Magic one.
        string picker = LeveLManager.Instance.CurrentLevel == Level.Card ? "Card/Anchor/CardSelect(Clone)/" : "Magic/Anchor/CardSelect(Clone)/";
        // Waits until the picker has built its first entry before tapping.
        game.StepUntil(() => Commands.Find(picker + "Cards/Card1") != null);
        foreach (string tap in taps)
        {
            FrameLoop.Step(1f / 30);
            Commands.Click(picker + tap);
        }
        // The picker is closed with its Return button after the last tap.
        Commands.Click(picker + "Return");
    }

    /// <summary>
    /// Opens the list of the picker's button, drags the entry into its middle and taps it.
    /// </summary>
    void Choose(string button, string entry, float drag)
    {
        Commands.Click(button);
        // The entry sits under the button's parent. For example,
        // "Magic/Anchor/CardSelect(Clone)/CampButton" with "MagicStyleWind" gives
        // "Magic/Anchor/CardSelect(Clone)/Selector(Clone)/Items/MagicStyleWind".
        string item = button.Substring(0, button.LastIndexOf('/')) + "/Selector(Clone)/Items/" + entry;
        // Waits until the list's SpringPanel is disabled, so the list has stopped moving before it
        // is dragged.
        game.StepUntil(() => Commands.Find(item) != null && !SelectItemController.Instance.selectItemsTrans.GetComponent<SpringPanel>().enabled);
        Commands.Drag(item, 0, drag);
        Commands.Click(item);
    }

    /// <summary>
    /// Hunts until the pack is full, with the gold won at the dice, and collects it: two spell
    /// arrays of each kind, and gems.
    /// </summary>
    internal static void Hunt(BootedGame game)
    {
        FateTests.WinAtTheDice(game);
        game.Open("Gamble", "ZhenTu", Level.HuntingFate);
        // Waits for the three gem counts to arrive and the loading circle to go away before the
        // first hunt.
        game.StepUntil(() => HuntingFateMain.Instance.HuntinggemData.Length == 3 && !main.Instance.LoadingCirclePanel.activeSelf);
        for (int i = 1; i <= 10; i++)
        {
            Commands.Click("main/Camera/DragMenu/Controler/HuntingFate_Hunting");
            // The lambda reads the for-loop's i, a single variable shared by all iterations. That
            // is correct here only because StepUntil runs to its end within each iteration.
            game.StepUntil(() => game.Text("HuntingFate/Hunting/Slot" + i + "/Label_Thing") != "");
        }
        Commands.Click("main/Camera/DragMenu/Controler/HuntingFate_AutoSell");
        // The auto-sell is done once two gems of the first kind are counted and the sale result
        // shows. Tapping the result collects it.
        game.StepUntil(() => HuntingFateMain.Instance.HuntinggemData[0] == 2 && Commands.Find("HuntingFate/Hunting/SaleResult") != null);
        Commands.Click("HuntingFate/Hunting/SaleResult");
    }
}
