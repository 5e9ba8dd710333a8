// Stand-in for the game server: a battle between two decks, reported in the batches the client asks for.
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Plays a battle in the client's report text (records "type;field;...|", see BattleReportReply).
/// The first batch is the opening: each side draws up to five cards. Then each round, the home
/// side (the player) first: the cards whose wait is over go from the hand to the field, and each
/// card on the field attacks the other hero with its first skill; the first hero whose life falls
/// to 0 loses. The round ends with a turn over, which counts the waits down, and new draws. An end
/// of turn asks for one round, in which the player's own cards go only where the player put them;
/// an auto battle asks for the rest.
/// The client's positions: away deck 0-9, hand 0-4, field 0-9, hero 100; home deck 10-19, hand
/// 5-9, field 10-19, hero 200.
/// </summary>
class Battle
{
    class Side
    {
        public int deck, hand, field, hero;             //the first position of each
        public Queue<int> cards = new Queue<int>();     //deck slots still to draw
        public List<Card> inHand = new List<Card>();
        public List<uint> waits = new List<uint>();
        public List<Card> played = new List<Card>();    //left the hand this round
        public List<Card> onField = new List<Card>();
        public uint life;
    }

    Card[] m_Cards;
    Side m_Away, m_Home;
    bool m_Opened;
    int m_Round;
    string m_Result;    //the result record, once over
    public bool Over, Won;
    public uint exp, gold;      //what a won battle gives

    public Battle(Card[] away, Card[] home, uint awayLife, uint homeLife)
    {
        m_Cards = new Card[20];
        away.CopyTo(m_Cards, 0);
        home.CopyTo(m_Cards, 10);
        m_Away = NewSide(0, 0, 0, 100, awayLife);
        m_Home = NewSide(10, 5, 10, 200, homeLife);
    }

    Side NewSide(int deck, int hand, int field, int hero, uint life)
    {
        Side side = new Side();
        side.deck = deck;
        side.hand = hand;
        side.field = field;
        side.hero = hero;
        side.life = life;
        for (int i = deck; i < deck + 10; i++)
        {
            if (m_Cards[i].cardID != 0)
                side.cards.Enqueue(i);
        }
        return side;
    }

    /// <summary>
    /// The next batch: the opening, then one round, or every round to the end; once over, the
    /// result again.
    /// </summary>
    public string Next(bool toEnd)
    {
        if (Over)
            return m_Result;
        StringBuilder report = new StringBuilder();
        if (!m_Opened)
        {
            m_Opened = true;
            Draw(m_Away, report);
            Draw(m_Home, report);
            TurnOver(report);
            return report.ToString();
        }
        do
        {
            Round(!toEnd, report);
        }
        while (toEnd && !Over);
        return report.ToString();
    }

    /// <summary>
    /// The player put a card of the hand (0-4 from the player's first hand slot) on the field.
    /// </summary>
    public void Play(int handPos)
    {
        if (handPos < m_Home.inHand.Count && !m_Home.played.Contains(m_Home.inHand[handPos]))
        {
            m_Home.played.Add(m_Home.inHand[handPos]);
            m_Home.onField.Add(m_Home.inHand[handPos]);
        }
    }

    /// <summary>
    /// The player took the card back to the hand.
    /// </summary>
    public void TakeBack(int handPos)
    {
        if (handPos < m_Home.inHand.Count)
        {
            m_Home.played.Remove(m_Home.inHand[handPos]);
            m_Home.onField.Remove(m_Home.inHand[handPos]);
        }
    }

    void Round(bool manual, StringBuilder report)
    {
        m_Round++;
        Turn(m_Home, m_Away, !manual, report);
        if (!Over)
            Turn(m_Away, m_Home, true, report);
        // With no hero fallen after 20 rounds, the side with less life loses.
        if (!Over && m_Round >= 20)
            End(m_Away.life < m_Home.life, report);
        if (Over)
            return;
        foreach (Side side in new Side[] { m_Away, m_Home })
        {
            foreach (Card card in side.played)
            {
                side.waits.RemoveAt(side.inHand.IndexOf(card));
                side.inHand.Remove(card);
            }
            side.played.Clear();
        }
        TurnOver(report);
        Draw(m_Away, report);
        Draw(m_Home, report);
    }

    void Turn(Side side, Side other, bool summon, StringBuilder report)
    {
        for (int i = 0; summon && i < side.inHand.Count; i++)
        {
            if (side.waits[i] == 0 && !side.played.Contains(side.inHand[i]))
            {
                report.Append("2;" + (side.hand + i) + ";" + (side.field + side.onField.Count) + "|");
                side.played.Add(side.inHand[i]);
                side.onField.Add(side.inHand[i]);
            }
        }
        for (int i = 0; i < side.onField.Count && !Over; i++)
        {
            Card card = side.onField[i];
            other.life -= Math.Min(other.life, card.att);
            report.Append("4;" + (side.field + i) + ";" + card.skill[0] + ";" + other.hero + ";" + other.life + ";1|");
            if (other.life == 0)
                End(side == m_Home, report);
        }
    }

    void Draw(Side side, StringBuilder report)
    {
        while (side.inHand.Count < 5 && side.cards.Count > 0)
        {
            int slot = side.cards.Dequeue();
            report.Append("1;" + slot + ";" + (side.hand + side.inHand.Count) + "|");
            side.inHand.Add(m_Cards[slot]);
            side.waits.Add(m_Cards[slot].waitTurn);
        }
    }

    void TurnOver(StringBuilder report)
    {
        report.Append("10;0|");
        foreach (Side side in new Side[] { m_Away, m_Home })
        {
            for (int i = 0; i < side.waits.Count; i++)
                side.waits[i] = side.waits[i] > 0 ? side.waits[i] - 1 : 0;
        }
    }

    /// <summary>
    /// The result record: won or lost, the goal met, exp and coin when won; no reward or extras.
    /// </summary>
    void End(bool won, StringBuilder report)
    {
        Over = true;
        Won = won;
        int flag = won ? 1 : 0;
        m_Result = "22;" + flag + ";" + flag + ";" + (won ? exp : 0) + ";" + (won ? gold : 0) + ";0;0;0;0;0,0;0,0|";
        report.Append(m_Result);
    }
}
