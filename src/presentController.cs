using UnityEngine;

/// <summary>
/// The gift-box panel: one presentInfoManager row per box of the last reply InterfaceMain cached,
/// and the claim of them all.
/// </summary>
public class presentController : InterfacePanelBasic
{
    public GameObject itemGrid;
    public GameObject presentPrefab;

    void OnEnable()
    {
        ShowPanel();
    }

    public void RefreshList()
    {
        for (int i = itemGrid.transform.GetChildCount(); i > 0; i--)
        {
            DestroyImmediate(itemGrid.transform.GetChild(i - 1).gameObject);
        }
        stUserReturnRewardBoxCmd boxdata = InterfaceMain.Instance.boxdata;
        for (int i = 0; i < boxdata.dwSize; i++)
        {
            GameObject itemTemp = GameObject.Instantiate(presentPrefab) as GameObject;
            itemTemp.transform.parent = itemGrid.transform;
            itemTemp.transform.localPosition = Vector3.zero;
            itemTemp.transform.localScale = new Vector3(1f, 1f, 1f);
            itemTemp.GetComponent<presentInfoManager>().InitPanel(boxdata.data[i]);
        }
        itemGrid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// The take button: claims every box; InterfaceMain.PresentCmdRetrun tells from the reply how
    /// many were taken.
    /// </summary>
    void TakeAll()
    {
        NetworkManager.Instance.Send(new stUserTakeBoxRewardCmd());
    }
}
