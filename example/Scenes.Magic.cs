using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The Magic scene (spell upgrade): MagicMain's upgrade panel with the ingot, gold, cost,
    /// level and exp labels, the target slot, exp bar, material list with its three empty slots
    /// and add button. The picker opens under Anchor, the preview under Preview.
    /// </summary>
    static void BuildMagic()
    {
        GameObject root = new GameObject("Magic");
        root.SetActive(false);
        MagicMain magic = root.AddComponent<MagicMain>();
        magic.magicUpgradeobj = Child(root, "Upgrade");
        GameObject panel = magic.magicUpgradeobj;
        foreach (string label in new string[] { "Diamond", "Gold", "Cost", "Level", "Exp" })
            magic.magicUpgradeList.Add(Child<UILabel>(panel, label));
        magic.targetMagicTrans = Child<SelectTargetMagic>(panel, "Target").transform;
        magic.targetMagicTrans.gameObject.AddComponent<BoxCollider>();
        magic.targetCardPrefab = (GameObject)Resources.Load("ScenePrefab/Public/Card");
        magic.bloodBar = Child(panel, "BloodBar");
        magic.bloodBarSlider = Child<UISlider>(magic.bloodBar, "Slider");
        magic.bloodBar.SetActive(false);
        magic.sucaiMagicPanel = Child(panel, "Sucai");
        magic.sucaiMagicPanel.transform.localPosition = new Vector3(104f, 54f, -1f);
        magic.sucaiMagicPanel.AddComponent<UIPanel>().clipRange = new Vector4(0, -147f, 476f, 436f);
        magic.sucaiMagicPanel.AddComponent<UIDraggablePanel>();
        magic.whenNotSelSucai = Child(panel, "NoSucai");
        for (int i = 1; i <= 3; i++)
        {
            SelectSucaiMagic slot = Child<SelectSucaiMagic>(magic.whenNotSelSucai, "Choose" + i);
            SucaiSlot(slot, slot.colorTweenList);
        }
        SelectSucaiMagic add = Child<SelectSucaiMagic>(panel, "AddSucai");
        magic.buttonSucaiSelect = SucaiSlot(add, add.colorTweenList);
        magic.buttonSucaiBox = magic.buttonSucaiSelect.GetComponent<BoxCollider>();
        magic.previewPrefab = PreviewPrefab();
        magic.previewParentTrans = Child(root, "Preview").transform;
        magic.cardSelectPrefab = PickerPrefab(false);
        magic.parentTrans = Child(root, "Anchor").transform;
        root.SetActive(true);
    }
}
