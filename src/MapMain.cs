/*
 * Builds the stage-select map screen from the server's map progress. InitScene sends a request
 * chosen by main.Instance.GoSceneType. AnalysisMapData merges the reply with the ConfigManager map
 * table into a type → chapter → map-list dictionary, and RefreshMu draws one tombstone panel per
 * chapter of the current level type. RefreshMap then draws the map panels of one chapter. The open
 * chapter is kept in main.Instance.CurrentMu, which these methods, MuController clicks and
 * SetDayCount all share, and tower and mop-up calls are passed on to TowerManager and
 * MopUpManager.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 地图主界面脚本
/// </summary>
public class MapMain : MonoBehaviour
{
	//主定义
	public GameObject MuDargPanel;
	public GameObject MapDargPanel;
	public GameObject MapManager;
	public TowerManager TowerManager;
	public MopUpMain MopUpManager;
	public DropMain DropManager;
	public ChooseLevelManager LevelManager;

	/// <summary>
	/// Set in the constructor, so Instance returns the most recently constructed MapMain.
	/// </summary>
	private static MapMain s_Instance;
	/// <summary>
	/// Keyed by map type, then by chapter (maptag), holding the maps shown in that chapter; cleared
	/// and rebuilt on every AnalysisMapData call.
	/// </summary>
	private Dictionary<uint, Dictionary<uint, List<MapData>>> MapDataFromCmd=new Dictionary<uint, Dictionary<uint, List<MapData>>>();
	private List<GameObject> MuPaneles=new List<GameObject>();
	private List<GameObject> MapPaneles=new List<GameObject>();
	/// <summary>
	/// Tombstone controllers by chapter key, filled by RefreshMu; RefreshMap only opens chapters
	/// that have an entry here.
	/// </summary>
	private Dictionary<uint, MuController> MuScript=new Dictionary<uint, MuController>();

	//辅助定义
	public MapMain()
	{
		s_Instance=this;
	}

	void Start ()
	{
		InitScene ();
	}

	//从副按钮初始化界面
	public void InitScene()
	{
		// Only Mission and ARide are handled; any other scene type shows nothing and sends no
		// request.
		switch(main.Instance.GoSceneType)
		{
		case SecondaryButton.Mission:
			MapManager.SetActive(true);
			//请求数据
			stUserRequestMapDataCmd cmd=new stUserRequestMapDataCmd();
			NetworkManager.Instance.Send(cmd);
			break;
		case SecondaryButton.ARide:
			TowerManager.gameObject.SetActive(true);
			stUserRequestYqdqInfoCmd ExpeditionCmd=new stUserRequestYqdqInfoCmd();
			NetworkManager.Instance.Send(ExpeditionCmd);
			break;
		}
	}
	
	void Update ()
	{}

	void OnDestroy()
	{
		MuPaneles.Clear ();
		MapPaneles.Clear();
		MapDataFromCmd.Clear ();
		MuScript.Clear ();
	}


	//刷新墓碑界面
	public void RefreshMu(BattleMapLevelType Type)
	{
		// The loading circle is turned off either by RefreshMap at its end or by the else branch
		// below when this type has no data.
		main.Instance.LoadingCircle (true);
		//删除已有的卡面板
		foreach (GameObject iMu in MuPaneles)
		{
			DestroyObject(iMu);
		}
		MuPaneles.Clear ();
		MuScript.Clear ();

		//设置各关卡位置
		MuDargPanel.GetComponent<UIPanel> ().clipRange = new Vector4 (0f, -60f, 270f, 510f);
		MuDargPanel.transform.localPosition = new Vector3 (-345f, 0f, -1f);
		//创建新卡面板
		int count = MapDataFromCmd.ContainsKey((uint)Type) ? MapDataFromCmd [(uint)Type].Count : 0;
		int num = 0;
		if (MapDataFromCmd.ContainsKey((uint)Type))
		{
			Object prefab=Resources.Load("ScenePrefab/Scene6_Map/MuPanel");
			foreach(KeyValuePair<uint,List<MapData>> Chap in MapDataFromCmd[(uint)Type])
			{
				// Active chapters are keyed by weekday: any chapter whose key differs from the
				// current DayOfWeek value (Sunday is 0) is skipped. The matching chapter is drawn
				// at the top slot with only a name and no stars, and the loop then stops.
				if(Type==BattleMapLevelType.Active)
				{
					//判断是否为当天活动
					if(Chap.Key!=(uint)main.Instance.NowTime.DayOfWeek)
						continue;
					else
						main.Instance.CurrentMu=(uint)main.Instance.NowTime.DayOfWeek;
				}

				GameObject MuManager=Instantiate(prefab) as GameObject;
				MuManager.transform.parent=MuDargPanel.transform;
				// Panels stack upward 190 units apart. With count 3, num 0 sits at 106-2*190=-274,
				// num 1 at -84 and num 2 at 106, so the first chapter enumerated ends lowest.
				MuManager.transform.localPosition=new Vector3(0,106-(count-1-num)*190,0);
				MuManager.transform.localScale=new Vector3(1,1,1);
				//给脚本赋值
				MuManager.GetComponent<UIDragPanelContents> ().draggablePanel=MuDargPanel.GetComponent<UIDraggablePanel> ();
				// CurrentMu ends as the key of the last chapter drawn, and RefreshMap below opens
				// that chapter.
				main.Instance.CurrentMu=Chap.Key;
				MuPaneles.Add(MuManager);

				if(Type==BattleMapLevelType.Active)
				{
					string SpeMuname=ConfigManager.Instance.MapDataDic[Chap.Value[0].mapID].muname;
					MuManager.transform.localPosition = new Vector3(0,106,0);
					//给脚本赋值
					MuController SpeMu=MuManager.GetComponent<MuController> ();
					MuScript.Add(Chap.Key,SpeMu);
					SpeMu.SetSpeMu(Chap.Key,SpeMuname);
					main.Instance.CurrentMu=Chap.Key;
					break;
				}
				// Stars come from the last decimal digit of each map ID. A map not marked isNew
				// adds that digit, while an isNew map adds one less. For example, 1013 adds 3,
				// 1013 marked new adds 2, and 1011 marked new adds 0.
				uint StarCount=0;
				foreach(MapData iMap in Chap.Value)
				{
                    if (!iMap.isNew)
                    {
                        StarCount += uint.Parse(iMap.mapID.ToString().Substring(iMap.mapID.ToString().Length - 1));
                    }
                    else if (uint.Parse(iMap.mapID.ToString().Substring(iMap.mapID.ToString().Length - 1)) > 1)
                    {
                        StarCount += uint.Parse(iMap.mapID.ToString().Substring(iMap.mapID.ToString().Length - 1))-1;
                    }
				}
			    
				//获得星数
				uint MaxStarCount=ConfigManager.Instance.MapDataDic[Chap.Value[0].mapID].starnum;
				//偷窃
				uint Thief=StarCount*ConfigManager.Instance.MapDataDic[Chap.Value[0].mapID].rewardthief;
				//墓碑名
				string Muname=ConfigManager.Instance.MapDataDic[Chap.Value[0].mapID].muname;
				//给脚本赋值
				MuController Mu=MuManager.GetComponent<MuController> ();
				MuScript.Add(Chap.Key,Mu);
				Mu.SetMuid(Chap.Key,StarCount,MaxStarCount,Thief,Muname);
				num++;
			}
            prefab = null;
            //刷新当前章节
            RefreshMap(Type, main.Instance.CurrentMu);
		}
		else
		{
			//删除已有的卡面板
			foreach (GameObject iMap in MapPaneles)
			{
				DestroyObject(iMap);
			}
			MapPaneles.Clear ();
			main.Instance.LoadingCircle (false);
		}
	}

	//刷新关卡界面
	public void RefreshMap(BattleMapLevelType Type,uint Muid)
	{
		main.Instance.LoadingCircle (true);
		//删除已有的卡面板
		foreach (GameObject iMap in MapPaneles)
		{
			DestroyObject(iMap);
		}
		MapPaneles.Clear ();
		//设置各关卡位置
		MapDargPanel.transform.localPosition = new Vector3 (130f, 0f, -1f);
		MapDargPanel.transform.GetComponent<UIPanel> ().clipRange = new Vector4 (0f, -60f, 670f, 510f);

		int num=0;
		//创建新卡面板
		if(MapDataFromCmd[(uint)Type].ContainsKey(Muid)&&MuScript.ContainsKey(Muid))
		{
			//改变墓碑
			MuScript [main.Instance.CurrentMu].SetActive (false);
			main.Instance.CurrentMu = Muid;
			MuScript [main.Instance.CurrentMu].SetActive (true);

			Object prefab=Resources.Load("ScenePrefab/Scene6_Map/MapPanel");
			//倒序
			for(int i=MapDataFromCmd[(uint)Type][Muid].Count;i>0;i--)
			{
				global::MapData Map = MapDataFromCmd[(uint)Type][Muid][i - 1];
				GameObject MapManager=Instantiate(prefab) as GameObject;
				MapManager.transform.parent=MapDargPanel.transform;
                MapManager.transform.localPosition = new Vector3(0, 106 - num * 190, 0);
				MapManager.transform.localScale=new Vector3(1,1,1);
				MapManager.GetComponent<UIDragPanelContents> ().draggablePanel=MapDargPanel.GetComponent<UIDraggablePanel> ();
				MapPaneles.Add(MapManager);
				//给脚本赋值
				MapDargController MapData=MapManager.GetComponent<MapDargController> ();
				MapData.SetMapData(Map);
				num++;
			}

			prefab=null;

		}
		main.Instance.LoadingCircle (false);
	}
	

	//分析协议
	public void AnalysisMapData(MapData[] MapDataCmd)
	{
		MapDataFromCmd.Clear();
		//如果没有数据
		if (MapDataCmd [0].mapID == 0)
		{
			Dictionary<uint, List<MapData>> Chapter=new Dictionary<uint, List<MapData>>();
			MapData FirstMap=new MapData();
			FirstMap.mapID=1011;
			FirstMap.isNew=true;
			Chapter.Add((uint)1,new List<MapData>{FirstMap});
			MapDataFromCmd.Add((uint)1,Chapter);
			RefreshMu(main.Instance.CurrentLevel);
			return;
		}

		// First pass: every configured map present in the reply is recorded with its server time
		// and isNew false. If its chapter already holds a same-tag entry with a lower last ID
		// digit, the lower entries are overwritten. Otherwise the map is appended, and the type
		// and chapter lists are created as needed.
		foreach (KeyValuePair<uint,MapXMLData> iMap in ConfigManager.Instance.MapDataDic)
		{
			//MapData已数组形式出现
			if(HaveThisData(iMap.Key,MapDataCmd))
			{
				//不全
				MapData NewMapData=new MapData();
				NewMapData.mapID=iMap.Key;
				NewMapData.time=FindData(iMap.Key,MapDataCmd).time;
				NewMapData.isNew=false;

				//检测是否有低级关卡
				if(HaveThisMapLowLeInDic(iMap.Value))
				{
					//替代低级关卡
					for(int i=0;i<MapDataFromCmd[iMap.Value.maptype][iMap.Value.maptag].Count;i++)
					{
						uint mapid=MapDataFromCmd[iMap.Value.maptype][iMap.Value.maptag][i].mapID;
						//标签相同的替代关卡
						if(ConfigManager.Instance.MapDataDic[MapDataFromCmd[iMap.Value.maptype][iMap.Value.maptag][i].mapID].tag==iMap.Value.tag)
						{
							if(int.Parse(mapid.ToString().Substring(mapid.ToString().Length-1))<int.Parse(iMap.Key.ToString().Substring(iMap.Key.ToString().Length-1)))
							{
								MapDataFromCmd[iMap.Value.maptype][iMap.Value.maptag][i]=NewMapData;
							}
						}
					}
				}
				//不是低级关卡
				else
				{
					if(MapDataFromCmd.ContainsKey(iMap.Value.maptype))
					{
						if(MapDataFromCmd[iMap.Value.maptype].ContainsKey(iMap.Value.maptag))
							MapDataFromCmd[iMap.Value.maptype][iMap.Value.maptag].Add(NewMapData);
						else
							MapDataFromCmd[iMap.Value.maptype].Add(iMap.Value.maptag,new List<MapData>{NewMapData});
					}
					//检查是否有当前类型
					else
					{
						Dictionary<uint, List<MapData>> Chapter=new Dictionary<uint, List<MapData>>();
						Chapter.Add(iMap.Value.maptag,new List<MapData>{NewMapData});
						MapDataFromCmd.Add(iMap.Value.maptype,Chapter);
					}
				}
			}
		}
		//加入新关卡
		foreach(KeyValuePair<uint,MapXMLData> iMap in ConfigManager.Instance.MapDataDic)
		{
			//如果没有该关卡且有前置
			if(!HaveThisData(iMap.Key,MapDataCmd)&&HaveThisData(iMap.Value.opencondition,MapDataCmd))
			{
				MapData NewMapData=new MapData();
				NewMapData.mapID=iMap.Key;
				NewMapData.isNew=true;
				MapXMLData CondtionMap=ConfigManager.Instance.MapDataDic[iMap.Value.opencondition];
				//替代前置关卡
				if(iMap.Value.maptype==CondtionMap.maptype&&iMap.Value.tag==CondtionMap.tag&&iMap.Value.opencondition!=0)
				{
					for(int i=0;i<MapDataFromCmd[iMap.Value.maptype][iMap.Value.maptag].Count;i++)
					{
						if(MapDataFromCmd[iMap.Value.maptype][iMap.Value.maptag][i].mapID==iMap.Value.opencondition)
						{
							MapDataFromCmd[iMap.Value.maptype][iMap.Value.maptag][i]=NewMapData;
						}
					}
				}
				//检查地图字典是否有该类型活动
				else
				{
					if(MapDataFromCmd.ContainsKey(iMap.Value.maptype))
					{
						if(MapDataFromCmd[iMap.Value.maptype].ContainsKey(iMap.Value.maptag))
							MapDataFromCmd[iMap.Value.maptype][iMap.Value.maptag].Add(NewMapData);
						else
							MapDataFromCmd[iMap.Value.maptype].Add(iMap.Value.maptag,new List<MapData>{NewMapData});
					}
					else
					{
						Dictionary<uint, List<MapData>> Chapter=new Dictionary<uint, List<MapData>>();
						Chapter.Add(iMap.Value.maptag,new List<MapData>{NewMapData});
						MapDataFromCmd.Add(iMap.Value.maptype,Chapter);
					}
				}
			}
		}

		//是否有该类活动
		if(!MapDataFromCmd.ContainsKey((uint)BattleMapLevelType.Hero))
		{
            LevelManager.ButtonActive(BattleMapLevelType.Hero, false);
		}
		if(!MapDataFromCmd.ContainsKey((uint)BattleMapLevelType.Active))
		{
			LevelManager.ButtonActive(BattleMapLevelType.Active,false);
		}

		RefreshMu (main.Instance.CurrentLevel);
	}

	//检测字典
	public bool HaveThisData(uint Mapid,MapData[] Data)
	{
		// Linear search by mapID, returning true on the first match.
		foreach(MapData iMap in Data)
		{
			if(iMap.mapID==Mapid)
			{
				return true;
			}
		}
		return false;
	}

	//获得该MapData
	public MapData FindData(uint Mapid,MapData[] Data)
	{
		foreach(MapData iMap in Data)
		{
			if(iMap.mapID==Mapid)
			{
				return iMap;
			}
		}
		// Returns null when no entry matches; AnalysisMapData calls it only after HaveThisData has
		// succeeded.
		return null;
	}

	//*检测是否拥有比该关卡较低的关卡
	public bool HaveThisMapLowLeInDic(MapXMLData Mapdata)
	{
		//检查地图字典是否有该类型活动
		if(MapDataFromCmd.ContainsKey(Mapdata.maptype))
		{
			//检查该类型是否有当前章节
			if(MapDataFromCmd[Mapdata.maptype].ContainsKey(Mapdata.maptag))
			{
				//遍历章地图
				foreach(MapData iMap in MapDataFromCmd[Mapdata.maptype][Mapdata.maptag])
				{
					// Example: if the chapter holds 1012 and Mapdata.mapid is 1013 with the same
					// tag, 2 < 3, so this returns true.
					if(ConfigManager.Instance.MapDataDic[iMap.mapID].tag==Mapdata.tag&&int.Parse(iMap.mapID.ToString().Substring(iMap.mapID.ToString().Length-1))<int.Parse(Mapdata.mapid.ToString().Substring(Mapdata.mapid.ToString().Length-1)))
						return true;
				}
			}
		}
		return false;
	}

	//设置挑战次数
	public void SetDayCount(uint Mapid)
	{
		// Looks only in the current level type and chapter, and raises the time of every entry
		// with this ID by one.
		foreach(MapData iMap in MapDataFromCmd[(uint)main.Instance.CurrentLevel][main.Instance.CurrentMu])
		{
			if(iMap.mapID==Mapid)
				iMap.time++;
		}
	}

	public void TowerFight()
	{
		TowerManager.TowerFight();
	}

	public void TowerRefresh()
	{
		TowerManager.TowerRefresh();
	}

	public void TowerReSet()
	{
		TowerManager.TowerReSet();
	}

	public void TowerExChange()
	{
		TowerManager.TowerExChange();
	}

	public void InitTowerInfo(stUserReturnYqdqInfoCmd cmd)
	{
		TowerManager.InitTowerInfo (cmd);
	}

	//扫荡CMD
	public void MopUpCmdRetrun(string result)
	{
		MopUpManager.RetrunCMD (result);
	}

	public void StartMopup(MapDargController map)
	{
		//获得扫荡冷却时间
		main.Instance.LoadingCircle (true);
		// MopUpCDretrun is the handler that later opens the mop-up panel with the cooldown and
		// hides this loading circle.
		stUserRequestCleanMapEndTimeCmd cmd=new stUserRequestCleanMapEndTimeCmd();
		NetworkManager.Instance.Send (cmd);
		MopUpManager.SetAction (map);
	}

	public void MopUpCDretrun(uint CD)
	{
		// Activating the panel runs MopUpMain.OnEnable before the cooldown is applied.
		if(!MopUpManager.gameObject.activeSelf)
				MopUpManager.gameObject.SetActive (true);
		MopUpManager.RetrunCD (CD);
		main.Instance.LoadingCircle (false);	
	}

	static public MapMain Instance
	{
		get{ return s_Instance; }
	}
}
