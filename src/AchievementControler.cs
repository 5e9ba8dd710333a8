/*
 * Builds the task list. Enabling the object clears the cached tasks, shows the loading circle and
 * sends a task-info request. InitAchievement fills the grid with the tasks of one type.
 * RefreshTask switches tabs by resetting the scroll view, recoloring the tab buttons and
 * rebuilding from the cached data. _data keeps the first non-null array passed after each enable,
 * and RefreshTask depends on it.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
public class AchievementControler : LoginControlerBase
{
    public GameObject itemGrid;
    public GameObject achievementPrefab;

    [HideInInspector]
    public TaskType currentTaskType;
    TaskInfo[] _data;

    public List<UISprite> buttonBgList;
    public List<UISprite> buttonWord;

    public UIPanel taskPanel;
    void Start()
    {
        currentTaskType = TaskType.TaskNewHelper;
    }
    void OnEnable()
    {
        // Cleared so the next InitAchievement call after enabling caches the new array; later tab
        // switches reuse that cache.
        _data = null;
        main.Instance.LoadingCircle(true);
        stUserRequestTaskInfoCmd infoCmd = new stUserRequestTaskInfoCmd();
        NetworkManager.Instance.Send(infoCmd);
    }
    public void InitAchievement(TaskInfo[] data, TaskType typeShow)
    {
        if (data == null)
        {
            return;
        }
        // Only the first array is kept; later calls with another array build from their argument
        // but leave the cache unchanged.
        if (_data == null)
        {
            _data = data;
        }
        if (itemGrid.transform.GetChildCount() != 0)
        {
            // Children are destroyed immediately from the last index down, so each remaining index
            // stays valid and the grid is empty before new items are added.
            for (int i = itemGrid.transform.GetChildCount(); i > 0; i--)
            {
                DestroyImmediate(itemGrid.transform.GetChild(i - 1).gameObject);
            }
        }
        List<TaskInfo> _filterData = new List<TaskInfo>();
        foreach (var item in data)
        {
            if (item.tasktype == (uint)typeShow)
            {
                // Tasks of this type that are missing from the task config are logged and left out
                // of the list.
                if (ConfigManager.Instance.TaskDataDic.ContainsKey(item.taskID))
                {
                    _filterData.Add(item);
                }
                else
                {
                    Debug.LogError("task.xml not exist taskId:" + item.taskID);
                }
            }
        }
        for (int i = 0; i < _filterData.Count; i++)
        {
            GameObject itemTemp = GameObject.Instantiate(achievementPrefab) as GameObject;
            itemTemp.transform.parent = itemGrid.transform;
            itemTemp.transform.localPosition = Vector3.zero;
            itemTemp.transform.localScale = new Vector3(1f, 1f, 1f);
            itemTemp.GetComponent<presentInfoManager>().InitTaskPanel(_filterData[i]);
        }
        itemGrid.GetComponent<UIGrid>().Reposition();
        main.Instance.LoadingCircle(false);
    }
    public void RefreshTask(TaskType type)
    {
        if (taskPanel.transform.gameObject.GetComponent<SpringPanel>())
        {
            taskPanel.transform.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 0, -1);
        }
        taskPanel.transform.localPosition = new Vector3(0,0,-1);
        taskPanel.clipRange = new Vector4(-59, -69, 860, 514);

        // Task types are used as 1-based indexes into both button lists; e.g. switching from 1 to
        // 3 grays entry 0 and whitens entry 2.
        int i = (int)currentTaskType;
        int j = (int)type;
        currentTaskType = type;

        buttonBgList[i - 1].color = Color.gray;
        buttonWord[i - 1].color = Color.gray;
        buttonBgList[j - 1].color = Color.white;
        buttonWord[j - 1].color = Color.white;
        InitAchievement(_data, type);
    }
}
