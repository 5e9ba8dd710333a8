/*
 * Handles a click on one of four magic slots. It shows the loading circle, sets GroupMain's
 * remarkLabel to 2 and hides the drag menu. It then stores the slot's current magic UID, opens the
 * selection view and records which panel type was clicked.
 */
using UnityEngine;

public class GroupMagicOnClick : MonoBehaviour
{
    //法阵界面变化位置组
    public MagicPanelType magicPanelType;

    void OnClick()
    {
        main.Instance.LoadingCircle(true);

        GroupMain.Instance.remarkLabel = 2;

        GroupMain.Instance.SetDragMenuMainShow(false);

        SetChangeMagicUID();

        GroupMain.Instance.ShowCardSelect(true);

        // Assigned after ShowCardSelect(true), while changeMagicUID is set before it.
        GroupMain.Instance.currentMagicPanelType = magicPanelType;
    }

    public void SetChangeMagicUID()
    {
        // magic1 to magic4 map to indices 0 to 3 of currentMagicGroup, which must hold four
        // entries. Any other panel type leaves changeMagicUID unchanged.
        switch(magicPanelType)
        {
            case MagicPanelType.magic1:
                GroupMain.Instance.changeMagicUID = GroupMain.Instance.currentMagicGroup[0];
                break;
            case MagicPanelType.magic2:
                GroupMain.Instance.changeMagicUID = GroupMain.Instance.currentMagicGroup[1];
                break;
            case MagicPanelType.magic3:
                GroupMain.Instance.changeMagicUID = GroupMain.Instance.currentMagicGroup[2];
                break;
            case MagicPanelType.magic4:
                GroupMain.Instance.changeMagicUID = GroupMain.Instance.currentMagicGroup[3];
                break;
        }
    }
}
