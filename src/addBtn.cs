/*
 * Raises the chosen count by one, up to the selected entry's stack size, then lets setAddMminusBtn
 * update the buttons.
 */
using UnityEngine;

public class addBtn : MonoBehaviour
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
        // selectN must name a listed entry, as the list is indexed without a check.
        uint num = itemsController.itemRecordList[itemsController.selectN].num;
        int selectNum = int.Parse(itemsController.selectedNumLabel.text);
        if (selectNum < num)
        {
            selectNum++;
            itemsController.selectedNumLabel.text = selectNum.ToString();
            itemsController.setAddMminusBtn();
        }
    }
}
