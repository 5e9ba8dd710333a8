/*
 * Shows or hides the event list, and on each show rebuilds one row per entry in the config's event
 * dictionary, wired to the drag panel.
 */
using UnityEngine;

public class GameActManager : MonoBehaviour {

    public GameActShowInfo ShowManager;
    public GameObject ActPrefab;
    public UIDraggablePanel DargPanel;

    public void Show(bool isshow) {
        gameObject.SetActive(isshow);
        if (isshow) {
            RefreshPanel();
        }
    }

    public void RefreshPanel() {
        foreach (Transform row in DargPanel.transform)
            Destroy(row.gameObject);
        int count = 0;
        foreach (var item in ConfigManager.Instance.GameActDataDic)
        {
            GameObject obj = Instantiate(ActPrefab) as GameObject;
            obj.transform.parent = DargPanel.transform;
            // Rows stack downward 70 units apart from y=180: the first is at 180, the second at
            // 110 and the third at 40.
            obj.transform.localPosition = new Vector3(0,(180-count*70),0);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            obj.GetComponent<UIDragPanelContents>().draggablePanel = DargPanel;
            obj.GetComponent<GameActObjManager>().InitObj(item.Key);
            count++;
        }
    }
}
