/*
 * Camp tab: a click asks FaneMain to switch the altar camp, and SetSelected toggles this tab's
 * highlight object.
 */
using UnityEngine;

public class AltarGroup : MonoBehaviour {

	public GameObject selected;
    public AltarControler.Camp MyCamp;

	void Start () {
			
	}
	
	void Update () {
	
	}

	void OnClick()
	{
		if(FaneMain.Instance!= null)
			FaneMain.Instance.ChangeAltarCamp (MyCamp);
	}

	public void SetSelected(bool isSelected)
	{
		selected.SetActive (isSelected);
	}




}
