/*
 * Sends the current sale through CardSellMain when this object is clicked.
 */
using UnityEngine;

public class SellOnClick : MonoBehaviour
{
    void OnClick()
    {
        CardSellMain.Instance.SendSaleMsg();
    }
}
