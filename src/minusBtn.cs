/*
 * Lowers the chosen count by one, stopping at zero, then lets setAddMminusBtn update the buttons.
 */
using UnityEngine;

public class minusBtn : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        ItemsController itemsController = InterfaceMain.Instance.ItemsController;
        // selectN must name a listed entry, as the list is indexed before the count is checked.
        uint num = itemsController.itemRecordList[itemsController.selectN].num;
        int selectNum = int.Parse(itemsController.selectedNumLabel.text);
        if (selectNum > 0)
        {
            selectNum--;
            itemsController.selectedNumLabel.text = selectNum.ToString();
            itemsController.setAddMminusBtn();
        }
    }
}
