/*
 * Clicking closes the exchange panel and returns to the hunting panel.
 */
using UnityEngine;

public class ExChangeRetrun : MonoBehaviour {
    void OnClick()
    {
        HuntingFateMain.Instance.RetrunToHunting();
    }
}
