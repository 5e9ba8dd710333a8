/*
 * Unit tests for CardSelect's card and spell orders and filters, run without the booted game. Each
 * test builds cards or spells with set fields, then calls SortAttribute, MagicSortArrtibute or one
 * of the star and camp filters on a list, which the call changes in place. The expected id order
 * is then read back from that same list. Because of that, a test that calls several sorts in turn
 * starts each one from the order the previous sort left.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The card picker's orders and filters, as CardSelect sorts and filters the card or spell list
/// for every card screen.
/// </summary>
public class CardSortTests : System.IDisposable
{
    CardSelect select;

    public CardSortTests()
    {
        // The main object is created before CardSelect, and a new pair is made for each test,
        // since xUnit builds a new instance per test.
        new GameObject("main").AddComponent<main>();
        select = new GameObject("CardSelect").AddComponent<CardSelect>();
    }

    public void Dispose()
    {
        FrameLoop.Reset();
    }

    /// <summary>
    /// Sets only the fields that the default and attribute orders read. Other fields keep the
    /// values Card gives them.
    /// </summary>
    static Card NewCard(uint id, byte star, short level, uint att, uint hp)
    {
        Card card = new Card();
        card.cardID = id;
        card.star = star;
        card.level = level;
        card.att = att;
        card.hp = hp;
        return card;
    }

    uint[] Sorted(SelectItemType type, List<Card> cards)
    {
        // SortAttribute reorders the list it is given, so the returned ids show the order it
        // produced.
        select.SortAttribute(type, cards);
        return cards.Select(c => c.cardID).ToArray();
    }

    [Fact]
    public void DefaultOrderIsStarThenAttackAndHpThenLevelThenId()
    {
        List<Card> cards = new List<Card>
        {
            NewCard(1, 2, 5, 10, 10),
            NewCard(2, 3, 1, 1, 1),
            NewCard(3, 2, 5, 5, 20),
            NewCard(4, 2, 7, 5, 15),
            NewCard(5, 2, 9, 5, 15),
            NewCard(6, 2, 9, 5, 15),
        };
        // The star-3 card 2 comes first. Among the star-2 cards, card 3 (attack plus hp 25) comes
        // ahead of the cards at 20. Those are ordered by level: 9, 9, 7, 5. Between the level-9
        // cards 5 and 6, which tie on everything else, the lower id comes first.
        Assert.Equal(new uint[] { 2, 3, 5, 6, 4, 1 }, Sorted(SelectItemType.None, cards));
    }

    [Fact]
    public void AttributeOrdersRunBothWays()
    {
        List<Card> cards = new List<Card> { NewCard(1, 1, 3, 30, 5), NewCard(2, 1, 1, 10, 50), NewCard(3, 1, 2, 20, 40) };
        Assert.Equal(new uint[] { 2, 3, 1 }, Sorted(SelectItemType.AtkAsc, cards));
        Assert.Equal(new uint[] { 1, 3, 2 }, Sorted(SelectItemType.AtkDesc, cards));
        // Hp ascending is 5, 40, 50, which gives cards 1, 3, 2: the reverse of the attack order.
        Assert.Equal(new uint[] { 1, 3, 2 }, Sorted(SelectItemType.HpAsc, cards));
        Assert.Equal(new uint[] { 2, 3, 1 }, Sorted(SelectItemType.LevelAsc, cards));
        Assert.Equal(new uint[] { 1, 3, 2 }, Sorted(SelectItemType.LevelDesc, cards));
    }

    [Fact]
    public void LeadershipAndWaitTurnOrdersRunBothWays()
    {
        List<Card> cards = new List<Card> { NewCard(1, 1, 1, 0, 0), NewCard(2, 1, 1, 0, 0), NewCard(3, 1, 1, 0, 0) };
        cards[0].cost = 2;
        cards[1].cost = 3;
        cards[2].cost = 1;
        cards[0].waitTurn = 1;
        cards[1].waitTurn = 2;
        cards[2].waitTurn = 3;
        // Costs are 2, 3 and 1, so ascending gives 3, 1, 2.
        Assert.Equal(new uint[] { 3, 1, 2 }, Sorted(SelectItemType.LeadShipAsc, cards));
        Assert.Equal(new uint[] { 2, 1, 3 }, Sorted(SelectItemType.LeadShipDesc, cards));
        Assert.Equal(new uint[] { 1, 2, 3 }, Sorted(SelectItemType.WaitTurnAsc, cards));
        Assert.Equal(new uint[] { 3, 2, 1 }, Sorted(SelectItemType.WaitTurnDesc, cards));
    }

    [Fact]
    public void SpellsSortByLevelBothWaysOrNewestFirst()
    {
        List<Magic> magics = new List<Magic> { NewMagic(1, 1, 2, 30), NewMagic(2, 1, 3, 10), NewMagic(3, 1, 1, 20) };
        select.MagicSortArrtibute(SelectItemType.MagicLevelAsc, magics);
        Assert.Equal(new uint[] { 3, 1, 2 }, magics.Select(m => m.magicID));
        select.MagicSortArrtibute(SelectItemType.MagicLevelDesc, magics);
        Assert.Equal(new uint[] { 2, 1, 3 }, magics.Select(m => m.magicID));
        select.MagicSortArrtibute(SelectItemType.None, magics);
        // With None, spells come by createTime descending, 30, 20, 10, so the largest createTime
        // comes first.
        Assert.Equal(new uint[] { 1, 3, 2 }, magics.Select(m => m.magicID));
    }

    [Fact]
    public void StarAndCampFiltersKeepOnlyTheChosenOnes()
    {
        List<Card> cards = new List<Card> { NewCard(1, 2, 1, 0, 0), NewCard(2, 3, 1, 0, 0), NewCard(3, 2, 1, 0, 0) };
        cards[0].camp = 3;
        cards[1].camp = 3;
        cards[2].camp = 1;
        // Filters remove entries in place: only the star-2 cards 1 and 3 stay.
        select.SortStar(SelectItemType.TwoStar, cards);
        Assert.Equal(new uint[] { 1, 3 }, cards.Select(c => c.cardID));
        // Camp filtering runs on the list the star filter already cut. Of cards 1 (camp 3) and 3
        // (camp 1), EastWu keeps camp 3.
        select.SortCamp(SelectItemType.EastWu, cards);
        Assert.Equal(new uint[] { 1 }, cards.Select(c => c.cardID));

        List<Magic> magics = new List<Magic> { NewMagic(1, 1, 1, 0), NewMagic(2, 2, 1, 0) };
        select.MagicSortStar(SelectItemType.TwoStar, magics);
        Assert.Equal(new uint[] { 2 }, magics.Select(m => m.magicID));
    }

    static Magic NewMagic(uint id, byte star, short level, uint createTime)
    {
        Magic magic = new Magic();
        magic.magicID = id;
        magic.star = star;
        magic.level = level;
        magic.createTime = createTime;
        return magic;
    }
}
