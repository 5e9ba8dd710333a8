using UnityEngine;
using LitJson;

public class TargetCardOnclick : MonoBehaviour
{
    private void OnClick()
    {
        main.Instance.LoadingCircle(true);

        DragMenuMain.Instance.ShowDragMenu(false);

        // On the other panels remarkCardChoose keeps whatever value it had before.
        if (CardStrengthenMain.Instance.currentShowInterface == ShowInterface.ShowStrengThen)
        {
            CardStrengthenMain.Instance.remarkCardChoose = 1;
        }


        CardStrengthenMain.Instance.ShowCardSelect(true);
    
    }
}
