/*
 * Builds the reward list once on Start from ConfigManager.Instance.PvPRewardList. Entry 0 uses the
 * top-reward prefab at y 36. Every later entry uses the other prefab spaced 136 apart, so index 1
 * sits at -136 and index 2 at -272. Each row is hooked to the draggable panel, and its list index
 * is passed on so PvPRewardInfo can pick its rank sprite.
 */
using UnityEngine;
public class PvPRewardManager : MonoBehaviour
{
	public GameObject PvPRewardTop1;
	public GameObject PvPRewardOther;	
	public UIDraggablePanel UIDragPanel;
	// Use this for initialization
	void Start ()
	{
		RefreshRewardPanel();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void RefreshRewardPanel() {
		for (int i = 0; i < ConfigManager.Instance.PvPRewardList.Count; i++) {
			if (i == 0) {
				var temp = Instantiate(PvPRewardTop1) as GameObject;
				temp.transform.parent = UIDragPanel.transform;
				temp.transform.localPosition = new Vector3(0, 36, 0);
				temp.transform.localScale = Vector3.one;
				temp.transform.GetComponent<UIDragPanelContents>().draggablePanel = UIDragPanel;
				temp.transform.GetComponent<PvPRewardInfoTop1>().RefreshPanel(ConfigManager.Instance.PvPRewardList[i]);
			} else {
				var temp = Instantiate(PvPRewardOther) as GameObject;
				temp.transform.parent = UIDragPanel.transform;
				temp.transform.localPosition = new Vector3(0, -136 - (i - 1) * 136);
				temp.transform.localScale = Vector3.one;
				temp.transform.GetComponent<UIDragPanelContents>().draggablePanel = UIDragPanel;
				temp.transform.GetComponent<PvPRewardInfo>().RefreshPanel(ConfigManager.Instance.PvPRewardList[i], i);
			}
		}
	}
}
