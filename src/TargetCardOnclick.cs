/*
 * Clicking the target slot shows a loading circle, hides the drag menu and opens card selection,
 * with remarkCardChoose set to 1 on the strengthen panel.
 */
using UnityEngine;
using LitJson;

public class TargetCardOnclick : MonoBehaviour
{
    private void OnClick()
    {
        main.Instance.LoadingCircle(true);

        DragMenuMain.Instance.ShowDragMenu(false);

        // On the other panels remarkCardChoose is reset to 0.
        if (CardStrengthenMain.Instance.currentShowInterface == ShowInterface.ShowStrengThen)
        {
            CardStrengthenMain.Instance.remarkCardChoose = 1;
        }
        else
        {
            CardStrengthenMain.Instance.remarkCardChoose = 0;
        }


        CardStrengthenMain.Instance.ShowCardSelect(true);
    
    }
}
