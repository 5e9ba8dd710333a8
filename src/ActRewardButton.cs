/*
 * Forwards a click to its panel's GetRewardBtnOnClick, passing this button's type byte.
 */
using UnityEngine;

public class ActRewardButton : MonoBehaviour
{

    public byte type;
    public ActRewardPanel Manager;

    void OnClick()
    {
        Manager.GetRewardBtnOnClick(type);
    }
}
