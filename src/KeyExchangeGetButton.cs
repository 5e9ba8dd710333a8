/*
 * Passes a click on this object to the linked panel's GetButtonClick.
 */
using UnityEngine;

public class KeyExchangeGetButton : MonoBehaviour {

	public KeyExchangePanel manager;

	private void OnClick()
	{
		manager.GetButtonClick();
	}
}
