using UnityEngine;

/// <summary>
/// The hub's menu panel; InterfaceMain.ShowMenu opens it and FixMenuReturn closes it.
/// </summary>
public class MenuControler : InterfacePanelBasic
{
    void OnEnable()
    {
        ShowPanel();
    }
}
