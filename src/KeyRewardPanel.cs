/*
 * Panel that shows three fixed reward ids as icons each time Show(true) opens it; a click on the
 * panel closes it.
 */
using UnityEngine;
using System.Collections.Generic;


	public class KeyRewardPanel : InterfacePanelBasic {

		public IconManager[] Icon;
		public UIInput input;

		void OnEnable()
		{
			ShowPanel();
		}

		public void Show(bool isshow)
		{
			if(isshow == true)
			{
				this.gameObject.SetActive(true);
				InitPanel();
			}
			else
			{
				ClosePanel();
			}
		}

		private void OnClick()
		{
			Show(false);
		}

		public void InitPanel()
		{
			List<uint> IdList = new List<uint>();
			IdList.Add(3146);
			IdList.Add(7036);
			IdList.Add(81);
			for (int i = 0; i < IdList.Count ; i++)
			{
				// Zero ids are skipped, and Icon needs at least as many slots as the list.
				if(IdList[i] != 0)
				{
					Icon[i].SetIcon(IdList[i]);
					Icon[i].gameObject.SetActive(true);

				}
			}
		}
	}
