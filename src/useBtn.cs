/*
 * Uses the selected item: after checking the selection and the count, it applies per-item rules
 * and, unless one blocks, sends stUserUseItemCmd with the count from the label.
 */
using UnityEngine;

public class useBtn : MonoBehaviour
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
        int selectN = itemsController.selectN;
        uint selectNum = uint.Parse(itemsController.selectedNumLabel.text);
        if (selectN > -1 && selectN < itemsController.itemRecordList.Count && selectNum >= 0 && selectNum <= itemsController.itemRecordList[selectN].num)
        {
            bool flag = true;
            uint itemID = itemsController.itemRecordList[selectN].id;
            // Items 1 and 2 raise action and are blocked while action is 250; otherwise the tip
            // shows the gain of 30 or 50 before the request is sent.
            if (itemID == 1)
            {
                if (main.Instance.playInfo.action == 250)
                {
                    flag = false;
                    main.Instance.MessageBox("体力已满，无法增加体力");
                }
                else
                {
                    itemsController.setTreasureStrengthInfo(30);
                }
            }
            else if (itemID == 2)
            {
                if (main.Instance.playInfo.action == 250)
                {
                    flag = false;
                    main.Instance.MessageBox("体力已满，无法增加体力");
                }
                else
                {
                    itemsController.setTreasureStrengthInfo(50);
                }
            }

            // Items 51, 52 and 53 pair with 54, 55 and 56 in that order, and each needs its
            // partner in the bag. Using 52 without 55, for example, clears flag and shows the lack
            // tip with this first sprite instead of sending.
            if (itemID == 51 && !itemsController.doesGetItem(54) || itemID == 52 && !itemsController.doesGetItem(55) ||
                 itemID == 53 && !itemsController.doesGetItem(56))
            {
                flag = false;
                itemsController.lackTipPanel.gameObject.SetActive(true);
                itemsController.lackTipSprite.spriteName = "item_char_yaoshi";
            }
            // The reverse direction shows the lack tip with the second sprite; in both cases
            // nothing is sent.
            if (itemID == 54 && !itemsController.doesGetItem(51) || itemID == 55 && !itemsController.doesGetItem(52)
                 || itemID == 56 && !itemsController.doesGetItem(53))
            {
                flag = false;
                itemsController.lackTipPanel.gameObject.SetActive(true);
                itemsController.lackTipSprite.spriteName = "item_char_baoxiang";
            }

            if (flag)
            {
                stUserUseItemCmd request = new stUserUseItemCmd();
                request.itemID = itemID;
                request.useNum = uint.Parse(itemsController.selectedNumLabel.text);
                NetworkManager.Instance.Send(request);
            }
        }
    }
}
