using UnityEngine;

/// <summary>
/// The complaint panel. The protocol has no message for complaints, so the panel sends nothing.
/// </summary>
public class ComplainController : InterfacePanelBasic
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
