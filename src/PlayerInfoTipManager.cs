using UnityEngine;

/// <summary>
/// Pops up the tip for a player tip stage (InterfaceMain.GetPlyaerTipLevel, 0 to 11); TipObj holds
/// one tip object per stage, in stage order.
/// </summary>
public class PlayerInfoTipManager : InterfacePanelBasic
{
    public GameObject[] TipObj;

    void OnEnable()
    {
        ShowPanel();
    }

    public void ShowTip(byte type)
    {
        for (int i = 0; i < TipObj.Length; i++)
        {
            TipObj[i].SetActive(i == type);
        }
        gameObject.SetActive(true);
    }
}
