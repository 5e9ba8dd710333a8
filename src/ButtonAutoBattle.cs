/*
 * Forwards clicks on this object to BattleMain.Instance.AutoBattle.
 */
using UnityEngine;

public class ButtonAutoBattle : MonoBehaviour
{

    void OnClick()
    {
        BattleMain.Instance.AutoBattle();
    }
}
