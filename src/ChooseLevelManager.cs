using UnityEngine;

/// <summary>
/// 难度选择: the normal, hero and event buttons of the map screen. MapMain hides the button of a
/// map type that has no stage.
/// </summary>
public class ChooseLevelManager : MonoBehaviour
{
    //普通、英雄、活动按钮，按BattleMapLevelType的值减1排列
    public GameObject[] Buttons;

    public void ButtonActive(BattleMapLevelType type, bool active)
    {
        Buttons[(int)type - 1].SetActive(active);
    }
}
