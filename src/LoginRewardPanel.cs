/*
 * Login reward list. InitPanel first sets up the monthly summary row (type 3), then rebuilds one
 * scrollable row per daily login config entry, the same way the level list does.
 */
using UnityEngine;
using System.Collections.Generic;

	public class LoginRewardPanel : InterfacePanelBasic {

		public GameObject LevelRewardObj;
		public UIDraggablePanel DargPanel;
		public LevelRewardObjManager LoginMonReward;
		private List<GameObject> LevelRewardObjList = new List<GameObject>();

		void OnEnable()
		{
			ShowPanel();
		}

		public void Show(bool isshow)
		{
			if(isshow == true)
			{
				this.gameObject.SetActive(true);
			}
			else
			{
				ClosePanel();
			}
		}

		public void InitPanel(byte type, stUserReturnEncourageInfoCmd cmd)
		{
			// The type 3 branch reads no index, so the 0 here only fills the argument.
			LoginMonReward.InitPanel(cmd,0,3);

			int i = 0;
			i = ConfigManager.Instance.LoginRewardData.Count;

			foreach (GameObject temp in LevelRewardObjList)
			{
				Destroy(temp);
			}
			LevelRewardObjList.Clear();
			DargPanel.transform.localPosition = new Vector3(0, 0, 0);
			DargPanel.transform.GetComponent<UIPanel>().clipRange = new Vector4(0, -130, 735, 320);

			
			for( int j = 0; j < i ; j += 1){
				GameObject tempObj = Instantiate(LevelRewardObj) as GameObject;
				
				tempObj.transform.parent = DargPanel.transform;
				// Rows step 220 units down from y=-75, so row 0 sits at -75 and row 1 at -295,
				// within the clip range set above.
				tempObj.transform.localPosition = new Vector3(0, -75 - j * 220, 0);
				tempObj.transform.localScale = new Vector3(1, 1, 1);
				
				tempObj.GetComponent<UIDragPanelContents>().draggablePanel = DargPanel;
				
				LevelRewardObjList.Add(tempObj);
				tempObj.GetComponent<LevelRewardObjManager>().InitPanel(cmd, j, type);
			}

		}
	}
