/*
 * Click handler that passes the claim to its row's RechargeRewardObjManager.
 */
using UnityEngine;

public class RechargeRewardGetButton : MonoBehaviour {

    public RechargeRewardObjManager manager;
    void OnClick()
    {
        manager.GetButtonClick();
    }
}
