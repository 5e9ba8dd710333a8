/*
 * Scrollable list of level rewards. InitPanel destroys the previous rows, resets the scroll
 * position and clip range, then creates one LevelRewardObjManager row per level config entry.
 */
using UnityEngine;
using System.Collections.Generic;

	public class LevelRewardPanel : InterfacePanelBasic {

		public GameObject LevelRewardObj;
		public UIDraggablePanel DargPanel;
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

		public void InitPanel(byte type,stUserReturnEncourageInfoCmd cmd)
		{
			int i = 0;
			i = ConfigManager.Instance.LevelRewardData.Count;

			// Old rows are destroyed before rebuilding, so repeated opens don't stack duplicates.
			foreach (GameObject temp in LevelRewardObjList)
			{
				Destroy(temp);
			}
			LevelRewardObjList.Clear();
			DargPanel.transform.localPosition = new Vector3(0, 0, 0);
			DargPanel.transform.GetComponent<UIPanel>().clipRange = new Vector4(0, -35, 735, 520);

			
			for( int j = 0; j < i ; j += 1){
				GameObject tempObj = Instantiate(LevelRewardObj) as GameObject;
				
				tempObj.transform.parent = DargPanel.transform;
				// Rows step 220 units down from y=120, so row 0 sits at 120 and row 2 at -320.
				tempObj.transform.localPosition = new Vector3(0,120 - j*220,0);
				tempObj.transform.localScale = new Vector3(1, 1, 1);
				
				tempObj.GetComponent<UIDragPanelContents>().draggablePanel = DargPanel;
				
				LevelRewardObjList.Add(tempObj);
				tempObj.GetComponent<LevelRewardObjManager>().InitPanel(cmd, j, type);
			}
		}
	}
