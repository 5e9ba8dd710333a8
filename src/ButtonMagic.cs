/*
 * On click, passes index to MagicOnClick, then calls BattleMain Pause.
 */
using UnityEngine;

public class ButtonMagic : MonoBehaviour
{
    public byte index;
    void OnClick()
    {
        BattleMain.Instance.Magiccontroller.MagicOnClick(index);
        BattleMain.Instance.Pause();
    }
}
