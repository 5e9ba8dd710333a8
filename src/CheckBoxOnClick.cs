/*
 * Forwards a click on this object to CardSelect's special-card selection.
 */
using UnityEngine;

public class CheckBoxOnClick : MonoBehaviour
{
    void OnClick()
    {
        CardSelect.Instance.SelectSpecialCard();
    }

}
