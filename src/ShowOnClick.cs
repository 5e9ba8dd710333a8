/*
 * Calls CardSellMain's three-star selection when this object is clicked.
 */
using UnityEngine;

public class ShowOnClick : MonoBehaviour
{
    void OnClick()
    {
        CardSellMain.Instance.ShowAboveThreeStars();
    }
}
