using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 卡牌列表 (ScenePrefab/Public/CardListView): shows every card of a draw in a grid once its
/// reveal is over. GetNewCardAnimationControler creates it and sets Instance.
/// </summary>
public class CardListViewControler : MonoBehaviour
{
    public static CardListViewControler Instance { get; set; }

    public UIGrid grid;

    /// <summary>
    /// Replaces the cards of an earlier draw.
    /// </summary>
    public void ShowCardList(List<CardAttribute> cards)
    {
        for (int i = grid.transform.GetChildCount() - 1; i >= 0; i--)
        {
            GameObject.DestroyImmediate(grid.transform.GetChild(i).gameObject);
        }
        Object prefab = Resources.Load("ScenePrefab/Public/Card");
        foreach (CardAttribute card in cards)
        {
            GameObject clone = Instantiate(prefab) as GameObject;
            clone.transform.parent = grid.transform;
            clone.transform.localPosition = Vector3.zero;
            clone.transform.localScale = new Vector3(1f, 1f, 1f);
            clone.GetComponent<CardManager>().SetObjType(CardObjType.CardCheck, card);
        }
        grid.Reposition();
        gameObject.SetActive(true);
    }
}
