/*
 * Detail panel for one event: ShowInfo fills the title and text from the config and shows the
 * panel only when the id exists. Clicking the panel clears both labels and hides it.
 */
using UnityEngine;

public class GameActShowInfo : MonoBehaviour {
    public UILabel Titlelabel;
    public UILabel Infolabel;

    public void ShowInfo(uint id) {
        if (ConfigManager.Instance.GameActDataDic.ContainsKey(id) ) {
            Titlelabel.text = ConfigManager.Instance.GameActDataDic[id].Title;
            Infolabel.text = ConfigManager.Instance.GameActDataDic[id].Info;
            gameObject.SetActive(true);
        }
    }
    void OnClick() {
        Titlelabel.text = string.Empty;
        Infolabel.text = string.Empty;
        gameObject.SetActive(false);
    }
}
