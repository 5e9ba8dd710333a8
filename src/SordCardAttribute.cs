using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
/// <summary>
/// 拖动菜单界面监听事件
/// 卡牌排序参数
/// </summary>
public class SordCardAttribute
{
}
/// <summary>
/// The comparers feed List.Sort; for ascending, the smaller value comes first.
/// </summary>
public class SortCreateTimeAscendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        return a.createTime.CompareTo(b.createTime);
    }   
}
#if DUPLICATE_DEFINITIONS // CardSelect.cs holds the fuller comparers the game builds
public class SortAtkAscendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        return a.att.CompareTo(b.att);
    }
}
public class SortAtkDescendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        return b.att.CompareTo(a.att);
    }
}
public class SortWaitTurnAscendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        return a.waitTurn.CompareTo(b.waitTurn);
    }
}
public class SortWaitTurnDescendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        return b.waitTurn.CompareTo(a.waitTurn);
    }
}
public class SortHpAscendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        return a.hp.CompareTo(b.hp);
    }
}
public class SortHpDescendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        return b.hp.CompareTo(a.hp);
    }
}
#endif
/// <summary>
/// The speed comparers sort by waitTurn, the same key as the wait turn comparers.
/// </summary>
public class SortSpeedAscendingComparer : IComparer<Card> 
{
    public int Compare(Card a, Card b)
    {
        return a.waitTurn.CompareTo(b.waitTurn);
    }
}
public class SortSpeedDescendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        return b.waitTurn.CompareTo(a.waitTurn);
    }
}
#if DUPLICATE_DEFINITIONS // CardSelect.cs holds the fuller comparers the game builds
public class SortLevelAscendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        return a.level.CompareTo(b.level);
    }
}
public class SortLevelDescendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        return b.level.CompareTo(a.level);
    }
}
public class SortLeadAscendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        return a.cost.CompareTo(b.cost);
    }

}
public class SortLeadDescendingComparer : IComparer<Card>
{
    public int Compare(Card a, Card b)
    {
        return b.cost.CompareTo(a.cost);
    }
}

//随从星级->总属性
public class SortStarAndHpAtkDescendingComparer : IComparer<Card>
{
    /// <summary>
    /// Sorts by star rank from high to low, and on a tie by hp plus attack from high to low. Only
    /// the sign of the return matters to the sort; ±2 marks a tie broken by stats.
    /// </summary>
    public int Compare(Card a, Card b)
    {
        int i = 0;
        int temp = b.star - a.star;
        if (temp!=0)
        {
            i = temp>0? 1 : -1;
        }
        else
        {
            // The sum is cast to int, so totals beyond the int range give the wrong sign.
            temp =(int)((b.hp + b.att) - (a.hp + a.att));
            if (temp != 0)
            {
                i = temp > 0 ? 2 : -2;
            }
        }
        return i;
    }
}
public class MagicSortLevelAscendingComparer : IComparer<Magic>
{
    public int Compare(Magic a, Magic b)
    {
        return a.level.CompareTo(b.level);
    }
}
public class MagicSortLevelDescendingComparer : IComparer<Magic>
{
    public int Compare(Magic a, Magic b)
    {
        return b.level.CompareTo(a.level);
    }
}
public class MagicSortCreateTimeAscendingComparer : IComparer<Magic>
{
    public int Compare(Magic a, Magic b)
    {
        return a.createTime.CompareTo(b.createTime);
    }
}
#endif
