/*
 * Act task button: SetType records whether the task is complete and swaps its label sprite, and a
 * click asks the reward manager to act only while the task is incomplete.
 */
using UnityEngine;

public class ActRewardDoButton : MonoBehaviour {

    public ActType type;
    public UISprite spr_char;
    bool Complete;

    void OnClick()
    {
        if (!Complete)
        {
            InterfaceMain.Instance.GameRewardManager.ActRewardManager.DoButtonClick(type);
        }
    }

    public void SetType(bool complete)
    {
        Complete = complete;
        if (Complete)
        {
            spr_char.spriteName = "HadDo";
        }
        else
        {
            spr_char.spriteName = "GoTo";
        }
        // MakePixelPerfect resizes the sprite to the size of the image it has just switched to.
        spr_char.MakePixelPerfect();
    }
}
