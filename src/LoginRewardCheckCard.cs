/*
 * Forwards a click to LoginRewardManager.CheckCard, which opens the view of the monthly reward
 * card.
 */
using UnityEngine;


public class LoginRewardCheckCard : MonoBehaviour
{
    public LoginRewardManager manager;
    void OnClick()
    {
        manager.CheckCard();
    }
}
