/*
 * Shows the top-ranked players. Each time the object is enabled, it requests the list from the
 * server and shows the loading circle. PvPMain forwards the reply to RefreshTop10 only while this
 * object is active. Each refresh destroys the old rows, resets the panel's position and clip
 * range, and builds one row per entry with the fight button hidden and cups on the first three.
 * The first four rows are placed at x 960 and passed to main.Instance.ListMove with 960 and 0,
 * matching the x 0 that every later row gets.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvPTop10Manager : MonoBehaviour
{
	public GameObject PlayerInfo;
	public UIDraggablePanel DargPanel;
	
	private List<GameObject> Top10Player = new List<GameObject>();
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnEnable() {
		stUserRequestPvpTop10InfoCmd cmd = new stUserRequestPvpTop10InfoCmd();
		NetworkManager.Instance.Send(cmd);
		main.Instance.LoadingCircle(true);
	}

	public void RefreshTop10(PvPData[] CmdData) {
		foreach (var player in Top10Player) {
			Object.DestroyObject(player);			
		}
		Top10Player.Clear();
		int Length = 0;
		List<GameObject> Top4 = new List<GameObject>();
		DargPanel.transform.localPosition = new Vector3(-62, 18, 0);
		DargPanel.GetComponent<UIPanel>().clipRange = new Vector4(62, -18, 960, 640);
		for (int i = 0; i < CmdData.Length; i++ ) {
			GameObject playerA = UnityEngine.Object.Instantiate(PlayerInfo) as GameObject;
			playerA.transform.parent = DargPanel.transform;
			if (i < 4) {
				playerA.transform.localPosition = new Vector3(960, (float)(190 - Length * 200), -1);
				Top4.Add(playerA);
			} else {
				playerA.transform.localPosition = new Vector3(0, (float)(190 - Length * 200), -1);		
			}
			playerA.transform.localScale = new Vector3(1f,1f,1f);
			playerA.GetComponent<UIDragPanelContents>().draggablePanel = DargPanel;
			Top10Player.Add(playerA);
			var manger = playerA.GetComponent<PvPPlayerInfoManager>();
			manger.SetObj(CmdData[i], DargPanel);
			manger.CanFight(false);
			if (i < 3) {
				manger.SetRankCup(i + 1);
			}
			Length++;
		}
		main.Instance.ListMove(Top4, 960f, 0f, 0.4f, 0.2f);
	}	
}
