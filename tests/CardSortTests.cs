using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The card picker's orders, as CardSelect sorts the card list for every card screen.
/// </summary>
public class CardSortTests : System.IDisposable
{
    CardSelect select;

    public CardSortTests()
    {
        new GameObject("main").AddComponent<main>();
        select = new GameObject("CardSelect").AddComponent<CardSelect>();
    }

    public void Dispose()
    {
        FrameLoop.Reset();
    }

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
        Assert.Equal(new uint[] { 2, 3, 5, 6, 4, 1 }, Sorted(SelectItemType.None, cards));
    }

    [Fact]
    public void AttributeOrdersRunBothWays()
    {
        List<Card> cards = new List<Card> { NewCard(1, 1, 3, 30, 5), NewCard(2, 1, 1, 10, 50), NewCard(3, 1, 2, 20, 40) };
        Assert.Equal(new uint[] { 2, 3, 1 }, Sorted(SelectItemType.AtkAsc, cards));
        Assert.Equal(new uint[] { 1, 3, 2 }, Sorted(SelectItemType.AtkDesc, cards));
        Assert.Equal(new uint[] { 1, 3, 2 }, Sorted(SelectItemType.HpAsc, cards));
        Assert.Equal(new uint[] { 2, 3, 1 }, Sorted(SelectItemType.LevelAsc, cards));
        Assert.Equal(new uint[] { 1, 3, 2 }, Sorted(SelectItemType.LevelDesc, cards));
    }
}
