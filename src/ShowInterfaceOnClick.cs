/*
 * On click, switches CardStrengthenMain to the interface in show, but only if the level check for
 * 10 passes and that interface is not already showing.
 */
using UnityEngine;

public class ShowInterfaceOnClick : MonoBehaviour 
{
    public ShowInterface show;

    void OnClick()
    {

        if (main.Instance.CheckLevel(10)==false)
            return;

        if (CardStrengthenMain.Instance.currentShowInterface == show)
        {
            return;
        }

        CardStrengthenMain.Instance.ChangeShowInterface(show);


    }
}
