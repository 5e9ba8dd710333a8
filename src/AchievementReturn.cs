/*
 * Back button: closes the task panel and, when the main menu isn't active, shows the drag menu
 * again.
 */
using UnityEngine;
using LitJson;

public class AchievementReturn : MonoBehaviour
{
    private void OnClick()
    {
        if (!InterfaceMain.Instance.MenuControler.gameObject.activeSelf)
        {
            DragMenuMain.Instance.ShowDragMenu(true);
        }
        InterfaceMain.Instance.ShowAchievementPanel(false);
    }
}
