using UnityEngine;

/// <summary>
/// 难度按钮: one of ChooseLevelManager's buttons; it opens the chapters of its map type.
/// </summary>
public class ChooseLevelButton : MonoBehaviour
{
    public BattleMapLevelType Type;

    void OnClick()
    {
        main.Instance.CurrentLevel = Type;
        MapMain.Instance.RefreshMu(Type);
    }
}
