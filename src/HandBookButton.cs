using UnityEngine;

/// <summary>
/// Opens the handbook panel in the style set on this button.
/// </summary>
public class HandBookButton : MonoBehaviour {

	public HandBookControler.HandBookStyle handBookStyle;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		InterfaceMain.Instance.ShowHandBookPanel(true,handBookStyle);
	}
}
