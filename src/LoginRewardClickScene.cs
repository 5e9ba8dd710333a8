/*
 * Forwards a click on the reward scene to LoginRewardManager.ClickScene, which acts by its current
 * step.
 */
using UnityEngine;

public class LoginRewardClickScene : MonoBehaviour
{
    public LoginRewardManager Manger;


    void OnClick()
    {
        Manger.ClickScene();
    }
}
