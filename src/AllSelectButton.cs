/*
 * On click, calls CardSelect.SelectAllCard with that instance's own whetherAllSelect flag.
 */
using UnityEngine;

public class AllSelectButton : MonoBehaviour
{
    private void OnClick()
    {
        CardSelect.Instance.SelectAllCard(CardSelect.Instance.whetherAllSelect);
    }
}
