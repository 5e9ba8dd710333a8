/*
 * An event list row: it stores its id, shows the config title when that id exists, and opens the
 * detail panel on click.
 */
using UnityEngine;

public class GameActObjManager : MonoBehaviour {
    public UILabel Titlelabel;
    private uint Objid;

    public void InitObj(uint id) {
        Objid = id;
        if (ConfigManager.Instance.GameActDataDic.ContainsKey(id)) {
            Titlelabel.text = ConfigManager.Instance.GameActDataDic[id].Title;
        }
    }

    void OnClick() {
        LoginMain.Instance.GameActController.ShowManager.ShowInfo(Objid);
    }
}
