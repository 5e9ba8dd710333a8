/*
 * Click handler that forwards its configured activity type to HotActManager.ActButtonClick.
 */
using UnityEngine;

public class HotActDoButton : MonoBehaviour {

    public HotActType type;
    void OnClick()
    {
        InterfaceMain.Instance.HotactManager.ActButtonClick(type);
    }

}
