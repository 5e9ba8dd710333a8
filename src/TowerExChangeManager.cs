/*
 * Shows one group of tower exchange items. RefreshPanel sets every group icon for groups 1 to 4,
 * fills one slot per ARideShopItemDic entry and hides the remaining slots. Nowgroup skips redraws
 * of the same group; it stays 0 until the first refresh, which OnEnable triggers with group 1.
 */
using UnityEngine;

public class TowerExChangeManager : MonoBehaviour {

	public UISprite[] groupicon;
	public TowerExchangeItem[] itemmanager;

	private uint Nowgroup;
	
	void OnEnable()
	{
		if(Nowgroup==0)
		{
			RefreshPanel(1);
		}
	}
	
	public void RefreshPanel(uint group)
	{
		if(Nowgroup==group)
			return;
		
		string icon=string.Empty;
		switch (group) {
			case 1:
				icon="ikkitousen_exchange_wei";
				break;
			case 2:
				icon="ikkitousen_exchange_shu";
				break;
			case 3:
				icon="ikkitousen_exchange_wu";
				break;
			case 4:
				icon="ikkitousen_exchange_qun";
				break;
		}
		foreach(UISprite iSp in groupicon)
		{
			iSp.spriteName=icon;
		}
		//*刷新表格
		for(int i=0;i<ConfigManager.Instance.ARideShopItemDic[group].Count;i++)
		{
			itemmanager[i].gameObject.SetActive(true);
			itemmanager[i].InitPanel(ConfigManager.Instance.ARideShopItemDic[group][i]);
		}
		for(int i=ConfigManager.Instance.ARideShopItemDic[group].Count;i<itemmanager.Length;i++)
		{
			itemmanager[i].gameObject.SetActive(false);
		}
		Nowgroup=group;
	}
}
