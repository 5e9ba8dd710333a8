using UnityEngine;

/// <summary>
/// The hub's month-card badge, shown while a month card runs.
/// </summary>
public class MonCardController : MonoBehaviour
{
    public UILabel DayLabel;

    /// <summary>
    /// Takes the whole days left, as InterfaceMain.RefreshMonCard works them out.
    /// </summary>
    public void SetEndTime(uint day)
    {
        DayLabel.text = day.ToString();
    }
}
