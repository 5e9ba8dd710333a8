/*
 * Builds the Group scene's object tree under an inactive root, attaching GroupMain and its card
 * and spell controllers, filling their slot, lock and label fields from children named with an
 * index, and activates the root only after every reference is set.
 */
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The Group scene: GroupMain with its ten card slots and their change buttons, four spell
    /// panels, each tapped to change its spell array, lock labels and attribute labels. The
    /// picker, with its group button, opens under Anchor.
    /// </summary>
    static void BuildGroup()
    {
        GameObject root = new GameObject("Group");
        // Keeping the root inactive defers Awake and OnEnable of the added components until the
        // final SetActive(true), so they first run with their fields assigned.
        root.SetActive(false);
        GroupMain group = root.AddComponent<GroupMain>();
        group.groupPanel = Child(root, "GroupPanel");
        group.groupCardController = Child<GroupCardController>(group.groupPanel, "Cards");
        group.groupCardController.labelLockList = Enumerable.Range(0, 10).Select(i => Child<UILabel>(group.groupCardController.gameObject, "Lock" + i)).ToList();
        group.currentCardGroupObj = Enumerable.Range(0, 10).Select(i => CardView(group.groupCardController.gameObject, "Slot" + i)).ToArray();
        // These names run from 1 to 10, while Lock and Slot run from 0 to 9.
        for (int i = 1; i <= 10; i++)
            Child<ChangeCardOnClick>(group.groupCardController.gameObject, "Button_changecard" + i);
        group.groupMagicController = Child<GroupMagicController>(group.groupPanel, "Magics");
        MagicPanelController[] panels = Enumerable.Range(0, 4).Select(i => Child<MagicPanelController>(group.groupMagicController.gameObject, "Magic" + i)).ToArray();
        foreach (MagicPanelController panel in panels)
        {
            panel.magicObj = CardView(panel.gameObject, "View");
            panel.labelLock = Child<UILabel>(panel.gameObject, "Lock");
        }
        for (int i = 0; i < 4; i++)
            panels[i].gameObject.AddComponent<GroupMagicOnClick>().magicPanelType = (MagicPanelType)i;
        group.groupMagicController.magicPanelController1 = panels[0];
        group.groupMagicController.magicPanelController2 = panels[1];
        group.groupMagicController.magicPanelController3 = panels[2];
        group.groupMagicController.magicPanelController4 = panels[3];
        group.attributeLabelList = Enumerable.Range(0, 3).Select(i => Child<UILabel>(group.groupPanel, "Attribute" + i)).ToList();
        group.cardSelectPrefab = PickerPrefab(true);
        group.anchor = Child(root, "Anchor").transform;
        root.SetActive(true);
    }
}
