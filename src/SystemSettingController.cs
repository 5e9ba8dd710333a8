using UnityEngine;

/// <summary>
/// The system settings panel of the hub.
/// </summary>
public class SystemSettingController : InterfacePanelBasic
{
    void OnEnable()
    {
        ShowPanel();
    }

    public void Show(bool isshow)
    {
        if (isshow)
        {
            gameObject.SetActive(true);
        }
        else
        {
            ClosePanel();
        }
    }
}
