/*
 * Click handler that switches HotActManager to the panel for its configured type.
 */
using UnityEngine;

public class HotActMenuButton : MonoBehaviour {

    public HotActType buttontype;

    void OnClick()
    {
        InterfaceMain.Instance.HotactManager.MenuButtonClick(buttontype);
    }
}
