/*
 * Back button of the upgrade preview: restores the drag menu and the upgrade screen
 * cardRemarkLabel names, then destroys the preview two levels up.
 */
using UnityEngine;
public class PreviewReturn : MonoBehaviour
{
    void OnClick()
    {
        DragMenuMain.Instance.ShowDragMenu(true);

        if (main.Instance.cardRemarkLabel == 2)
        {
            CardStrengthenMain.Instance.SetCardStrengthenShow(true);
        }
        if (main.Instance.cardRemarkLabel == 3)
        {
            MagicMain.Instance.SetMagicUpgradeShow(true);
        }

        Destroy(transform.parent.parent.gameObject);
    }


}
