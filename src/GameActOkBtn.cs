/*
 * Closes the event panel, starts the loading object and allows interface loading.
 */
using UnityEngine;

public class GameActOkBtn : MonoBehaviour {

    void OnClick() {
        LoginMain.Instance.GameActController.Show(false);
        LoginMain.Instance.LoadingBar.CreatStartObject();
        LoginMain.Instance.canLoadInterface = true;
    }
}
