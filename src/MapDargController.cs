using UnityEngine;

/// <summary>
/// 关卡面板 (ScenePrefab/Scene6_Map/MapPanel): one stage of the open chapter, its remaining
/// tries today, its battle button (Mapbuttondrop) and its clear button (Mapbuttonmopup).
/// </summary>
public class MapDargController : MonoBehaviour
{
    public UILabel Label_MapName;       //关卡名
    public UILabel Label_DayCount;      //今日剩余次数
    public UILabel Label_Action;        //消耗的行动力
    public UISprite[] Img_Star;         //已完成的星级
    public UIButton MopUpButton;        //扫荡按钮

    [HideInInspector]
    public uint mapid;
    [HideInInspector]
    public int Maptype;
    [HideInInspector]
    public int CanBattleCount;

    /// <summary>
    /// The last digit of a map id is its star level; a new stage has one star less done (as
    /// MapMain counts them). Clearing needs three stars done and is closed on event maps (type 3).
    /// </summary>
    public void SetMapData(MapData data)
    {
        mapid = data.mapID;
        MapXMLData mapXml = ConfigManager.Instance.MapDataDic[mapid];
        Maptype = (int)mapXml.maptype;
        CanBattleCount = (int)mapXml.day - data.time;

        int star = (int)(mapid % 10);
        if (data.isNew)
        {
            star--;
        }
        for (int i = 0; i < Img_Star.Length; i++)
        {
            Img_Star[i].enabled = i < star;
        }
        Label_MapName.text = mapXml.mapname;
        Label_Action.text = mapXml.action.ToString();
        Label_DayCount.text = CanBattleCount + "/" + mapXml.day;
        MopUpButton.enabled = Maptype != 3 && star >= 3;
    }

    /// <summary>
    /// One try used by a clearing round.
    /// </summary>
    public void SetDayCount()
    {
        CanBattleCount--;
        Label_DayCount.text = CanBattleCount + "/" + ConfigManager.Instance.MapDataDic[mapid].day;
    }

    /// <summary>
    /// Same checks as a clearing round; the Battle scene asks the server for this map's battle.
    /// </summary>
    public void GoBattle()
    {
        if (CanBattleCount <= 0)
        {
            main.Instance.MessageBox("该地图剩余次数不足!");
            return;
        }
        if (!main.Instance.CheckPackage(1, 1))
        {
            return;
        }
        if (!main.Instance.CheckAction(ConfigManager.Instance.MapDataDic[mapid].action))
        {
            return;
        }
        main.Instance.GoBattleInfo.type = BattleType.PVE;
        main.Instance.GoBattleInfo.Battleid = mapid;
        main.Instance.LoadLeveL(Level.Battle);
    }

    public void MopUpOnClick()
    {
        MapMain.Instance.StartMopup(this);
    }
}
