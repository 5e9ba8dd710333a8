/*
 * Clicking shows the loading circle and opens the shared card-select panel in target mode
 * (remarkMagicChoose 1).
 */
using UnityEngine;

public class SelectTargetMagic : MonoBehaviour {

    void OnClick()
    {
        main.Instance.LoadingCircle(true);
        DragMenuMain.Instance.ShowDragMenu(false);
        MagicMain.Instance.remarkMagicChoose = 1;
        MagicMain.Instance.ShowCardSelect(true);
        MagicMain.Instance.SetMagicUpgradeShow(false);
    }
}
