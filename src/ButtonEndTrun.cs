/*
 * Forwards clicks on this object to BattleMain.Instance.EndOfTrun.
 */
using UnityEngine;

public class ButtonEndTrun : MonoBehaviour
{
    void OnClick()
    {
        BattleMain.Instance.EndOfTrun();
    }

}
