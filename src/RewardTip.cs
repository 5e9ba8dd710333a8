/*
 * Holds the labels and sprites of a reward tip, filled by ItemsController's tip methods.
 */
using UnityEngine;

public class RewardTip : MonoBehaviour
{
    public UILabel rewardTipNum;
    public UILabel rewardTipName;
    public UISprite rewardTipSprite;
    public UISprite rewardTipFrame;

    void Start()
    {

    }
    void Update()
    {

    }
}
