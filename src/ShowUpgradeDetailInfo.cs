/*
 * On click, opens the upgraded card view when cardRemarkLabel is 2 or the magic view when it is 3;
 * other values do nothing.
 */
using UnityEngine;

public class ShowUpgradeDetailInfo : MonoBehaviour {

    void OnClick()
    {
        switch (main.Instance.cardRemarkLabel)
        {
            case 2://武将
                main.Instance.CheckCardView(UpgradeAnimController.Instance.cardNew);
                break;
            case 3://符阵
                main.Instance.CheckMagicView(UpgradeAnimController.Instance.magicNew);
                break;
        }
    }
}
