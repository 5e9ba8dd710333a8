/*
 * Task tab button: a click makes the linked controller rebuild the list for this tab's type,
 * unless that type already shows.
 */
using UnityEngine;
using LitJson;
public class AchievementButton : MonoBehaviour
{
    public TaskType type;                               //对应任务类型  1,新手任务,2.每日任务,3.成就任务
    public AchievementControler achievementController;  //对应控制脚本
    void OnClick()
    {
        if (achievementController.currentTaskType != type)
        {
            achievementController.RefreshTask(type);
        }
    }
}
