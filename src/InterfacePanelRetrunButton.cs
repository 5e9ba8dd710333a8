/*
 * Clicking this object closes the InterfacePanelBasic assigned as Manager.
 */
using UnityEngine;

public class InterfacePanelRetrunButton : MonoBehaviour {

	public InterfacePanelBasic Manager;

	void OnClick()
	{
		Manager.ClosePanel();
	}
}
