/*
 * Forwards clicks on this object to BattleMain.Instance.SkipBattle.
 */
using UnityEngine;

public class ButtonSkipBattle : MonoBehaviour
{
    void OnClick()
    {
        BattleMain.Instance.SkipBattle();
    }
}
